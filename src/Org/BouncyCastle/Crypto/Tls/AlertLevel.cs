namespace Org.BouncyCastle.Crypto.Tls
{
    /// <summary>RFC 2246</summary>
    /// <remarks>
    /// Look at this to implement alert behaviour when raising errors<br/>
    /// 6.1. Closure alerts
    /// </remarks>
    public enum AlertLevel : byte
    {
        /// <summary>
        /// Values are the TLS alert-level bytes sent on the wire.
        /// </summary>
        warning = 1,
        fatal = 2
    }
}
