// The parameter encryption that every call to the game server uses.
using WildShotController;
using Xunit;

public class ServerCallTests
{
	[Fact]
	public void EncryptedParametersDecryptBackAlsoWhenPlusArrivesAsSpace()
	{
		string plain = "12345}mytest01}3";
		string sent = WATCrypt.Encrypt(plain);
		Assert.Equal(plain, WATCrypt.Decrypt(sent));

		// Find a text whose Base64 form holds a '+', as an unescaped query string turns it into a space.
		string withPlus = null;
		for (int i = 0; withPlus == null; i++)
		{
			string candidate = WATCrypt.Encrypt("user" + i);
			if (candidate.Contains("+")) { withPlus = "user" + i; sent = candidate; }
		}
		Assert.Equal(withPlus, WATCrypt.Decrypt(sent.Replace("+", " ")));
	}
}
