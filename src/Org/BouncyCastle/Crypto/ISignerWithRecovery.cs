using System;

namespace Org.BouncyCastle.Crypto
{
	/// <summary>
    /// Signer with message recovery.
    /// </summary>
    public interface ISignerWithRecovery
		: ISigner
    {
		/// <summary>Returns true if the signer has recovered the full message as
		/// part of signature verification.</summary>
		/// <returns>True if full message recovered.</returns>
		bool HasFullMessage();

		/// <summary>Returns a reference to what message was recovered (if any).</summary>
		/// <returns>The full/partial recovered message, or null if nothing.</returns>
		byte[] GetRecoveredMessage();

        /// <summary>Perform an update with the recovered message before adding any other data. This must
        /// be the first update method called, and calling it will result in the signer assuming that
        /// further calls to update will include message content past what is recoverable.</summary>
        /// <param name="signature">the signature that we are in the process of verifying.</param>
        /// <exception cref="InvalidOperationException">If update has been called already or if the recovered message
        /// has already been accessed via a call to GetRecoveredMessage().</exception>
        void UpdateWithRecoveredMessage(byte[] signature);
	}
}
