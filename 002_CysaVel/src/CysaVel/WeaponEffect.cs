/*
 * Unity component that holds one weapon effect GameObject given to Init and destroys it on
 * DestroyWeaponEffect, clearing the reference.
 */
using UnityEngine;
namespace CysaVel
{
	public class WeaponEffect : MonoBehaviour {
		private GameObject m_weaponEffectObj;
		public WeaponEffect()
		{

		}
		public void Init(GameObject weaponEffect)
		{
			m_weaponEffectObj = weaponEffect;
		}

		public void DestroyWeaponEffect()
		{
			if(m_weaponEffectObj !=null)
			{
				Destroy(m_weaponEffectObj);
			}
			m_weaponEffectObj = null;
		}

	}
}
