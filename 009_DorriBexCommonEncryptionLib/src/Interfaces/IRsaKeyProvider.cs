/*
 * Contract for creating RSA keys as BouncyCastle objects and converting them between key objects,
 * byte arrays and Base64 strings. Private keys use the CRT form, and a public key can be derived
 * from one, either as an object or as Base64. Creation methods report success through a bool and
 * return keys through out parameters. Their overloads take the key size in bits.
 */
using Org.BouncyCastle.Crypto.Parameters;

namespace DorriBex.Common.EncryptionLib.Interfaces
{
    public interface IRsaKeyProvider
    {
        bool KeyPairBase64Create(out string privateKeyBase64, out string publicKeyBase64);
        bool KeyPairBase64Create(int sizeBits, out string privateKeyBase64, out string publicKeyBase64);
        RsaPrivateCrtKeyParameters PrivateKeyFromBase64(string privateKey);
        RsaKeyParameters PublicKeyFromBase64(string publicKey);
        RsaKeyParameters PublicKeyFromPrivateKeyBase64(string privateKey);
        string PublicKeyBase64FromPrivateKeyBase64(string privateKeyBase64);
        RsaPrivateCrtKeyParameters PrivateKeyFromBytes(byte[] bytes);
        byte[] PrivateKeyToBytes(RsaPrivateCrtKeyParameters privateKey);
        RsaKeyParameters PublicKeyFromBytes(byte[] bytes);
        byte[] PublicKeyToBytes(RsaKeyParameters publicKey);
        bool KeyPairCreate(out RsaPrivateCrtKeyParameters privateKey, out RsaKeyParameters publicKey);
        bool KeyPairCreate(int sizeBits, out RsaPrivateCrtKeyParameters privateKey, out RsaKeyParameters publicKey);
        RsaKeyParameters PublicKeyFromPrivateKey(RsaPrivateCrtKeyParameters privateKey);
        bool PrivateKeyCreate(out RsaPrivateCrtKeyParameters privateKey);
        bool PrivateKeyCreate(int sizeBits, out RsaPrivateCrtKeyParameters privateKey);
    }
}
