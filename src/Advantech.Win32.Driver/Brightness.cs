/*
 * Wraps brightness driver requests for a caller. Each public method marshals a small structure or
 * value into unmanaged memory. It sends that memory with DeviceIoControl on the inherited handle,
 * using a code from ADVBRICTL. It then copies any reply back and frees the memory in a finally
 * block. When the handle equals -1, every method skips the driver call and returns false. The
 * value methods show the last Win32 error code in a message box on failure, while the config
 * methods report failure only through their return value.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Advantech.Win32.Driver
{
    public class Brightness : CommFunction
    {
        internal const int INVALID_HANDLE_VALUE = -1;
    
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct BRIGHTNESS_VALUES
        {
            public uint CurrentValue;
            public uint MinValue;
            public uint MaxValue;
        }

        /// <summary>
        /// Ids for the config methods, which take them as uint.
        /// </summary>
        public enum BRIGHTNESS_CONFIG_ID : int
        {
            BRIGHTNESS_ID_AUTO_BRIGHTNESS = 1
        }
        
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct BRIGHTNESS_CONFIG
        {
            public uint Id;
            public uint Value;
        }
        
        public bool GetBrightnessValue(ref BRIGHTNESS_VALUES Values)
        {
            bool bRet = false;
            if (handle != (IntPtr)INVALID_HANDLE_VALUE)
            {
                uint cbReturned = 0;
                // Buffer is sized for the 12-byte structure and preloaded with the caller's
                // Values. The request sends no input, only this output buffer, and Values is
                // reread from it whether or not the call succeeded.
                IntPtr Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(Values));
                if (IntPtr.Equals(Buffer, null))
                {
                    return false;
                }
                Marshal.StructureToPtr(Values, Buffer, false);
                try
                {
                    bRet = DeviceIoControl(handle, ADVBRICTL.IOCTL_ADVBRIGHTNESS_GET_VALUE,
                        IntPtr.Zero, 0, Buffer, (uint)Marshal.SizeOf(Values), ref cbReturned, IntPtr.Zero);
                    Values = (BRIGHTNESS_VALUES)Marshal.PtrToStructure(Buffer, typeof(BRIGHTNESS_VALUES));
                }
                finally
                {
                    Marshal.FreeHGlobal(Buffer);
                }
            }

            // bRet also stays false when the handle is invalid, so the message box appears then
            // too, showing whatever last-error code is current.
            if (!bRet)
            {
                System.Windows.Forms.MessageBox.Show(System.Runtime.InteropServices.Marshal.GetLastWin32Error().ToString());
            }

            return bRet;
        }

        public bool SetBrightnessValue(uint Value)
        {
            bool bRet = false;
            if (handle != (IntPtr)INVALID_HANDLE_VALUE)
            {
                uint cbReturned = 0;
                // Four bytes, the size of a uint.
                IntPtr Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(Value));
                // Values above int.MaxValue keep their bit pattern through the cast to int.
                Marshal.WriteInt32(Buffer, (int)Value);
                if (IntPtr.Equals(Buffer, null))
                {
                    return false;
                }
                try
                {
                    // Input-only request: the driver receives the 4-byte value, and no output
                    // buffer is given.
                    bRet = DeviceIoControl(handle, ADVBRICTL.IOCTL_ADVBRIGHTNESS_SET_VALUE,
                        Buffer, (uint)Marshal.SizeOf(Value), IntPtr.Zero, 0, ref cbReturned, IntPtr.Zero);
                }
                finally
                {
                    Marshal.FreeHGlobal(Buffer);
                }
            }

            if (!bRet)
            {
                System.Windows.Forms.MessageBox.Show(System.Runtime.InteropServices.Marshal.GetLastWin32Error().ToString());
            }

            return bRet;
        }

        public bool GetBrightnessConfig(uint Id, ref uint Value)
        {
            bool bRet = false;
            BRIGHTNESS_CONFIG Config = new BRIGHTNESS_CONFIG();
            Config.Id = Id;
            Config.Value = 0;
            // Value is cleared up front, so a failed or skipped request leaves it at 0.
            Value = 0;
            if (handle != (IntPtr)INVALID_HANDLE_VALUE)
            {
                uint cbReturned = 0;
                IntPtr Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(Config));
                if (IntPtr.Equals(Buffer, null))
                {
                    return false;
                }
                Marshal.StructureToPtr(Config, Buffer, false);
                try
                {
                    // The same buffer serves as both input and output. The driver reads Id from it
                    // and writes its reply over it, and PtrToStructure then reads that reply back.
                    bRet = DeviceIoControl(handle, ADVBRICTL.IOCTL_ADVBRIGHTNESS_GET_CONFIG,
                        Buffer, (uint)Marshal.SizeOf(Config), Buffer, (uint)Marshal.SizeOf(Config), ref cbReturned, IntPtr.Zero);
                    Config = (BRIGHTNESS_CONFIG)Marshal.PtrToStructure(Buffer, typeof(BRIGHTNESS_CONFIG));
                }
                finally
                {
                    Marshal.FreeHGlobal(Buffer);
                }
            }

            // Only a successful call copies the reply out. Config is reread even on failure, but
            // that result is dropped here.
            if (bRet)
            {
                Value = Config.Value;
            }
            return bRet;
        }

        public bool SetBrightnessConfig(uint Id, uint Value)
        {
            bool bRet = false;
            BRIGHTNESS_CONFIG Config = new BRIGHTNESS_CONFIG();
            Config.Id = Id;
            Config.Value = Value;
            if (handle != (IntPtr)INVALID_HANDLE_VALUE)
            {
                uint cbReturned = 0;
                IntPtr Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(Config));
                if (IntPtr.Equals(Buffer, null))
                {
                    return false;
                }
                Marshal.StructureToPtr(Config, Buffer, false);
                try
                {
                    // Sends Id and Value together as input, with no output buffer. Unlike
                    // SetBrightnessValue, it shows no message box on failure.
                    bRet = DeviceIoControl(handle, ADVBRICTL.IOCTL_ADVBRIGHTNESS_SET_CONFIG,
                        Buffer, (uint)Marshal.SizeOf(Config), IntPtr.Zero, 0, ref cbReturned, IntPtr.Zero);
                }
                finally
                {
                    Marshal.FreeHGlobal(Buffer);
                }
            }

            return bRet;
       }
    }
}
