using System.Text;
using DorriBex.Common.EncryptionLib.Interfaces;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Utilities.Encoders;

namespace DorriBex.Common.EncryptionLib.Providers
{
    /// <summary>
    /// Provides MD5 hashing functionality using BouncyCastle library.
    /// </summary>
    /// <remarks>
    /// This class uses MD5Digest (128-bit hash value) and implements
    /// the IUnsecureHashProvider interface. It can generate MD5 hashes from both string inputs
    /// and byte arrays.
    /// </remarks>
    public class UnsecureHashProvider : IUnsecureHashProvider
    {
        public string Generate(string input)
        {
            // Input is hashed as its UTF-8 bytes, so equal text always yields the same digest.
            var inputBytes = Encoding.UTF8.GetBytes(input);

            var digest = new MD5Digest();
            digest.BlockUpdate(inputBytes, 0, inputBytes.Length);
            // MD5 yields 16 bytes, giving a 32-character lowercase hex string.
            byte[] result = new byte[digest.GetDigestSize()];
            digest.DoFinal(result, 0);

            return Hex.ToHexString(result);
        }

        public string Generate(byte[] bytes)
        {
            // Unlike the string overload, no encoding step is applied; the raw bytes are hashed as
            // given.
            var digest = new MD5Digest();
            digest.BlockUpdate(bytes, 0, bytes.Length);
            byte[] result = new byte[digest.GetDigestSize()];
            digest.DoFinal(result, 0);

            return Hex.ToHexString(result);
        }
    }
}
