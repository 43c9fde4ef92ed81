using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Advantech.Win32.Driver;

namespace Advantech.Win32.Driver
{
    public class Lmsensor : CommFunction
    {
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
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public uint[] Temps;
        }

        public struct VOLT_LIST
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public uint[] Volts;
        }

        public struct HWMON_CHIP_INFO
        {
            public string ChipDesc;

            public string VoltageList;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct HWMON_LABEL
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string Label;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct _HWMON_CHIP_INFO
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string ChipDesc;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] VoltageList;

        }

        internal const int INVALID_HANDLE_VALUE = -1;

        private const uint ERROR_MORE_DATA = 234u;

        public string[] GetLabels(uint resourceTypeId)
        {
            bool result = false;
            if (base.handle != (IntPtr)(-1))
            {
                uint bytesReturned = 0u;
                result = CommFunction.DeviceIoControl(base.handle, LMSCTL.IOCTL_LMSENSOR_GET_LABELS, ref resourceTypeId, (uint)Marshal.SizeOf(typeof(uint)), IntPtr.Zero, 0u, ref bytesReturned, IntPtr.Zero);
                if (!result && Marshal.GetLastWin32Error() == 234L)
                {
                    long num = bytesReturned / (uint)Marshal.SizeOf(typeof(HWMON_LABEL));

                    IntPtr outPtr = Marshal.AllocHGlobal((int)bytesReturned);

                    if (outPtr.Equals(null))
                    {
                        return null;
                    }
                    try
                    {
                        result = CommFunction.DeviceIoControl(base.handle, LMSCTL.IOCTL_LMSENSOR_GET_LABELS, ref resourceTypeId, (uint)Marshal.SizeOf(typeof(uint)), outPtr, bytesReturned, ref bytesReturned, IntPtr.Zero);
                        if (result)
                        {
                            string[] array = new string[num];
                            long num2 = outPtr.ToInt64();

                            for (int i = 0; i < array.Length; i++)
                            {
                                IntPtr ptr = new IntPtr(num2);
                                array[i] = Marshal.PtrToStringAuto(ptr);
                                num2 += Marshal.SizeOf(typeof(HWMON_LABEL));
                            }
                            return array;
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

        public int[] GetValues(uint resourceTypeId)
        {
            bool result = false;
            if (base.handle != (IntPtr)(-1))
            {
                uint bytesReturned = 0u;
                result = CommFunction.DeviceIoControl(base.handle, LMSCTL.IOCTL_LMSENSOR_GET_VALUES, ref resourceTypeId, (uint)Marshal.SizeOf(typeof(uint)), IntPtr.Zero, 0u, ref bytesReturned, IntPtr.Zero);
                if (!result && Marshal.GetLastWin32Error() == 234L)
                {
                    long num = bytesReturned / (uint)Marshal.SizeOf(typeof(uint));

                    IntPtr outPtr = Marshal.AllocHGlobal((int)bytesReturned);

                    if (outPtr.Equals(null))
                    {
                        return null;
                    }
                    try
                    {
                        result = CommFunction.DeviceIoControl(base.handle, LMSCTL.IOCTL_LMSENSOR_GET_VALUES, ref resourceTypeId, (uint)Marshal.SizeOf(typeof(uint)), outPtr, bytesReturned, ref bytesReturned, IntPtr.Zero);
                        if (result)
                        {
                            int[] array = new int[num];
                            Marshal.Copy(outPtr, array, 0, array.Length);
                            return array;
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
            if (base.handle != (IntPtr)(-1))
            {
                uint num = 0u;
                IntPtr inPtr = Marshal.AllocHGlobal(Marshal.SizeOf(temp));
                if (inPtr.Equals(null))
                {
                    return false;
                }
                Marshal.StructureToPtr(temp, inPtr, false);
                try
                {
                    result = CommFunction.DeviceIoControl(base.handle, LMSCTL.IOCTL_LMSENSOR_GET_TEMP, IntPtr.Zero, 0u, inPtr, (uint)Marshal.SizeOf(temp), ref num, IntPtr.Zero);
                    temp = (TEMP_LIST)Marshal.PtrToStructure(inPtr, typeof(TEMP_LIST));
                }
                finally
                {
                    Marshal.FreeHGlobal(inPtr);
                }
            }
            if (!result)
            {
                MessageBox.Show(Marshal.GetLastWin32Error().ToString());
            }
            return result;
        }

        public bool GetVoltage(ref VOLT_LIST volt)
        {
            bool result = false;
            if (base.handle != (IntPtr)(-1))
            {
                uint num = 0u;
                IntPtr inPtr = Marshal.AllocHGlobal(Marshal.SizeOf(volt));
                if (inPtr.Equals(null))
                {
                    return false;
                }
                Marshal.StructureToPtr(volt, inPtr, false);
                try
                {
                    result = CommFunction.DeviceIoControl(base.handle, LMSCTL.IOCTL_LMSENSOR_GET_VOLT, IntPtr.Zero, 0u, inPtr, (uint)Marshal.SizeOf(volt), ref num, IntPtr.Zero);
                    volt = (VOLT_LIST)Marshal.PtrToStructure(inPtr, typeof(VOLT_LIST));
                }
                finally
                {
                    Marshal.FreeHGlobal(inPtr);
                }
                if (!result)
                {
                    MessageBox.Show(Marshal.GetLastWin32Error().ToString());
                }
            }
            return result;
        }
        static string GetString(byte[] bytes)
        {
            var chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
            return new string(chars);
        }
        string GetVoltInfoString(byte[] bytes)
        {
            int count = 0;
            
            
            for (count = 0; count < bytes.Length; count+=2)
            {
                

                if (bytes[count] == Convert.ToByte(0))
                {
          
                    if (count + 2 >= bytes.Length || bytes[count + 2] == Convert.ToByte(0))
                    {
                        break;
                    }
                    bytes[count] = Convert.ToByte('/');
                }
            }
 
            return GetString(bytes);
        }
        public bool GetChipInfo(ref HWMON_CHIP_INFO Info)
        {
            bool result = false;
            if (base.handle != (IntPtr)(-1))
            {
                uint num = 0u;
                _HWMON_CHIP_INFO info = new _HWMON_CHIP_INFO();
                var Field_Size = Marshal.SizeOf(info);
                IntPtr inPtr = Marshal.AllocHGlobal(Field_Size);
                if (inPtr.Equals(null))
                {
                    return false;
                }
                Marshal.StructureToPtr(info, inPtr, false);
                try
                {
                    result = CommFunction.DeviceIoControl(base.handle, LMSCTL.IOCTL_LMSENSOR_GET_CHIPINFO, IntPtr.Zero, 0u, inPtr, (uint)Marshal.SizeOf(info), ref num, IntPtr.Zero);
                    info = (_HWMON_CHIP_INFO)Marshal.PtrToStructure(inPtr, typeof(_HWMON_CHIP_INFO));
                    Info.ChipDesc = info.ChipDesc;
                    Info.VoltageList = GetVoltInfoString(info.VoltageList);

                }
                finally
                {
                    Marshal.FreeHGlobal(inPtr);
                }
            }
            return result;
        }
    }
}
