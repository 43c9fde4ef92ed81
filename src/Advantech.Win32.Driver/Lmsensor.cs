/*
 * Queries a hardware-monitor driver through DeviceIoControl on the handle inherited from
 * CommFunction, using the codes built in LMSCTL. Labels and values use a two-call pattern: a probe
 * with no output buffer is expected to fail with ERROR_MORE_DATA and report the size needed, then
 * a buffer of that size is allocated, filled and unpacked. Temperature, voltage and chip info use
 * fixed-size structures that are copied to unmanaged memory, filled by the driver and copied back.
 * Buffers are released in finally blocks, and a handle equal to INVALID_HANDLE_VALUE yields null
 * or false without calling the driver.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Advantech.Win32.Driver
{
    public class Lmsensor : CommFunction
    {
        /// <summary>
        /// Members take the values 0 through 7 in declared order.
        /// </summary>
        public enum ResourceType
        {
            ResourceTypeGeneric,
            ResourceTypeVoltage,
            ResourceTypeCPU,
            ResourceTypeBoard,
            ResourceTypeTemperature,
            ResourceTypeFanSpeed,
            ResourceTypeCurrent,
            ResourceTypePower
        }

        public struct TEMP_LIST
        {
            /// <summary>
            /// Marshalled inline as three uints, so the structure is 12 bytes, which is the output
            /// size sent with GET_TEMP.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public uint[] Temps;
        }

        public struct VOLT_LIST
        {
            /// <summary>
            /// Five inline uints make this structure 20 bytes, the output size sent with GET_VOLT.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public uint[] Volts;
        }

        /// <summary>
        /// Managed result of GetChipInfo; VoltageList receives the slash-joined text built by
        /// GetVoltInfoString.
        /// </summary>
        public struct HWMON_CHIP_INFO
        {
            public string ChipDesc;

            public string VoltageList;
        }

        /// <summary>
        /// Each label fills a fixed slot of 32 UTF-16 characters (64 bytes), and GetLabels walks
        /// the driver buffer in steps of this size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct HWMON_LABEL
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string Label;
        }

        /// <summary>
        /// Unmanaged layout is 128 UTF-16 characters (256 bytes) followed by 128 raw bytes, 384
        /// bytes in all; the raw bytes are decoded later as UTF-16 text.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct _HWMON_CHIP_INFO
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string ChipDesc;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] VoltageList;

        }

        internal const int INVALID_HANDLE_VALUE = -1;

        /// <summary>
        /// The size probe is expected to fail with this code while leaving the required byte count
        /// in bytesReturned.
        /// </summary>
        private const uint ERROR_MORE_DATA = 234u;

        public string[] GetLabels(uint resourceTypeId)
        {
            bool result = false;
            if (handle != (IntPtr)INVALID_HANDLE_VALUE)
            {
                uint bytesReturned = 0;
                // The input is the 4-byte resource type id; no output buffer is given, so only the
                // size is learned.
                result = DeviceIoControl(handle, LMSCTL.IOCTL_LMSENSOR_GET_LABELS, ref resourceTypeId, (uint)Marshal.SizeOf(typeof(uint)), IntPtr.Zero, 0, ref bytesReturned, IntPtr.Zero);
                if (!result && Marshal.GetLastWin32Error() == ERROR_MORE_DATA)
                {
                    // For example, 192 bytes reported / 64 bytes per slot = 3 labels.
                    long count = bytesReturned / (uint)Marshal.SizeOf(typeof(HWMON_LABEL));

                    IntPtr outPtr = Marshal.AllocHGlobal((int)bytesReturned);

                    if (outPtr.Equals(null))
                    {
                        return null;
                    }
                    try
                    {
                        // The second call repeats the same input with a buffer of exactly the
                        // reported size.
                        result = DeviceIoControl(handle, LMSCTL.IOCTL_LMSENSOR_GET_LABELS, ref resourceTypeId, (uint)Marshal.SizeOf(typeof(uint)), outPtr, bytesReturned, ref bytesReturned, IntPtr.Zero);
                        if (result)
                        {
                            string[] labels = new string[count];
                            long labelAddress = outPtr.ToInt64();

                            for (int i = 0; i < labels.Length; i++)
                            {
                                IntPtr ptr = new IntPtr(labelAddress);
                                // The string is read up to its terminator inside the slot, then
                                // the address advances a full slot whatever the label's length.
                                labels[i] = Marshal.PtrToStringAuto(ptr);
                                labelAddress += Marshal.SizeOf(typeof(HWMON_LABEL));
                            }
                            return labels;
                        }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(outPtr);
                    }
                }
            }
            // Null covers an invalid handle, a probe failing with any other error, and a failed
            // second call.
            return null;
        }

        public int[] GetValues(uint resourceTypeId)
        {
            bool result = false;
            if (handle != (IntPtr)INVALID_HANDLE_VALUE)
            {
                uint bytesReturned = 0;
                result = DeviceIoControl(handle, LMSCTL.IOCTL_LMSENSOR_GET_VALUES, ref resourceTypeId, (uint)Marshal.SizeOf(typeof(uint)), IntPtr.Zero, 0, ref bytesReturned, IntPtr.Zero);
                if (!result && Marshal.GetLastWin32Error() == ERROR_MORE_DATA)
                {
                    // For example, 20 bytes reported / 4 bytes per value = 5 values.
                    long count = bytesReturned / (uint)Marshal.SizeOf(typeof(uint));

                    IntPtr outPtr = Marshal.AllocHGlobal((int)bytesReturned);

                    if (outPtr.Equals(null))
                    {
                        return null;
                    }
                    try
                    {
                        result = DeviceIoControl(handle, LMSCTL.IOCTL_LMSENSOR_GET_VALUES, ref resourceTypeId, (uint)Marshal.SizeOf(typeof(uint)), outPtr, bytesReturned, ref bytesReturned, IntPtr.Zero);
                        if (result)
                        {
                            int[] values = new int[count];
                            // The driver's 32-bit values are copied as signed ints.
                            Marshal.Copy(outPtr, values, 0, values.Length);
                            return values;
                        }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(outPtr);
                    }
                }
            }
            return null;
        }

        public bool GetTemperature(ref TEMP_LIST temp)
        {
            bool result = false;
            if (handle != (IntPtr)INVALID_HANDLE_VALUE)
            {
                uint bytesReturned = 0;
                IntPtr outPtr = Marshal.AllocHGlobal(Marshal.SizeOf(temp));
                if (outPtr.Equals(null))
                {
                    return false;
                }
                // The caller's current values are copied in, so the buffer starts from them.
                Marshal.StructureToPtr(temp, outPtr, false);
                try
                {
                    result = DeviceIoControl(handle, LMSCTL.IOCTL_LMSENSOR_GET_TEMP, IntPtr.Zero, 0, outPtr, (uint)Marshal.SizeOf(temp), ref bytesReturned, IntPtr.Zero);
                    // The buffer is read back into temp whether or not the call succeeded.
                    temp = (TEMP_LIST)Marshal.PtrToStructure(outPtr, typeof(TEMP_LIST));
                }
                finally
                {
                    Marshal.FreeHGlobal(outPtr);
                }
            }
            // This check sits outside the handle test, so an invalid handle also shows the last
            // Win32 error code.
            if (!result)
            {
                MessageBox.Show(Marshal.GetLastWin32Error().ToString());
            }
            return result;
        }

        public bool GetVoltage(ref VOLT_LIST volt)
        {
            bool result = false;
            if (handle != (IntPtr)INVALID_HANDLE_VALUE)
            {
                uint bytesReturned = 0;
                IntPtr outPtr = Marshal.AllocHGlobal(Marshal.SizeOf(volt));
                if (outPtr.Equals(null))
                {
                    return false;
                }
                Marshal.StructureToPtr(volt, outPtr, false);
                try
                {
                    result = DeviceIoControl(handle, LMSCTL.IOCTL_LMSENSOR_GET_VOLT, IntPtr.Zero, 0, outPtr, (uint)Marshal.SizeOf(volt), ref bytesReturned, IntPtr.Zero);
                    volt = (VOLT_LIST)Marshal.PtrToStructure(outPtr, typeof(VOLT_LIST));
                }
                finally
                {
                    Marshal.FreeHGlobal(outPtr);
                }
                // Unlike GetTemperature, the error code is shown only when the handle was valid.
                if (!result)
                {
                    MessageBox.Show(Marshal.GetLastWin32Error().ToString());
                }
            }
            return result;
        }
        static string GetString(byte[] bytes)
        {
            // Every two bytes become one char in machine byte order; 128 bytes give 64 chars, and
            // trailing zero chars stay in the string.
            var chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }
        /// <summary>
        /// Treats the bytes as consecutive null-terminated UTF-16 names, checking only the first
        /// byte of each character and changing the array in place. A zero followed by another zero
        /// character, or by the end of the buffer, ends the list; any other zero becomes '/', so
        /// "AB\0CD\0\0" turns into "AB/CD".
        /// </summary>
        string GetVoltInfoString(byte[] bytes)
        {
            int count = 0;
            
            
            for (count = 0; count < bytes.Length; count+=2)
            {
                

                if (bytes[count] == 0)
                {
          
                    // The bounds test comes first so the look-ahead never indexes past the array.
                    if (count + 2 >= bytes.Length || bytes[count + 2] == 0)
                    {
                        break;
                    }
                    bytes[count] = (byte)'/';
                }
            }
 
            return GetString(bytes);
        }
        public bool GetChipInfo(ref HWMON_CHIP_INFO Info)
        {
            bool result = false;
            if (handle != (IntPtr)INVALID_HANDLE_VALUE)
            {
                uint bytesReturned = 0;
                _HWMON_CHIP_INFO info = new _HWMON_CHIP_INFO();
                IntPtr outPtr = Marshal.AllocHGlobal(Marshal.SizeOf(info));
                if (outPtr.Equals(null))
                {
                    return false;
                }
                Marshal.StructureToPtr(info, outPtr, false);
                try
                {
                    // There is no input buffer; the output is the 384-byte structure.
                    result = DeviceIoControl(handle, LMSCTL.IOCTL_LMSENSOR_GET_CHIPINFO, IntPtr.Zero, 0, outPtr, (uint)Marshal.SizeOf(info), ref bytesReturned, IntPtr.Zero);
                    info = (_HWMON_CHIP_INFO)Marshal.PtrToStructure(outPtr, typeof(_HWMON_CHIP_INFO));
                    Info.ChipDesc = info.ChipDesc;
                    // Info is filled from the buffer even when the call fails, so callers should
                    // check the returned result.
                    Info.VoltageList = GetVoltInfoString(info.VoltageList);

                }
                finally
                {
                    Marshal.FreeHGlobal(outPtr);
                }
            }
            return result;
        }
    }
}
