/*
 * Pools battle overlay instances per type in a lazily created singleton. GetBattleUI hands out the
 * first instance of the type that is not showing, or creates and adds a new one, then loads it if
 * needed and resets it. StopAll and StopBattleUIByType call Stop on pooled instances. Release
 * unloads every instance and drops the singleton, so the next access rebuilds the pool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class BattleUIMgr
    {
		private static BattleUIMgr s_instance;

		// 要用这个字典集来管理不同类型（业务）的ui缓存
		private Dictionary<BattleUIType,List<BattleUIBase>> m_dict = new Dictionary<BattleUIType, List<BattleUIBase>>();

		public static BattleUIMgr Instance
		{
			get { 
					if (s_instance == null)
					{
						s_instance = new BattleUIMgr();
						// Init registers the known types; GetBattleUI returns null for any type
						// not added there.
						s_instance.Init(); 
					}
					return s_instance; 
				}
		}

        public static void Release()
        {
            if (s_instance != null)
                s_instance.Uninit();
            s_instance = null;
        }

		public void Init()
		{
			// 每个业务的一个UI是保存在一个list里面的，提高统一业务UI的复用，减少每次create销毁的开销
			m_dict.Add(BattleUIType.ActionButton, new List< BattleUIBase >());
			m_dict.Add(BattleUIType.GeneralProgress, new List< BattleUIBase>());
			m_dict.Add(BattleUIType.EffectTaskComp, new List< BattleUIBase>());
			m_dict.Add(BattleUIType.Annouce, new List< BattleUIBase>());
			m_dict.Add(BattleUIType.EffectSkillUnlock, new List< BattleUIBase>());
		}

		public void Uninit()
		{
			// 对字典集里所有已有的ui卸载，并清除缓存
			foreach (List< BattleUIBase > list in m_dict.Values)
			{
				foreach (BattleUIBase obj in list)
				{
					obj.Unload();
				}
			}

			// After Clear the dictionary holds no types, so this object returns null for every
			// type until a fresh instance is built through Instance.
			m_dict.Clear();
		}

		//停止所有业务的所有ui
		public void StopAll()
		{
			// 将所有缓存的UI全部Hide掉
			foreach (List< BattleUIBase > list in m_dict.Values)
			{
				foreach (BattleUIBase obj in list)
				{
					obj.Stop();
				}
			}
		}

		public void StopBattleUIByType(BattleUIType type)
		{
			if(m_dict.ContainsKey(type))
			{
				List<BattleUIBase> list = m_dict[type];
				foreach (BattleUIBase obj in list)
				{
					obj.Stop();
				}
			}
		}

		public BattleUIBase GetBattleUI(BattleUIType type)
		{
			// 通过type把相应的ui从缓存池里取出来，如果缓存池没有，创建新的并入池
			if (m_dict.ContainsKey(type))
			{
				List< BattleUIBase > list = m_dict[type];
				BattleUIBase ret = null;
				foreach (BattleUIBase uiBase in list)
				{
					// An instance is free only while hidden, so a visible overlay is never handed
					// out twice.
					if (!uiBase.m_isShow)
					{
						ret = uiBase;
						break;
					}
				}
				if (ret == null)
				{
					ret = CreateUIBase(type);
                    list.Add(ret);
				}
				if (!ret.m_loaded)
					ret.Load();
				// Reset runs after Load, so overriding Reset methods can reach the loaded view.
				// Reset also clears the callback, so callers set callbacks and parameters after
				// this call and before Show.
				ret.Reset();
				return ret;
			}
			return null;
		}

		private BattleUIBase CreateUIBase(BattleUIType type)
		{
			switch (type)
            {
            case BattleUIType.ActionButton:
                return new BattleUIActionBtn();
			case BattleUIType.GeneralProgress:
                	return new BattleUIGeneralProgress();
            case BattleUIType.EffectTaskComp:
                	return new BattleUIEffectTaskComp();
            case BattleUIType.Annouce:
                	return new BattleUIAnnouce();
            case BattleUIType.EffectSkillUnlock:
                	return new BattleUIEffectSkillUnlock();
			default:
				return null;
			}
		}
    }
}
