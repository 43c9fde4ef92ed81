/*
 * Declares the watchdog event-type constants and the callback delegate type for a watchdog
 * interrupt.
 */
using System.Runtime.InteropServices;

namespace iManager.Library
{
    public static class SUSI_EC_WDT
    {
        public const uint SUSI_WDOG_EVENT_IRQ = 0x00000001;
        public const uint SUSI_WDOG_EVENT_SCI = 0x00000002;
        public const uint SUSI_WDOG_EVENT_BTN = 0x00000003;

        public const bool CONNECT_SOFTWARE_INT = false;

        /// <summary>
        /// Native code calls this callback with the Cdecl convention and passes no arguments.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void SUSI_WDOG_CALLBACK_EVENT_INT();
    }
}
