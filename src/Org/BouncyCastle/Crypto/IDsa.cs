using System;

namespace Org.BouncyCastle.Crypto
{
    /**
     * The base interface for implementations of DSA.
     */
    public interface IDsa
    {
        /**
         * return the algorithm name
         */
        string AlgorithmName {
			// Init must precede signing or verifying. GenerateSignature returns r and s as a
			// two-element array, the same pair VerifySignature takes.
			get;
		}

        /**
         * initialise the signer for either signing or verifying.
         *
         * @param forSigning true if we are generating a signature, false
         * otherwise.
         * @param param the necessary DSA parameters.
         */
        void Init(
            bool                 forSigning,
            ICipherParameters    parameters);

        /**
         * sign the passed in message.
         *
         * @param message message to be signed.
         */
        Math.BigInteger[] GenerateSignature(
            byte[]   message);

        /**
         * verify the DSA signature for the given message.
         *
         * @param message the message to be verified.
         * @param r the r DSAvalue.
         * @param s the s DSAvalue.
         */
        bool VerifySignature(
            byte[]			message,
            Math.BigInteger	r,
            Math.BigInteger	s);
    }
}
