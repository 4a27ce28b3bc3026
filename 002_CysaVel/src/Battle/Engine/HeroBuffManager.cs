/*
 * Keeps the list of buffs on one hero and mirrors each load and unload into the
 * EngineExportOnceData passed by reference. On load it records the buff object, and on unload only
 * its guid. Clear and GroupRuleUnloadBuff call UnLoadBuffer on each buff while walking a copy of
 * the list, so the list can change during those calls without breaking the loop.
 */
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;
namespace Battle.Engine
{
	public class HeroBuffManager :ILogicModel
	{
		protected EngineManager manager;
		public List<EngineBuff> buffers  =  new List<EngineBuff>();

		public HeroBuffManager(EngineHero owner)
		{
			this.manager = owner.manager;
		}

		public void LoadBuff(EngineBuff buff,ref EngineExportOnceData onceData)
		{
			buffers.Add(buff);
			onceData.loadBuff.Add(buff);
		}

		public void UnLoadBuff(EngineBuff buff,ref EngineExportOnceData onceData)
		{
			onceData.unloadBuff.Add(buff.guid);
			// List.Remove drops only the first matching entry, so a buff loaded twice needs two
			// unloads to leave the list.
			buffers.Remove(buff);
		}

        public bool IsHasBuff()
        {
            bool isHas = buffers.Count > 0 ? true:false;
            return isHas;
        }

        /// <summary>
        /// Counts the entries whose model id matches, so three stacked loads of the same buff id
        /// return 3; returns 0 when none match.
        /// </summary>
        public int GetCurBuffLayerNum(int buffId)
        {
            int layerNum = 0;
            for(int i = 0;i<buffers.Count;i++)
            {
                if(buffers[i].modelData.id == buffId)
                {
                    layerNum++;
                }
            }
            return layerNum;
        }

		
		public void Clear()
		{
			List<EngineBuff> list = new List<EngineBuff>();
			list.AddRange(buffers);
			foreach (var item in list)
			{
				item.UnLoadBuffer();
			}
			list.Clear();
		}

		public void Ready()
		{
		}

		public void OrderUpdate()
		{
		}


		/// <summary>
		/// Unloads the buffs that share the incoming buff's nonzero replaceType and have a strictly
		/// lower level. Equal levels stay, and so does the incoming buff if it is already listed. A
		/// replaceType of 0 opts out of grouping. Example: an incoming level 3 removes same-group
		/// levels 1 and 2 but keeps another level 3.
		/// </summary>
		public void GroupRuleUnloadBuff(EngineBuff buff,ref EngineExportOnceData onceData)
		{
			//去除比自己等级小的同组buff
			List<EngineBuff> list =  new List<EngineBuff>(buffers);
			if(buff.modelData.replaceType != 0)	
			{
				for(int i =0;i<list.Count;i++)
				{
					if(buff.modelData.replaceType == list[i].modelData.replaceType && buff.level>list[i].level)
					{
						list[i].UnLoadBuffer(ref onceData);
					}
				}
			}
		}
	}
}
