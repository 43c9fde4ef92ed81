/*
 * Holds uint index constants selecting the external I2C bus or one of two LVDS buses.
 */
namespace iManager.Library
{
    public static class SUSI_EC_I2C
    {
        /// <summary>
        /// I2C External bus index
        /// </summary>
        public const uint EAPI_ID_I2C_EXTERNAL = 0x00000000;
        public const uint EAPI_ID_I2C_LVDS_1 = 0x00000001;
        public const uint EAPI_ID_I2C_LVDS_2 = 0x00000002;
    }
}
