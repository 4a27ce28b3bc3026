namespace Battle.Engine
{
	/// <summary>
	/// Seeded random numbers for the battle: the same seed gives the same sequence, so a battle
	/// replays alike. It holds two streams: value draws from the main one, otherValue and
	/// OtherRange from the other, each with its own seed.
	/// </summary>
	public class RandomUtil
	{
		private const long MULTIPLIER = 0x5DEECE66DL;
		private const long ADDEND = 0xBL;
		private const long MASK = (1L << 48) - 1;

		private long seed;
		private long seedOther;

		public void SetSeed(long seed)
		{
			this.seed = (seed ^ MULTIPLIER) & MASK;
		}

		public void SetSeedOther(long seed)
		{
			this.seedOther = (seed ^ MULTIPLIER) & MASK;
		}

		/// <summary>
		/// The next number of the main stream, in [0, 1).
		/// </summary>
		public double value
		{
			get { return NextDouble(ref seed); }
		}

		/// <summary>
		/// The next number of the other stream, in [0, 1).
		/// </summary>
		public double otherValue
		{
			get { return NextDouble(ref seedOther); }
		}

		/// <summary>
		/// An int of the other stream from min up to but not including max; min when max &lt;= min.
		/// </summary>
		public int OtherRange(int min, int max)
		{
			if (max <= min)
				return min;
			return min + (int)(NextDouble(ref seedOther) * (max - min));
		}

		private static int Next(ref long s, int bits)
		{
			s = (s * MULTIPLIER + ADDEND) & MASK;
			return (int)((ulong)s >> (48 - bits));
		}

		private static double NextDouble(ref long s)
		{
			return (((long)Next(ref s, 26) << 27) + Next(ref s, 27)) * (1.0 / (1L << 53));
		}
	}
}
