/*
 * Declares a type whose ASN.1 value can be read back as a string.
 */
namespace Org.BouncyCastle.Asn1
{
    public interface IAsn1String
    {
        string GetString();
    }
}
