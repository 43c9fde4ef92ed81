using System.Runtime.InteropServices;

namespace iManager.Library
{
    public static class SUSI_EC_THERMAL_PROTECTION
    {
        /// <summary>
        /// This sets the fixed array length in SUSITHERMALCONFIG. It also equals the count of
        /// protection Ids, 0 to 3.
        /// </summary>
        public const int MAX_THERMAL_SOURCE_CODE = 4;		// maximum number of sources can be set to raise thermal event
        public const uint THERMAL_PROTECT_SOURCE_NO_DEFINE = 0x00000000;	// no source assign to raise thermal event
        public const uint THERMAL_PROTECT_SOURCE_THERMAL_1_LOCAL = 0x00000001;	// using the thermal sensor build in the chipset 
        public const uint THERMAL_PROTECT_SOURCE_THERMAL_1_REMOTE = 0x00000002;	// using the thermal sensor build in the chipset
        public const uint THERMAL_PROTECT_SOURCE_THERMAL_2_LOCAL = 0x00000003;	// using the thermal sensor controlled by second controller 
        public const uint THERAML_PROTECT_SOURCE_THERMAL_2_REMOTE = 0x00000004;	// using the thermal sensor controlled by second controller

        public const uint EAPI_ID_THERMAL_PROTECTION_0 = 0x00000000;
        public const uint EAPI_ID_THERMAL_PROTECTION_1 = 0x00000001;
        public const uint EAPI_ID_THERMAL_PROTECTION_2 = 0x00000002;
        public const uint EAPI_ID_THERMAL_PROTECTION_3 = 0x00000003;
        /// <summary>
        /// Event types are 0 to 2, with 8 meaning no event. Values 3 to 7 are not defined here.
        /// </summary>
        public const uint THERMAL_PROTECT_EVENT_TYPE_SHUTDOWN = 0x00000000;	// operating system will be shut down
        public const uint THERMAL_PROTECT_EVENT_TYPE_THROTTLE = 0x00000001;	// decrease CPU power to protect de hardware
        public const uint THERMAL_PROTECT_EVENT_TYPE_POWER_OFF = 0x00000002;	// power off immediately
        public const uint THERMAL_PROTECT_EVENT_TYPE_NO_EVENT = 0x00000008;	// no event 

        #region structure
        /**	\struct THERMALPROTECTNO
         * 	\brief	This structure define the parameter of specific thermal number.
         *	\var	\b dw_source
         *	set thermal source 
         *	\var	\b dw_event_type
         *	thermal event type
         *	\var	\b dw_send_event_temperature
         *	temperature with positive hysteresis for system will be protected
         *	\var	\b dw_clear_event_temperature
         *	temperature with negative hysteresis for sent thermal event
         */
        [StructLayout(LayoutKind.Sequential)]
        public struct THERMALPROTECTNO
        {
            /// <summary>
            /// Sequential layout maps these four uints, 16 bytes, onto the native struct in order,
            /// so keep the field sequence unchanged.
            /// </summary>
            public uint dw_source;
            public uint dw_event_type;
            public uint dw_send_event_temperature;
            public uint dw_clear_event_temperature;
        };
        /**	\struct SUSITHERMALCONFIG
         * 	\brief	This structure define the parameter for all thermal numbers at the same time.
         *	\var	\b protect_number
         *	parameter structure array for every thermal protection number
         */
        [StructLayout(LayoutKind.Sequential)]
        public struct SUSITHERMALCONFIG
        {
            /// <summary>
            /// ByValArray marshals exactly MAX_THERMAL_SOURCE_CODE elements inline, 4 × 16 = 64
            /// bytes. The managed array must hold exactly that many entries when passed to native
            /// code, or marshalling throws.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_THERMAL_SOURCE_CODE)]
            public THERMALPROTECTNO[] protect_number;
        };
        #endregion
    }
}
