/*
 * Declares a parser for an ASN.1 tagged object, giving its tag number and an inner parser.
 */
namespace Org.BouncyCastle.Asn1
{
	public interface Asn1TaggedObjectParser
		: IAsn1Convertible
	{
		int TagNo { get; }

        IAsn1Convertible GetObjectParser(int tag, bool isExplicit);
    }
}
