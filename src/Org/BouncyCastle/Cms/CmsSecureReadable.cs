/*
 * Declares internal CMS content that carries an algorithm identifier and a crypto object, and can
 * be made readable when given a key.
 */
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Parameters;

namespace Org.BouncyCastle.Cms
{
    internal interface CmsSecureReadable
    {
        AlgorithmIdentifier Algorithm { get; }

        object CryptoObject { get; }

        CmsReadable GetReadable(KeyParameter key);
    }
}
