/*
 * Base AI function: InitData binds the hero, its manager and the dictAiFunction model for the
 * given id, while Ready, OrderUpdate and Clear are empty hooks for subclasses.
 */
using UnityEngine;
using CysaVel;

namespace Battle.Engine
{
	public class EngineAIFun
	{
		public EngineManager manager;
		public EngineHero hero;
		public DictAiFunction.Model modelData;
		public EngineAIFun () : base ()
		{
		}

		public virtual void InitData (EngineHero hero, int ai_fun_id)
		{
			this.hero = hero;
			manager = hero.manager;
			modelData = DictDataManager.Instance.dictAiFunction.GetModel (ai_fun_id);
		}

		public virtual void Ready ()
		{
			
		}

		public virtual void OrderUpdate ()
		{
			
		}

		public virtual void Clear ()
		{
		}
	}
}
