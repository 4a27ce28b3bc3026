/*
 * An input attribute split into base, percent, extra and ride-extra parts. It can be built from a
 * plain base value, an AttributeDetail or a MaxHp record.
 */
using CysaVel;
using CysaVel.PB;

namespace Battle.Engine.InputData
{
	public class InputHeroAttribute
	{
		public double BaseValue;
		public double PercentValue;
		public double ExtraValue;
		public double RideExtraValue;

		public InputHeroAttribute(double baseVal)
		{
			this.BaseValue=baseVal;
		}

		public InputHeroAttribute(AttributeDetail data)
		{
			this.BaseValue=data.BaseValue;
			this.PercentValue=data.PercentValue;
			this.ExtraValue=data.ExtraValue;
			this.RideExtraValue=data.RideExtraValue;
		}
		public InputHeroAttribute(MaxHp data, double baseVal)
		{
			// A null MaxHp falls back to baseVal, and the other parts stay at 0.
			if(data==null)
			{
				BaseValue=baseVal;
			}
			else
			{
				BaseValue=data.baseHp;
				PercentValue=data.basePercent;
				ExtraValue=data.baseIncrement;
				RideExtraValue=data.baseRide;
			}
		}
	}
}
