/*
 * Declares a parser that reads the contents of an ASN.1 application-specific object.
 */
namespace Org.BouncyCastle.Asn1
{
	public interface IAsn1ApplicationSpecificParser
		: IAsn1Convertible
	{
        IAsn1Convertible ReadObject();
    }
}
