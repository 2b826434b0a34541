using ScottGarland;

/// <summary>
/// The game's short money format: below 1000 the whole number, above it the number over the largest
/// power of 1000 not above it, cut to one decimal (two with twoDecimals) and followed by K, M, B, T,
/// then aa, ab ... az, ba and so on. 1234 shows "1.2K".
/// </summary>
public static class ToShowFormat {
	static readonly string[] Names = { "K", "M", "B", "T" };

	public static string ToShow(this BigInteger number, bool twoDecimals = false) {
		string digits = number.ToString();
		if (number < 1000) {
			return digits;
		}
		int power = (digits.Length - 1) / 3;
		int whole = digits.Length - 3 * power;
		string suffix;
		if (power <= Names.Length) {
			suffix = Names[power - 1];
		} else {
			int index = power - Names.Length - 1;
			suffix = "" + (char)('a' + index / 26) + (char)('a' + index % 26);
		}
		return digits.Substring(0, whole) + "." + digits.Substring(whole, twoDecimals ? 2 : 1) + suffix;
	}
}
