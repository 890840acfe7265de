/*
 * Contract for encrypting text with a private key string and decrypting it back.
 */
namespace DorriBex.Common.EncryptionLib.Interfaces
{
    public interface IEncryptionProvider
    {
        string Encrypt(string clearText, string privateKey);

        string Decrypt(string encryptedText, string privateKey);
    }
}
