// Stand-in for ScottGarland's BigInteger: a class (the scripts compare it with null) that hands the
// arithmetic on to System.Numerics.BigInteger. A null or empty string reads as 0.
namespace ScottGarland
{
	public class BigInteger
	{
		readonly System.Numerics.BigInteger value;

		public BigInteger() { }
		public BigInteger(long n) { value = n; }
		public BigInteger(string s) { value = string.IsNullOrEmpty(s) ? 0 : System.Numerics.BigInteger.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }
		BigInteger(System.Numerics.BigInteger n) { value = n; }

		public static implicit operator BigInteger(int n) { return new BigInteger(n); }

		public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.value + b.value); }
		public static BigInteger operator -(BigInteger a, BigInteger b) { return new BigInteger(a.value - b.value); }
		public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.value * b.value); }
		public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a.value / b.value); }

		public static bool operator ==(BigInteger a, BigInteger b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return ReferenceEquals(a, b);
			return a.value == b.value;
		}
		public static bool operator !=(BigInteger a, BigInteger b) { return !(a == b); }
		public static bool operator <(BigInteger a, BigInteger b) { return a.value < b.value; }
		public static bool operator >(BigInteger a, BigInteger b) { return a.value > b.value; }
		public static bool operator <=(BigInteger a, BigInteger b) { return a.value <= b.value; }
		public static bool operator >=(BigInteger a, BigInteger b) { return a.value >= b.value; }

		public override bool Equals(object o) { return o is BigInteger b && value == b.value; }
		public override int GetHashCode() { return value.GetHashCode(); }
		public override string ToString() { return value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
	}
}
