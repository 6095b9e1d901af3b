namespace Org.BouncyCastle.Bcpg
{
	/// <summary>Basic PGP user attribute sub-packet tag types.</summary>
	public enum UserAttributeSubpacketTag
        : int
	{
		/// <summary>
		/// The value is the subpacket type number written to the packet, so it must not change.
		/// </summary>
		ImageAttribute = 1
	}
}
