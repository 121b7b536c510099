/*
 * Checks the C3Crypto helpers: string encryption with the built-in password and with a given one,
 * MD5 hashing of text and streams, and text-to-byte conversion. The tests cover round trips, a
 * fixed ciphertext, non-ASCII text and the failures for bad input or a wrong password.
 */
using System.IO;
using System.Text;
using RENMETIX.Common;
using Xunit;

namespace RENMETIX.Tests
{
	public class CryptoTests
	{
		[Fact]
		public void EncryptsAndDecryptsWithDefaultAndGivenPassword()
		{
			string secret = C3Crypto.EncryptString("my secret");
			Assert.NotEqual("my secret", secret);
			Assert.Equal("my secret", C3Crypto.DecryptString(secret));

			string other = C3Crypto.EncryptString("my secret", "key");
			Assert.NotEqual(secret, other);
			Assert.Equal("my secret", C3Crypto.DecryptString(other, "key"));
			// For the same text and password the ciphertext is the same on every run, so it can be
			// compared as a constant.
			Assert.Equal("4dr5QMjMX7UePie8uTx2ZQ==", other);
			Assert.Equal("Grüße", C3Crypto.DecryptString(C3Crypto.EncryptString("Grüße", "key"), "key"));
		}

		[Fact]
		public void HashesAndBytes()
		{
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", C3Crypto.GetMD5HashValue("abc").ToLowerInvariant());
			Assert.Equal(C3Crypto.GetMD5HashValue("abc"), C3Crypto.GetMD5HashValue(new MemoryStream(Encoding.ASCII.GetBytes("abc"))));
			Assert.Equal(new byte[] { 65, 66 }, C3Crypto.GetByteArray("AB"));
			Assert.Empty(C3Crypto.GetByteArray(null));
			// A character above code 255 cannot be turned into one byte and fails with the
			// library's message.
			Assert.StartsWith("Error converting", Assert.Throws<C3Exception>(() => C3Crypto.GetByteArray("\u0100")).Message);
		}

		[Fact]
		public void UndecryptableValueFailsWithItsMessage()
		{
			C3Exception failed = Assert.Throws<C3Exception>(() => C3Crypto.DecryptString("not base64!"));
			Assert.StartsWith("Decrypt operation failed: ", failed.Message);
			// Decrypting with a password other than the one used to encrypt throws C3Exception.
			Assert.Throws<C3Exception>(() => C3Crypto.DecryptString(C3Crypto.EncryptString("x", "one"), "two"));
		}
	}
}
