/*
 * Holds the HeroShowCell that subclasses adjust, and declares empty virtual hooks for red points,
 * init, owned and unowned heroes, and clicks.
 */
using UnityEngine;

namespace CysaVel.UI
{
	public class HeroShowBaseCell
	{
		public HeroShowCell herocellModel;
		public HeroShowBaseCell()
		{

		}

		public virtual void InitRedPointBase()
		{

		}

		public virtual void InitBase()
		{

		}
		public virtual void MineHeroBase()
		{

		}
		public virtual void NoMineHeroBase()
		{

		}
		public virtual void OnClickHeroBase()
		{

		}
	}
}
