using Org.BouncyCastle.Crypto.Parameters;

namespace DorriBex.Common.EncryptionLib.Interfaces
{
    /// <summary>
    /// Interface for SHA-RSA digital signature and verification operations.
    /// Provides methods to create and verify RSA signatures using SHA-256 hash algorithm.
    /// </summary>
    /// <remarks>
    /// This interface defines the contract for cryptographic signing operations that:
    /// - Signs data using RSA private keys with SHA-256 hash algorithm
    /// - Verifies signatures using corresponding RSA public keys
    /// - Supports both Base64 string and byte array signature formats
    /// - Accepts private/public keys as Base64 encoded strings or BouncyCastle objects
    /// The implementation should follow RSA PKCS#1 v1.5 signature scheme with SHA-256.
    /// </remarks>
    public interface IShaRsaSigningProvider
    {
        /// <summary>
        /// Signs the specified data using a Base64-encoded private key and returns the signature as a Base64 string.
        /// </summary>
        /// <param name="data">The data to be signed. This will be UTF-8 encoded before signing.</param>
        /// <param name="privateKeyBase64">RSA private key in Base64-encoded format.</param>
        /// <returns>Base64-encoded RSA signature of the input data.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when data is null.</exception>
        public string SignBase64(string data, string privateKeyBase64);

        /// <summary>
        /// Signs the specified data using an RSA private key object and returns the signature as a Base64 string.
        /// </summary>
        /// <param name="data">The data to be signed. This will be UTF-8 encoded before signing.</param>
        /// <param name="privateKey">BouncyCastle RSA private key parameters to use for signing.</param>
        /// <returns>Base64-encoded RSA signature of the input data.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when data is null.</exception>
        /// <remarks>
        /// Uses RSA PKCS#1 v1.5 signature scheme with SHA-256 hash algorithm.
        /// The data is UTF-8 encoded before being processed for signature generation.
        /// </remarks>
        public string SignBase64(string data, RsaPrivateCrtKeyParameters privateKey);

        /// <summary>
        /// Signs the specified data using a Base64-encoded private key and returns the signature as a byte array.
        /// </summary>
        /// <param name="data">The data to be signed. This will be UTF-8 encoded before signing.</param>
        /// <param name="privateKeyBase64">RSA private key in Base64-encoded format.</param>
        /// <returns>Byte array containing the RSA signature of the input data.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when data is null.</exception>
        public byte[] Sign(string data, string privateKeyBase64);

        /// <summary>
        /// Signs the specified data using an RSA private key object and returns the signature as a byte array.
        /// </summary>
        /// <param name="data">The data to be signed. This will be UTF-8 encoded before signing.</param>
        /// <param name="privateKey">BouncyCastle RSA private key parameters to use for signing.</param>
        /// <returns>Byte array containing the RSA signature of the input data.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when data is null.</exception>
        /// <remarks>
        /// Uses RSA PKCS#1 v1.5 signature scheme with SHA-256 hash algorithm.
        /// The data is UTF-8 encoded before being processed for signature generation.
        /// </remarks>
        public byte[] Sign(string data, RsaPrivateCrtKeyParameters privateKey);

        /// <summary>
        /// Verifies the signature of the specified data using a Base64-encoded public key and Base64-encoded signature.
        /// </summary>
        /// <param name="data">The original data that was signed.</param>
        /// <param name="expectedSignature">The expected signature in Base64-encoded format.</param>
        /// <param name="publicKeyBase64">RSA public key in Base64-encoded format for verification.</param>
        /// <returns>True if the signature is valid for the given data and public key; otherwise, false.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when data is null.</exception>
        /// <remarks>
        /// This method will return false if the signature format is invalid (e.g., non-Base64 string).
        /// The data is UTF-8 encoded for verification processing.
        /// </remarks>
        public bool Verify(string data, string expectedSignature, string publicKeyBase64);

        /// <summary>
        /// Verifies the signature of the specified data using an RSA public key object and Base64-encoded signature.
        /// </summary>
        /// <param name="data">The original data that was signed.</param>
        /// <param name="expectedSignature">The expected signature in Base64-encoded format.</param>
        /// <param name="publicKey">BouncyCastle RSA public key parameters for verification.</param>
        /// <returns>True if the signature is valid for the given data and public key; otherwise, false.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when data is null.</exception>
        /// <remarks>
        /// This method will return false if the signature format is invalid (e.g., non-Base64 string).
        /// The data is UTF-8 encoded for verification processing.
        /// </remarks>
        public bool Verify(string data, string expectedSignature, RsaKeyParameters publicKey);

        /// <summary>
        /// Verifies the signature of the specified data using a Base64-encoded public key and byte array signature.
        /// </summary>
        /// <param name="data">The original data that was signed.</param>
        /// <param name="expectedSignature">The expected signature as a byte array.</param>
        /// <param name="publicKeyBase64">RSA public key in Base64-encoded format for verification.</param>
        /// <returns>True if the signature is valid for the given data and public key; otherwise, false.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when data is null.</exception>
        /// <remarks>
        /// The data is UTF-8 encoded for verification processing.
        /// </remarks>
        public bool Verify(string data, byte[] expectedSignature, string publicKeyBase64);

        /// <summary>
        /// Verifies the signature of the specified data using an RSA public key object and byte array signature.
        /// </summary>
        /// <param name="data">The original data that was signed.</param>
        /// <param name="expectedSignature">The expected signature as a byte array.</param>
        /// <param name="publicKey">BouncyCastle RSA public key parameters for verification.</param>
        /// <returns>True if the signature is valid for the given data and public key; otherwise, false.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when data is null.</exception>
        /// <remarks>
        /// The data is UTF-8 encoded for verification processing.
        /// </remarks>
        public bool Verify(string data, byte[] expectedSignature, RsaKeyParameters publicKey);
    }
}
