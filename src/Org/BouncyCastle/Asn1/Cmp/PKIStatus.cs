/*
 * Lists the PKI status codes with fixed integer values from zero to five.
 */
using Org.BouncyCastle.Asn1;

namespace Org.BouncyCastle.Asn1.Cmp
{
	public enum PkiStatus
        : int
	{
		Granted				= 0,
		GrantedWithMods		= 1,
		Rejection			= 2,
		Waiting				= 3,
		RevocationWarning	= 4,
		RevocationNotification = 5
	}
}
