/*
 * Declares an internal builder of a CMS recipient info from a content-encryption key and a random
 * source.
 */
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace Org.BouncyCastle.Cms
{
    internal interface RecipientInfoGenerator
    {
        RecipientInfo Generate(KeyParameter contentEncryptionKey, SecureRandom random);
    }
}
