/*
 * Checks CommonMethod's random draws at their extreme rates and bounds, repeating each draw so
 * that a lucky pass is unlikely, and checks that DeCrypt reverses EnCrypt.
 */
using Xunit;

/// <summary>The rules that the game's random draws and hidden strings rest on.</summary>
public class CommonMethodTests
{
	[Fact]
	public void RandomHitFollowsItsRates()
	{
		for (int i = 0; i < 200; i++)
		{
			Assert.False(CommonMethod.RandomHit(0f));
			Assert.True(CommonMethod.RandomHit(1f));
			Assert.Equal(1, CommonMethod.RandomHit(new float[] { 0, 1, 0 }));
			Assert.Equal(2, CommonMethod.RandomHit(new float[] { 0, 0, 1 }));
		}
	}

	[Fact]
	public void RandomWeightHitStaysWithinMinAndMax()
	{
		for (int i = 0; i < 500; i++)
			Assert.InRange(CommonMethod.RandomWeightHit(3, 6, 2), 3, 6);
	}

	[Fact]
	public void DeCryptUndoesEnCryptOfThreeDigitsAByte()
	{
		string plain = "fog at dusk";
		string secret = CommonMethod.EnCrypt(plain);
		Assert.Matches("^[0-9]{" + plain.Length * 3 + "}$", secret);
		Assert.Equal(plain, CommonMethod.DeCrypt(secret));
		// Dropping one digit leaves 32 digits, not a multiple of three, and DeCrypt must answer
		// that with an empty string.
		Assert.Equal(string.Empty, CommonMethod.DeCrypt(secret.Substring(1)));
	}
}
