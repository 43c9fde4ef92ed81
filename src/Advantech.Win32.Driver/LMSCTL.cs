/*
 * Builds the Windows I/O control codes that the sensor wrapper passes to DeviceIoControl, packing
 * device type, access, function number and transfer method into one value the way the Windows
 * CTL_CODE macro does.
 */
namespace Advantech.Win32.Driver
{
    internal class LMSCTL
    {
        public static uint IOCTL_LMSENSOR_GET_TEMP = CTL_CODE(FILE_DEVICE_UNKNOWN, 0x900u, METHOD_BUFFERED, FILE_WRITE_ACCESS);

        public static uint IOCTL_LMSENSOR_GET_VOLT = CTL_CODE(FILE_DEVICE_UNKNOWN, 0x901u, METHOD_BUFFERED, FILE_WRITE_ACCESS);

        public static uint IOCTL_LMSENSOR_GET_CHIPINFO = CTL_CODE(FILE_DEVICE_UNKNOWN, 0x903u, METHOD_BUFFERED, FILE_ANY_ACCESS);

        public static uint IOCTL_LMSENSOR_GET_LABELS = CTL_CODE(FILE_DEVICE_UNKNOWN, 0x920u, METHOD_BUFFERED, FILE_ANY_ACCESS);

        public static uint IOCTL_LMSENSOR_GET_VALUES = CTL_CODE(FILE_DEVICE_UNKNOWN, 0x921u, METHOD_BUFFERED, FILE_ANY_ACCESS);

        private const uint METHOD_BUFFERED = 0u;

        private const uint FILE_ANY_ACCESS = 0u;

        private const uint FILE_WRITE_ACCESS = 2u;

        private const uint FILE_DEVICE_UNKNOWN = 34u;

        private static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            // Example for GET_TEMP: 34 << 16 = 0x220000, access 2 << 14 = 0x8000, function 0x900
            // << 2 = 0x2400, method 0, giving 0x222400.
            return (DeviceType << 16) | (Access << 14) | (Function << 2) | Method;
        }
    }
}
