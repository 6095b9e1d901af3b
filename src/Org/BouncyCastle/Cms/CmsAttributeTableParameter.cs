/*
 * Names the CMS attribute table parameters, numbered from zero to three.
 */
namespace Org.BouncyCastle.Cms
{
    public enum CmsAttributeTableParameter
        : int
    {
        ContentType					= 0,
        Digest						= 1,
        Signature					= 2,
        DigestAlgorithmIdentifier	= 3
    }
}
