/*
 * Contract for mapping an int to an encoded int and back.
 */
namespace DorriBex.Common.EncryptionLib.Interfaces
{
    public interface IIdEncoderProvider
    {
        int Encode(int value);

        int Decode(int value);
    }
}
