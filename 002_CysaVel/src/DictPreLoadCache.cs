/*
 * Calls the cache-building methods of four DictDataManager tables, in a fixed order, each time it
 * is called.
 */
using UnityEngine;
public class DictPreLoadCache
{
	
	public static void PreLoadCache()
	{
		DictDataManager.Instance.dictHeroSkillReleaseEffectBone.InitCacheByReleaseId();
		DictDataManager.Instance.dictHeroAnimation.InitCache();
		DictDataManager.Instance.dictSkillSound.InitCacheBySkillId();
		DictDataManager.Instance.dictHeroSkillCameraSlow.InitCache();
	}
}
