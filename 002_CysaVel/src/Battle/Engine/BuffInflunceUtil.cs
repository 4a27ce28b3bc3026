/*
 * Keeps a 256-bit set of influence types in four 64-bit masks: type n goes to mask n / 64, bit n %
 * 64. Init and AddInfType set bits and HasInfType tests one; a type of 256 or more is not stored
 * and tests false.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
	public class BuffInflunceUtil
	{
		protected ulong typeMask0;
		protected ulong typeMask1;
		protected ulong typeMask2;
		protected ulong typeMask3;

		public void Init(List<int> buffinflunce)
		{
			foreach (int infType in buffinflunce)
			{
				// Example: type 70 falls in the second range and sets bit 6 of typeMask1, and
				// HasInfType for type 70 tests that same bit.
				if (infType < 64)
				{
					typeMask0 |= ((ulong)1) << (infType & 0x3f);
				}
				else if (infType < 128)
				{
					typeMask1 |= ((ulong)1) << ((infType - 64) & 0x3f);
				}
				else if (infType < 192)
				{
					typeMask2 |= ((ulong)1) << ((infType - 128) & 0x3f);
				}
				else if (infType < 256)
				{
					typeMask3 |= ((ulong)1) << ((infType - 192) & 0x3f);
				}
			}
		}

		public void AddInfType(BufferInfluenceType infType)
		{
			int i = (int)infType;
			if (i < 64)
			{
				typeMask0 |= ((ulong)1) << i;
				return;
			}
			if (i < 128)
			{
				typeMask1 |= ((ulong)1) << (i - 64);
				return;
			}
			if (i < 192)
			{
				typeMask2 |= ((ulong)1) << (i - 128);
				return;
			}
			if (i < 256)
			{
				typeMask3 |= ((ulong)1) << (i - 192);
				return;
			}
		}

		public bool HasInfType(BufferInfluenceType infType)
		{
			int i = (int)infType;
			if (i < 64)
			{
				return (typeMask0 & (((ulong)1) << i)) != 0L;
			}
			if (i < 128)
			{
				return (typeMask1 & (((ulong)1) << (i - 64))) != 0L;
			}
			if (i < 192)
			{
				return (typeMask2 & (((ulong)1) << (i - 128))) != 0L;
			}
			if (i < 256)
			{
				return (typeMask3 & (((ulong)1) << (i - 192))) != 0L;
			}
			return false;
		}
	}
}
