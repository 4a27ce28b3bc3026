/*
 * Tracks live skill projectors by guid and ticks them while working is set. AddProject spawns a
 * projector through the manager and marks the set changed; DeleteProject removes one and returns
 * it to the pool. OrderUpdate loops over a cached list instead of the dictionary, rebuilds that
 * list while changed is set, and stops working once no projector remains.
 */
using System;
using System.Collections.Generic;
using CysaVel;

namespace Battle.Engine
{
	public class EngineProjectManager : ILogicModel
	{
		protected EngineManager manager;
		public bool working;
		public bool changed;
		protected Dictionary<long, EngineSkillProjector> projectObjs = new Dictionary<long, EngineSkillProjector>();
		protected List<EngineSkillProjector> cachePrjLists = new List<EngineSkillProjector>();

		public EngineProjectManager(EngineManager manager)
		{
			this.manager=manager;
		}

		public void Clear()
		{
			foreach(EngineSkillProjector p in projectObjs.Values)
			{
				EngineSkillProjector pp=p;
				manager.poolUtil.UnSpwan(ref pp);
			}
			projectObjs.Clear();
			cachePrjLists.Clear();
			working=false;
			changed=false;
		}

		public void OrderUpdate()
		{
			if(working==false)
			{
				return;
			}
			if(changed)
			{
				cachePrjLists.Clear();
				// A list copy is looped over, so a projector deleted during an update does not
				// change the collection being looped over.
				cachePrjLists.AddRange(projectObjs.Values);
			}
			if(cachePrjLists.Count>0)
			{
				for(int i=0; i<cachePrjLists.Count; ++i)
				{
					cachePrjLists[i].OrderedUpdate(manager.deltaTime);
				}
			}
			// Once the dictionary is empty, the cache is cleared and ticking stops until
			// AddProject sets working again.
			if(projectObjs.Count<=0)
			{
				cachePrjLists.Clear();
				working=false;
			}
		}

		public void Ready()
		{
		}

		public void Pause()
		{
			foreach(EngineSkillProjector p in projectObjs.Values)
			{
				p.Pause();
			}
		}

		public void Continue()
		{
			foreach(EngineSkillProjector p in projectObjs.Values)
			{
				p.Resume();
			}
		}

		public void OnDrawGizmos()
		{
			for(int i=0; i<cachePrjLists.Count; ++i)
			{
				cachePrjLists[i].OnDrawGizmos();
			}
		}

		// Below Export interface
		internal EngineSkillProjector AddProject(ProjectCurveType pjType)
		{
			EngineSkillProjector p=manager.SpawnProject(pjType) as EngineSkillProjector;
			// Dictionary.Add throws on a duplicate guid.
			projectObjs.Add(p.guid, p);
			working=true;
			changed=true;
			return p;
		}

		internal void DeleteProject(long guid)
		{
			// An unknown guid is logged and otherwise ignored.
			if(projectObjs.ContainsKey(guid)==false)
			{
				E_Debug.Error("错误的缓存删除："+guid);
				return;
			}
			changed=true;
			EngineSkillProjector p=projectObjs[guid];
			projectObjs.Remove(guid);
			manager.poolUtil.UnSpwan(ref p);
		}

		internal EngineSkillProjector GetProject(long guid)
		{
			if(projectObjs.ContainsKey(guid))
			{
				return projectObjs[guid];
			}
			return null;
		}
	}
}
