/*
 * Exposes two native EAPI.dll hardware-monitor entry points and enums naming the fan, temperature,
 * voltage and other sensor readings. Each enum ends with a count member whose value equals the
 * number of entries before it, so callers can size arrays or bound loops with it.
 */
using System.Runtime.InteropServices;

namespace iManager.Library
{
    public static class SUSI_EC_HW_MONITOR
    {
        public enum FanList
        {
            FCPU // CPU風扇讀值
            ,
            FSYS // 系統風扇讀值
            ,
            F3RD // 第3風扇讀值
            ,
            /// <summary>
            /// FCount equals 3, the number of fan entries above; it is not a sensor.
            /// </summary>
            FCount
        };

        public enum OtherList
        {
            OCURRENT // 系統電流讀值，負值代表充電，正值代表放電
            ,
            OPOWER // 系統功率讀值，負值代表充電，正值代表放電
            ,
            OCount
        };

        public enum TempList
        {
            TCPU // CPU溫度讀值
            ,
            TAUX // 輔助溫度讀值
            ,
            TSYS // 系統溫度讀值
            ,
            TCount
        };

        public enum VoltList
        {
            VCORE // CPU核心電壓讀值
            ,
            V25 // 2.5電壓讀值
            ,
            V33 // 3.3電壓讀值
            ,
            VBAT // 電池電壓讀值
            ,
            V50 // 5.0電壓讀值
            ,
            V5SB // 5.0VSB電壓讀值
            ,
            V120 // 12.0電壓讀值
            ,
            VDC // 交換器電壓讀值
            ,
            VDCSTBY // 旁路交換器電壓讀值
            ,
            BAT // 電池位置讀值
            ,
            V33S5 // 3.3VS5電壓讀值
            ,
            VCOREB // CPU核心電壓讀值
            ,
            /// <summary>
            /// VCount equals 12 because the entries from VCORE to VCOREB take the values 0 through
            /// 11.
            /// </summary>
            VCount


        };

        /// <summary>
        /// Gets the fan count.
        /// </summary>
        /// <param name="p_fan_count">The p_fan_count.</param>
        [DllImport("EAPI.dll", EntryPoint = "EApiHWMGetFanCount")]
        public static extern uint EApiHWMGetFanCount(ref uint p_fan_count);

        /// <summary>
        /// The native call writes the capability value back through the ref argument and returns a
        /// uint status.
        /// </summary>
        [DllImport("EAPI.dll", EntryPoint = "EApiHWMGetCaps")]
        public static extern uint EApiHWMGetCaps(uint Id, ref uint pCapability);
    }
}
