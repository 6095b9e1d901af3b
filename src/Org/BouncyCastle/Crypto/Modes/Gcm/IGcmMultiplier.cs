/*
 * Declares a GCM multiplier set up with H, which then multiplies a given byte array by H.
 */
namespace Org.BouncyCastle.Crypto.Modes.Gcm
{
    public interface IGcmMultiplier
    {
        void Init(byte[] H);

        void MultiplyH(byte[] x);
    }
}
