/*
 * Declares the shared conversion of ASN.1 values and parsers into an Asn1Object.
 */
namespace Org.BouncyCastle.Asn1
{
    public interface IAsn1Convertible
    {
        Asn1Object ToAsn1Object();
    }
}
