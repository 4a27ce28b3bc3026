/*
 * Checks the player's country against a mode in "isChooseCountry". Mode 0 passes unless the
 * country is Jin or Qi, and mode 1 passes only for Jin or Qi. Any other value passes whatever the
 * country.
 */
using CysaVel;

namespace CysaVel
{
	public class GuideExeCurCountryCondition : GuideExeCondition
	{
		public GuideExeCurCountryCondition ()
		{}
		public override bool CheckCondition ()
		{
			int key = int.Parse (vals ["isChooseCountry"]);
			switch (key) 
			{
			case 0:
				if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin || UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi
                    )
                {
					return false;
					}
				else {
					return true;
					}

			case 1:
				if (UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Jin || UserManager.Instance.CurPlayer.MyCountryInfo.CountryType == DictCountryEnum.Qi)
                {
					return true;
					}
				else {
					return false;
					}
				
				
			default:
				
				return true;


			}

		}
	}
}
