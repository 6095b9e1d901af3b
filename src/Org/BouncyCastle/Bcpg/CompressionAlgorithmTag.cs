namespace Org.BouncyCastle.Bcpg
{
    /**
     * Basic tags for compression algorithms.
     */
    public enum CompressionAlgorithmTag
        : int
    {
        /// <summary>
        /// Values are OpenPGP tag numbers written into packets and must not change.
        /// </summary>
        Uncompressed	= 0,
        Zip				= 1,    // RFC 1951
        ZLib			= 2,    // RFC 1950
        BZip2			= 3     // bzip2
    }
}
