namespace DorriBex.Common.EncryptionLib.Interfaces
{
    /// <summary>
    /// Interface for unsecure hash operations.
    /// Provides methods to generate hash values from strings or byte arrays.
    /// </summary>
    /// <remarks>
    /// This interface defines the contract for hash generation operations that:
    /// - Generates hash values from string inputs
    /// - Generates hash values from byte arrays
    /// - Supports both string and byte array input formats
    /// Note: This provider is intentionally "unsecure" as it does not employ cryptographic security measures.
    /// It is suitable for non-sensitive data where speed is prioritized over cryptographic strength.
    /// </remarks>
    public interface IUnsecureHashProvider
    {
        /// <summary>
        /// Generates a hash value for the specified input string.
        /// </summary>
        /// <param name="value">The input string to hash.</param>
        /// <returns>A hexadecimal string representing the hash value.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown when value is null.</exception>
        /// <remarks>
        /// The input string is UTF-8 encoded before hashing is performed.
        /// This is an unsecure hashing method and should not be used for sensitive data.
        /// </remarks>
        public string Generate(string value);

        /// <summary>
        /// Generates a hash value for the specified byte array.
        /// </summary>
        /// <param name="bytes">The input byte array to hash.</param>
        /// <returns>A hexadecimal string representing the hash value.</returns>
        /// <remarks>
        /// This is an unsecure hashing method and should not be used for sensitive data.
        /// </remarks>
        public string Generate(byte[] bytes);
    }
}
