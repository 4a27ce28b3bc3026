/*
 * PVP controller: Init loads behaviour ids from battle config model 2 as an '&'-separated list,
 * and Ready and Clear add and remove one PASSITION_PABODY influence.
 */
using System.Collections.Generic;

using UnityEngine;
using CysaVel;

namespace Battle.Engine
{
	internal class AIPVP : HeroInterface
	{
		public AIPVP () : base ()
		{
			
		}

		public override void Ready ()
		{
			base.Ready ();
			owner.heroAttribtueManager.AddInflunceTypeVal (BufferInfluenceType.PASSITION_PABODY, 1);
			// These values overwrite the 0 and -1 that base.Ready has just set.
			owner.collideDetectLayer = 1;
			owner.ignoreCollideDetectLayer = 4;
		}

		public override void Clear ()
		{
			owner.heroAttribtueManager.DescInflunceTypeVal (BufferInfluenceType.PASSITION_PABODY, 1);
			base.Clear ();
		}

		public override void Init (EngineHero owner)
		{
			base.Init (owner);
			DictBattleConfig.Model battle_model = DictDataManager.Instance.dictBattleConfig.GetModel (2);
			string[] CBCIdStrs = CommonUtil.GetSplitString (battle_model.nameValue, '&');
			List<int> cbc_ids = new List<int> ();
			foreach (string cbcIdStr in CBCIdStrs) {
				cbc_ids.Add (CysaVel.Convert.ToInt (cbcIdStr));
			}
			// This has to follow base.Init, which creates heroBehaviourManager.
			heroBehaviourManager.Init (cbc_ids);
		}
	}
}
