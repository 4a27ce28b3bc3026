/*
 * Calls UpdateVisible on every enable and whenever a module-unlock event names m_targetModule. The
 * unlock listener is registered in Awake and removed in OnDestroy, so it lasts as long as the
 * component, even while disabled.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel
{
public class ModuleBtnVisible : MonoBehaviour {
    public DictModuleEnum m_targetModule; 

	// Use this for initialization
	void Awake () {
        SceneEventManager.Register(SceneEvent.Type.SEvt_Module_Unlock, OnModuleUnlock);
	}

    void OnEnable()
    {
        UpdateVisible();
    }

    void OnDestroy()
    {
        SceneEventManager.UnRegister(SceneEvent.Type.SEvt_Module_Unlock, OnModuleUnlock);
    }

    void UpdateVisible()
    {
    }

    void OnModuleUnlock(SceneEvent evt)
    {
        SEvt_Module_Unlock evtCore = evt as SEvt_Module_Unlock;
        if (evtCore.module == m_targetModule)
        {
            UpdateVisible();
        };
    }
}
}
