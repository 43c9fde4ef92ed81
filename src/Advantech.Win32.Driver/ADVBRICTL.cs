/*
 * Builds the Windows device I/O control codes that Brightness passes to DeviceIoControl to read
 * and set backlight brightness and its configuration.
 */
namespace Advantech.Win32.Driver
{
    class ADVBRICTL
    {
        /// <summary>
        /// Packs the fields in the standard Windows CTL_CODE layout: device type from bit 16 up,
        /// access in bits 14–15, function in bits 2–13, transfer method in bits 0–1.
        /// </summary>
        private static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return (((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method));
        }
        private const uint METHOD_BUFFERED = 0;
        private const uint FILE_ANY_ACCESS = 0;
        private const uint FILE_WRITE_ACCESS = 0x0002;

        private const uint FILE_DEVICE_BACKLIGHT = 34;
        
        /// <summary>
        /// Example: device type 34, access 2, function 0x9B0 and method 0 give 0x220000 | 0x8000 |
        /// 0x26C0 = 0x22A6C0. All five codes ask for write access, the get and query codes
        /// included.
        /// </summary>
        public static uint IOCTL_ADVBRIGHTNESS_GET_VALUE = CTL_CODE(FILE_DEVICE_BACKLIGHT, 0x9B0, METHOD_BUFFERED, FILE_WRITE_ACCESS);
        public static uint IOCTL_ADVBRIGHTNESS_SET_VALUE = CTL_CODE(FILE_DEVICE_BACKLIGHT, 0x9B1, METHOD_BUFFERED, FILE_WRITE_ACCESS);
        public static uint IOCTL_ADVBRIGHTNESS_QUERYCAP = CTL_CODE(FILE_DEVICE_BACKLIGHT, 0x9C0, METHOD_BUFFERED, FILE_WRITE_ACCESS);
        public static uint IOCTL_ADVBRIGHTNESS_GET_CONFIG = CTL_CODE(FILE_DEVICE_BACKLIGHT, 0x9C1, METHOD_BUFFERED, FILE_WRITE_ACCESS);
        public static uint IOCTL_ADVBRIGHTNESS_SET_CONFIG = CTL_CODE(FILE_DEVICE_BACKLIGHT, 0x9C2, METHOD_BUFFERED, FILE_WRITE_ACCESS);
        
    }
}
