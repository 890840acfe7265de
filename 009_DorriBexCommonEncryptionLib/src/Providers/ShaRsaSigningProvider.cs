/*
 * Signs text with SHA-256 RSA through BouncyCastle and checks such signatures. Each overload that
 * takes a Base64 key parses it with the injected key provider and passes it on to the key-object
 * overload. All signing therefore ends in Sign(string, RsaPrivateCrtKeyParameters), and all
 * checking ends in Verify(string, byte[], RsaKeyParameters). A Base64 signature that cannot be
 * decoded is reported as unverified rather than thrown.
 */
using System;
using System.Text;
using DorriBex.Common.EncryptionLib.Interfaces;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace DorriBex.Common.EncryptionLib.Providers
{
    /// <summary>
    /// Provides SHA-RSA signing and verification functionality using BouncyCastle library.
    /// </summary>
    /// <remarks>
    /// This class uses RSA Signature (SHA-256 with RSA, PKCS#1 v1.5) and implements
    /// the IShaRsaSigningProvider interface. It depends on an IRsaKeyProvider 
    /// for key handling operations.
    /// </remarks>
    public class ShaRsaSigningProvider : IShaRsaSigningProvider
    {
        /// <summary>
        /// Used only by the overloads that take Base64 keys; it is stored as given, with no null
        /// check.
        /// </summary>
        private readonly IRsaKeyProvider _rsaKeyProvider;

        public ShaRsaSigningProvider(IRsaKeyProvider rsaKeyProvider)
        {
            _rsaKeyProvider = rsaKeyProvider;
        }

        public string SignBase64(string data, string privateKeyBase64)
        {
            var privateKey = _rsaKeyProvider.PrivateKeyFromBase64(privateKeyBase64);
            return SignBase64(data, privateKey);
        }

        public string SignBase64(string data, RsaPrivateCrtKeyParameters privateKey)
        {
            return Convert.ToBase64String(Sign(data, privateKey));
        }

        public byte[] Sign(string data, string privateKeyBase64)
        {
            var privateKey = _rsaKeyProvider.PrivateKeyFromBase64(privateKeyBase64);
            return Sign(data, privateKey);
        }

        /// <summary>
        /// The signed bytes are the UTF-8 form of the text, so the verifier must encode the same
        /// string the same way. A null data string throws at GetBytes.
        /// </summary>
        public byte[] Sign(string data, RsaPrivateCrtKeyParameters privateKey)
        {
            var signer = SignerUtilities.GetSigner("SHA256withRSA");
            // Passing true sets the signer up for signing. A new signer is built on each call, so
            // calls share no state.
            signer.Init(true, privateKey);

            var dataBytes = Encoding.UTF8.GetBytes(data);
            signer.BlockUpdate(dataBytes, 0, dataBytes.Length);

            var signature = signer.GenerateSignature();
            return signature;
        }

        public bool Verify(string data, string expectedSignature, string publicKeyBase64)
        {
            var publicKey = _rsaKeyProvider.PublicKeyFromBase64(publicKeyBase64);
            return Verify(data, expectedSignature, publicKey);
        }

        public bool Verify(string data, string expectedSignature, RsaKeyParameters publicKey)
        {
            byte[] expectedSignatureBytes;
            try
            {
                expectedSignatureBytes = Convert.FromBase64String(expectedSignature);
            }
            catch
            {
                // The catch takes every exception, so a null signature string also returns false
                // here.
                return false;
            }

            return Verify(data, expectedSignatureBytes, publicKey);
        }

        public bool Verify(string data, byte[] expectedSignature, string publicKeyBase64)
        {
            var publicKey = _rsaKeyProvider.PublicKeyFromBase64(publicKeyBase64);
            return Verify(data, expectedSignature, publicKey);
        }

        public bool Verify(string data, byte[] expectedSignature, RsaKeyParameters publicKey)
        {
            var verifier = SignerUtilities.GetSigner("SHA256withRSA");
            // Passing false sets the signer up for checking. The data must be encoded as UTF-8, as
            // in Sign, or the digests will not match.
            verifier.Init(false, publicKey);

            var dataBytes = Encoding.UTF8.GetBytes(data);
            verifier.BlockUpdate(dataBytes, 0, dataBytes.Length);

            var isVerified = verifier.VerifySignature(expectedSignature);
            return isVerified;
        }
    }
}
