using System.Runtime.InteropServices;

namespace iManager.Library
{
    public static class SUSI_EC_BOARD
    {
        /// <summary>
        /// Gets a board value (temperature, voltage, fan speed, current, boot counter).
        /// </summary>
        /// <param name="Id">The value id.</param>
        /// <param name="pValue">The value.</param>
        [DllImport("EAPI.dll", EntryPoint = "EApiBoardGetValue")]
        public static extern uint EApiBoardGetValue(uint Id, ref uint pValue);
    }
}
