namespace Advantech.Win32.Driver
{
    internal class LMSCTL
    {
        public static uint IOCTL_LMSENSOR_GET_TEMP = CTL_CODE(34, 0x900u, 0u, 2u);

        public static uint IOCTL_LMSENSOR_GET_VOLT = CTL_CODE(34, 0x901u, 0u, 2u);

        public static uint IOCTL_LMSENSOR_GET_CHIPINFO = CTL_CODE(34, 0x903u, 0u, 0u);

        public static uint IOCTL_LMSENSOR_GET_LABELS = CTL_CODE(34, 0x920u, 0u, 0u);

        public static uint IOCTL_LMSENSOR_GET_VALUES = CTL_CODE(34, 0x921u, 0u, 0u);

        private const uint METHOD_BUFFERED = 0u;

        private const uint FILE_ANY_ACCESS = 0u;

        private const uint FILE_WRITE_ACCESS = 2u;

        private const uint FILE_DEVICE_UNKNOW = 34u;

        private static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return (DeviceType << 16) | (Access << 14) | (Function << 2) | Method;
        }
    }
}
