/*
 * Declares a PGP key type that reports its format as a string.
 */
using Org.BouncyCastle.Bcpg.OpenPgp;

namespace Org.BouncyCastle.Bcpg
{
    public interface IBcpgKey
    {
        string Format { get; }
    }
}
