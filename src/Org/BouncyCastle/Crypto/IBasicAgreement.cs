/*
 * Declares a key agreement that is initialised with parameters and computes a BigInteger from a
 * public key.
 */
using Org.BouncyCastle.Math;

namespace Org.BouncyCastle.Crypto
{
    public interface IBasicAgreement
    {
        void Init(ICipherParameters parameters);

		BigInteger CalculateAgreement(ICipherParameters pubKey);
    }
}
