namespace iManager.Library
{
    /// <summary>
    /// This class holds index constants only and declares no native entry points.
    /// </summary>
    public static class SUSI_EC_STORAGE
    {
        /// <summary>
        /// General standard storage access index
        /// </summary>
        public const uint EAPI_ID_STORAGE_STD = 0x00000000;
    }
}
