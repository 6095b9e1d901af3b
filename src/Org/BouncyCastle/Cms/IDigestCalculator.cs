/*
 * Declares an internal calculator that returns a computed digest as bytes.
 */
namespace Org.BouncyCastle.Cms
{
	internal interface IDigestCalculator
	{
		byte[] GetDigest();
	}
}
