/*
 * Generates RSA key pairs with BouncyCastle and converts keys between parameter objects, DER bytes
 * and Base64 text. Creation first builds the private key, then derives the public key from its
 * modulus and public exponent, and the Base64 overloads encode both. Parsing runs the other way:
 * Base64 decode, then the BouncyCastle key factory, then a cast to the RSA parameter type.
 * Overloads without a size use DefaultSizeBits.
 */
using System;
using DorriBex.Common.EncryptionLib.Interfaces;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace DorriBex.Common.EncryptionLib.Providers
{
    /// <summary>
    /// RSA keys with BouncyCastle. Private keys travel as PKCS#8 DER, public keys as
    /// SubjectPublicKeyInfo DER; the Base64 forms are those bytes in Base64.
    /// </summary>
    public class RsaKeyProvider : IRsaKeyProvider
    {
        private const int DefaultSizeBits = 2048;

        public bool KeyPairBase64Create(out string privateKeyBase64, out string publicKeyBase64)
        {
            return KeyPairBase64Create(DefaultSizeBits, out privateKeyBase64, out publicKeyBase64);
        }

        public bool KeyPairBase64Create(int sizeBits, out string privateKeyBase64, out string publicKeyBase64)
        {
            // Both outputs are cleared first, so a false return always leaves them null.
            privateKeyBase64 = null;
            publicKeyBase64 = null;
            // This fails only when PrivateKeyCreate returns false; the encoding steps below are
            // not guarded.
            if (!KeyPairCreate(sizeBits, out var privateKey, out var publicKey))
                return false;
            privateKeyBase64 = Convert.ToBase64String(PrivateKeyToBytes(privateKey));
            publicKeyBase64 = Convert.ToBase64String(PublicKeyToBytes(publicKey));
            return true;
        }

        public RsaPrivateCrtKeyParameters PrivateKeyFromBase64(string privateKey)
        {
            // Text that is not valid Base64 makes Convert.FromBase64String throw a
            // FormatException, which is not caught here.
            return PrivateKeyFromBytes(Convert.FromBase64String(privateKey));
        }

        public RsaKeyParameters PublicKeyFromBase64(string publicKey)
        {
            return PublicKeyFromBytes(Convert.FromBase64String(publicKey));
        }

        public RsaKeyParameters PublicKeyFromPrivateKeyBase64(string privateKey)
        {
            return PublicKeyFromPrivateKey(PrivateKeyFromBase64(privateKey));
        }

        public string PublicKeyBase64FromPrivateKeyBase64(string privateKeyBase64)
        {
            return Convert.ToBase64String(PublicKeyToBytes(PublicKeyFromPrivateKeyBase64(privateKeyBase64)));
        }

        public RsaPrivateCrtKeyParameters PrivateKeyFromBytes(byte[] bytes)
        {
            // The cast throws InvalidCastException when the DER holds a key that is not an RSA CRT
            // private key, for example a public key or an EC key.
            return (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(bytes);
        }

        public byte[] PrivateKeyToBytes(RsaPrivateCrtKeyParameters privateKey)
        {
            return PrivateKeyInfoFactory.CreatePrivateKeyInfo(privateKey).GetDerEncoded();
        }

        public RsaKeyParameters PublicKeyFromBytes(byte[] bytes)
        {
            return (RsaKeyParameters)PublicKeyFactory.CreateKey(bytes);
        }

        public byte[] PublicKeyToBytes(RsaKeyParameters publicKey)
        {
            return SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(publicKey).GetDerEncoded();
        }

        public bool KeyPairCreate(out RsaPrivateCrtKeyParameters privateKey, out RsaKeyParameters publicKey)
        {
            return KeyPairCreate(DefaultSizeBits, out privateKey, out publicKey);
        }

        public bool KeyPairCreate(int sizeBits, out RsaPrivateCrtKeyParameters privateKey, out RsaKeyParameters publicKey)
        {
            publicKey = null;
            if (!PrivateKeyCreate(sizeBits, out privateKey))
                return false;
            publicKey = PublicKeyFromPrivateKey(privateKey);
            return true;
        }

        public RsaKeyParameters PublicKeyFromPrivateKey(RsaPrivateCrtKeyParameters privateKey)
        {
            // false marks the parameters as public. Only the modulus and public exponent are
            // copied, so the result matches the public half of the generated pair.
            return new RsaKeyParameters(false, privateKey.Modulus, privateKey.PublicExponent);
        }

        public bool PrivateKeyCreate(out RsaPrivateCrtKeyParameters privateKey)
        {
            return PrivateKeyCreate(DefaultSizeBits, out privateKey);
        }

        public bool PrivateKeyCreate(int sizeBits, out RsaPrivateCrtKeyParameters privateKey)
        {
            privateKey = null;
            try
            {
                var generator = new RsaKeyPairGenerator();
                // The public exponent is 65537 and 80 is the certainty used when testing the
                // primes; sizeBits sets the modulus length, 2048 by default.
                generator.Init(new RsaKeyGenerationParameters(BigInteger.ValueOf(65537), new SecureRandom(), sizeBits, 80));
                AsymmetricCipherKeyPair pair = generator.GenerateKeyPair();
                // Only the private half is kept; KeyPairCreate rebuilds the public key from it.
                privateKey = (RsaPrivateCrtKeyParameters)pair.Private;
                return true;
            }
            catch (ArgumentException)
            {
                // Only ArgumentException, raised for generator arguments it rejects, becomes
                // false; any other exception reaches the caller.
                return false;
            }
        }
    }
}
