using System;
using System.Runtime.InteropServices;

namespace iManager.Library
{
    public static class SUSI_EC_SMART_FAN
    {
        ///////////////////////////////////////////////////////////////////////////////
        /// Smart Fan Module constants Definition
        ///////////////////////////////////////////////////////////////////////////////
        public const UInt32 FAN_OFF = 0x00000000; //風扇轉動模式：0=關閉，1= 100%轉動， 2=手動， 3=自動
        public const UInt32 FAN_FULL_SPEED = 0x00000001; //風扇轉動模式：0=關閉，1= 100%轉動， 2=手動， 3=自動
        public const UInt32 FAN_MANUAL_CONTROL = 0x00000002; //風扇轉動模式：0=關閉，1= 100%轉動， 2=手動， 3=自動
        public const UInt32 FAN_AUTO = 0x00000003; //風扇轉動模式：0=關閉，1= 100%轉動， 2=手動， 3=自動
        /// <summary>
        /// PWM_MODE and RPM_MODE reuse the values 0 and 1 of the fan modes, so only the constant's
        /// name tells which setting it belongs to.
        /// </summary>
        public const UInt32 PWM_MODE = 0x00000000;
        public const UInt32 RPM_MODE = 0x00000001;
        public const UInt32 EC_TSC_MAX = 0x00000004;

        ///////////////////////////////////////////////////////////////////////////////
        /// Smart Fan structure Definition
        ///////////////////////////////////////////////////////////////////////////////
        /**	\struct SUSIAUTOFANCONFIG
         * 	\brief	This structure defines the configuration of auto fan for each 
         * 			fan control zone.
         *	\var	\b dwZone
         *	The desired fan control zone
         *	\var	\b dwOpMode
         *	fan control mode
         *	\var	\b dwLowStopTemp
         *	fan stop temperature 
         *	\var	\b dwLowTemp
         *	start temperature of fan control zone at low speed
         *	\var	\b dwHighTemp
         *	start temperature of fan control zone at high speed
         *	\var	\b dwLowPWM
         *	low speed of PWM for auto fan
         *	\var	\b dwHighPWM
         *	high speed of PWM for auto fan
         *	\var	\b dwLowRPM
         *	low speed of RPM for auto fan
         *	\var	\b dwHighRPM
         *	high speed of RPM for auto fan
         */
        [StructLayout(LayoutKind.Sequential)]
        public struct SUSIAUTOFANCONFIG
        {
            /// <summary>
            /// Field order matters: sequential layout maps these nine uints, 36 bytes, onto the
            /// native struct in order.
            /// </summary>
            public uint dwZone;
            public uint dwOpMode;
            public uint dwLowStopTemp;
            public uint dwLowTemp;
            public uint dwHighTemp;
            public uint dwLowPWM;
            public uint dwHighPWM;
            public uint dwLowRPM;
            public uint dwHighRPM;

        };

        /**	\struct SUSIFANCONFIG
         * 	\brief	This structure defines the fan configuration on 
         * 			several kinds of mode.
         *	\var	\b dwMode
         *	Fan control mode	
         *	\var	\b dwPWM
         *	PWM or RPM
         *	\var	\b dwSize
         *	Size of structure
         *	\var	\b safConfig
         *	Configuration of automatic fan
         */
        [StructLayout(LayoutKind.Sequential)]
        public struct SUSIFANCONFIG
        {
            /// <summary>
            /// This gives the size of the whole structure. Three uints plus the 36-byte nested
            /// config make 48 bytes.
            /// </summary>
            public uint dwSize;
            public uint dwMode;
            public uint dwPWM; //for manual mode
            /// <summary>
            /// The auto-fan config is nested by value, so its nine fields sit inline after dwPWM
            /// rather than behind a pointer.
            /// </summary>
            public SUSIAUTOFANCONFIG safConfig;
        };
    }
}
