using System.Text;
using DorriBex.Common.EncryptionLib;
using DorriBex.Common.EncryptionLib.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace DorriBex.Common.Tests;

public class EncryptionTests
{
    private static readonly IServiceProvider Provider = Build();

    private static IServiceProvider Build()
    {
        var services = new ServiceCollection();
        StartUp.ConfigureServices(services);
        var provider = services.BuildServiceProvider();
        StartUp.Configure(provider);
        return provider;
    }

    [Fact]
    public void SignAndVerify_WithKeysCarriedAsBase64AndBytes()
    {
        var keys = Provider.GetRequiredService<IRsaKeyProvider>();
        var signing = Provider.GetRequiredService<IShaRsaSigningProvider>();
        Assert.True(keys.PrivateKeyCreate(out var privateKey));

        // Both keys are serialized and read back before use, so signing and verifying work on
        // restored keys.
        var restored = keys.PrivateKeyFromBytes(keys.PrivateKeyToBytes(privateKey));
        var publicBase64 = Convert.ToBase64String(keys.PublicKeyToBytes(keys.PublicKeyFromPrivateKey(restored)));
        var publicKey = keys.PublicKeyFromBytes(Convert.FromBase64String(publicBase64));

        var signature = signing.SignBase64("payload", restored);
        Assert.True(signing.Verify("payload", signature, publicBase64));
        // Verify accepts the signature as Base64 with a Base64 key, or as bytes with a key object,
        // and both forms must agree.
        Assert.True(signing.Verify("payload", Convert.FromBase64String(signature), publicKey));
        Assert.False(signing.Verify("payload!", signature, publicKey));
        // A signature that is not valid Base64 gives false rather than an exception.
        Assert.False(signing.Verify("payload", "not base64 %%", publicKey));

        Assert.True(keys.KeyPairBase64Create(1024, out var privateBase64, out var pairPublic));
        Assert.Equal(pairPublic, keys.PublicKeyBase64FromPrivateKeyBase64(privateBase64));
    }

    [Fact]
    public void Xor_TwiceGivesTheInputBack_AndEachWidthDiffers()
    {
        var obfuscation = Provider.GetRequiredService<IObfusticationProvider>();
        var input = Encoding.ASCII.GetBytes("private key bytes");
        // XOR with a 32-bit key and then a 16-bit key; undoing them in reverse order gives the
        // input back.
        var once = obfuscation.Xor(obfuscation.Xor(input, 0x12345678u), (ushort)0xBEEF);
        Assert.NotEqual(input, once);
        Assert.Equal(input, obfuscation.Xor(obfuscation.Xor(once, (ushort)0xBEEF), 0x12345678u));
        // 0x5678 is the low half of the 32-bit key, yet the results differ, so the 32-bit key does
        // not reduce to its low 16 bits.
        Assert.NotEqual(obfuscation.Xor(input, (ushort)0x5678), obfuscation.Xor(input, 0x12345678u));
    }

    [Fact]
    public void Md5Hash_IsLowerHex()
    {
        var hash = Provider.GetRequiredService<IUnsecureHashProvider>();
        // The MD5 of "abc" in lower-case hex; the string overload and the UTF-8 byte overload give
        // the same hash.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", hash.Generate("abc"));
        Assert.Equal(hash.Generate("abc"), hash.Generate(Encoding.UTF8.GetBytes("abc")));
    }
}
