/*
 * Declares a stream generator whose only operation is Close.
 */
namespace Org.BouncyCastle.Bcpg.OpenPgp
{
	public interface IStreamGenerator
	{
		void Close();
	}
}
