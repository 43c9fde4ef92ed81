using System.Runtime.InteropServices;

namespace iManager.Library
{
    /// <summary>
    /// Each native call returns a uint status code. The get call writes the level into pLevel.
    /// </summary>
    public static class SUSI_EC_VGA
    {
        public const uint EAPI_ID_BACKLIGHT_1 = 0x00000000;
        public const uint EAPI_ID_BACKLIGHT_2 = 0x00000001;
        public const uint EAPI_ID_BACKLIGHT_3 = 0x00000002;
        public const uint EAPI_ID_BACKLIGHT_F = 0x0000000F;

        //Backlight turn on/off index
        public const uint EAPI_BACKLIGHT_SET_ON = 0x00000000;
        /// <summary>
        /// ON is 0 and OFF is all bits set. They are whole-word values, not bit flags.
        /// </summary>
        public const uint EAPI_BACKLIGHT_SET_OFF = 0xFFFFFFFF; /* For DWD SETTING ON/OFF Function */

        /// <summary>
        /// Gets the backlight level.
        /// </summary>
        /// <param name="Id">The id.</param>
        /// <param name="pLevel">The p level.</param>
        [DllImport("EAPI.dll", EntryPoint = "EApiVgaGetBacklightLevel")]
        public static extern uint EApiVgaGetBacklightLevel(uint Id, ref uint pLevel);

        /// <summary>
        /// Sets the backlight level.
        /// </summary>
        /// <param name="Id">The id.</param>
        /// <param name="Level">The level.</param>
        [DllImport("EAPI.dll", EntryPoint = "EApiVgaSetBacklightLevel")]
        public static extern uint EApiVgaSetBacklightLevel(uint Id, uint Level);
    }
}
