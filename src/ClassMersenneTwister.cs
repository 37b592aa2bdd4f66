namespace FlashCalc
{
	/// <summary>
	/// MT19937 Mersenne Twister: 624 words of state, period 2^19937 - 1.
	/// </summary>
	public class ClassMersenneTwister
	{
		private const int N = 624;

		private const int M = 397;

		private const uint MATRIX_A = 0x9908b0df;

		private const uint UPPER_MASK = 0x80000000;

		private const uint LOWER_MASK = 0x7fffffff;

		private uint[] mt = new uint[N];

		private int mti = N;

		public void Sgenrand(uint seed)
		{
			mt[0] = seed;
			for (mti = 1; mti < N; mti++)
			{
				mt[mti] = unchecked(1812433253 * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti);
			}
		}

		/// <summary>
		/// Returns the next tempered output divided by 2^32, a value in [0,1).
		/// </summary>
		public double Genrand()
		{
			uint y;

			int k;

			if (mti >= N)
			{
				for (k = 0; k < N; k++)
				{
					y = (mt[k] & UPPER_MASK) | (mt[(k + 1) % N] & LOWER_MASK);
					mt[k] = mt[(k + M) % N] ^ (y >> 1) ^ ((y & 1) * MATRIX_A);
				}
				mti = 0;
			}

			y = mt[mti++];
			y ^= (y >> 11);
			y ^= (y << 7) & 0x9d2c5680;
			y ^= (y << 15) & 0xefc60000;
			y ^= (y >> 18);

			return (y / 4294967296.0);
		}
	}
}
