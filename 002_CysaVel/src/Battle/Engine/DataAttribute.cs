using System.Collections.Generic;
using Battle.Engine.InputData;

namespace Battle.Engine
{
	/// <summary>
	/// One hero stat in battle. The base parts come from the input data (hero value, its percent,
	/// extra and ride parts, summed as base * (1 + percent) + extra + ride); buffs add rates and
	/// increments on top, to the hero part or, for ride skills, to the ride part, either for all
	/// careers (Normal) or only against one career, which GetvalforCaree adds in. A current
	/// ratio (riding speed) scales the whole.
	/// </summary>
	public class DataAttribute : BattleObject
	{
		public double baseHeroValue;
		public double baseHeroPercent;
		public double baseExtraValue;
		public double baseRideValue;
		private double currentRadio;
		// Per career: hero rate, hero increment, ride rate, ride increment.
		private Dictionary<int, double[]> modifiers = new Dictionary<int, double[]>();

		public DataAttribute Init(double baseVal)
		{
			Clear();
			ResetBaseVal(baseVal);
			return this;
		}

		public DataAttribute Init(InputHeroAttribute data)
		{
			Clear();
			ResetBaseVal(data);
			return this;
		}

		/// <summary>
		/// Replaces the base parts; the buffs on top stay.
		/// </summary>
		public void ResetBaseVal(double heroValue, double heroPercent, double rideValue, double extraValue)
		{
			baseHeroValue = heroValue;
			baseHeroPercent = heroPercent;
			baseRideValue = rideValue;
			baseExtraValue = extraValue;
		}

		public void ResetBaseVal(double baseVal)
		{
			ResetBaseVal(baseVal, 0, 0, 0);
		}

		public void ResetBaseVal(InputHeroAttribute data)
		{
			if (data == null)
				ResetBaseVal(0);
			else
				ResetBaseVal(data.BaseValue, data.PercentValue, data.RideExtraValue, data.ExtraValue);
		}

		public double value
		{
			get { return GetvalforCaree((int)CareeEnum.Normal); }
		}

		/// <summary>
		/// The value against a target of the given career: the buffs for all careers plus those
		/// for that career.
		/// </summary>
		public double GetvalforCaree(int careerId)
		{
			double[] m = new double[4];
			Sum(m, (int)CareeEnum.Normal);
			if (careerId != (int)CareeEnum.Normal)
				Sum(m, careerId);
			double hero = baseHeroValue * (1 + baseHeroPercent + m[0]) + baseExtraValue + m[1];
			double ride = baseRideValue * (1 + m[2]) + m[3];
			return (hero + ride) * (1 + currentRadio);
		}

		public void AddHeroRate(double val, CareeEnum career, bool add2Hero)
		{
			Get((int)career)[add2Hero ? 0 : 2] += val;
		}

		public void AddHeroIncrement(double val, CareeEnum career, bool add2Hero)
		{
			Get((int)career)[add2Hero ? 1 : 3] += val;
		}

		public void AddCurrentRadio(double radio)
		{
			currentRadio += radio;
		}

		public void ResumeCurrentRadio()
		{
			currentRadio = 0;
		}

		public override void ClearBattleObj()
		{
			base.ClearBattleObj();
			Clear();
		}

		void Clear()
		{
			ResetBaseVal(0);
			currentRadio = 0;
			modifiers.Clear();
		}

		double[] Get(int career)
		{
			double[] m;
			if (!modifiers.TryGetValue(career, out m))
			{
				m = new double[4];
				modifiers[career] = m;
			}
			return m;
		}

		void Sum(double[] into, int career)
		{
			double[] m;
			if (modifiers.TryGetValue(career, out m))
				for (int i = 0; i < 4; i++)
					into[i] += m[i];
		}
	}
}
