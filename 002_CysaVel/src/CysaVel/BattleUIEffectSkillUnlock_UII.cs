/*
 * Holds the two nodes where the unlock overlay places its skill icon and its effect.
 */
using UnityEngine;

namespace CysaVel
{
	public class BattleUIEffectSkillUnlock_UII : MonoBehaviour
	{
		public UIWidget m_iconNode = null;
		public UIWidget m_effectNode = null;
	}
}
