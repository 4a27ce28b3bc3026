using System.Collections.Generic;

namespace Battle.Engine
{
	/// <summary>
	/// Statistics per hero id; an id seen for the first time gets a new, empty entry.
	/// </summary>
	public class DicHeroStatist
	{
		public Dictionary<int, KLA_Model> heros = new Dictionary<int, KLA_Model>();

		public KLA_Model GetIndex(int heroId)
		{
			KLA_Model model;
			if (!heros.TryGetValue(heroId, out model))
			{
				model = new KLA_Model(KLA_Model.KLA_Type.NoneKLA);
				model.heroId = heroId;
				heros[heroId] = model;
			}
			return model;
		}

		public KLA_Model GetIndex(KLA_Model model)
		{
			return GetIndex(model.heroId);
		}
	}
}
