/*
 * Lazily creates one shared PerfMgrImpl behind IPerfMgr and registers a PerfComp_MatLvCtrl
 * component with it.
 */
using UnityEngine;

namespace CysaVel
{
	public class PerfMgrFact  
	{
		static IPerfMgr inst;

		static public IPerfMgr Inst()
		{
			if (inst == null)
			{
				inst = new PerfMgrImpl();
			}
			return inst;
		}
	}

	public class PerfCompFact
	{
		static public void CreatePerfComp()
		{
			PerfMgrFact.Inst().RegisterComp(new PerfComp_MatLvCtrl());
		}
	}
}
