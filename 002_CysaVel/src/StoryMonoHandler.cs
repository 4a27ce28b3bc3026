/*
 * MonoBehaviour holding story references. Outside a running game it loads the sound dictionary.
 * While the game runs, it re-enables a disabled UI camera in each Update and LateUpdate and turns
 * OnSignal's text into a dialog id to play. It resets Time.timeScale to 1 when destroyed.
 */
using UnityEngine;
using CysaVel.UI;

public class StoryMonoHandler : MonoBehaviour
{
    [HideInInspector]
    public GameObject roleTree;
    public JaltaVan.USSequencer FirstSequencer;
    public JaltaVan.USSequencer LastSequencer;

    void Start()
    {
        if (!CysaVel.GameApp.IsRunning)
            DictDataManager.Instance.dictSoundRes.Load("Dict/");
    }

    void LateUpdate()
    {
        if (CysaVel.GameApp.IsRunning && UIManager.Instance.uiCamera != null && !UIManager.Instance.uiCamera.enabled)
            UIManager.Instance.uiCamera.enabled = true;
    }

    void Update()
    {
        if (CysaVel.GameApp.IsRunning && UIManager.Instance.uiCamera != null && !UIManager.Instance.uiCamera.enabled)
            UIManager.Instance.uiCamera.enabled = true;
    }

    /// <summary>
    /// The param must parse as an integer, e.g. "12" plays dialog 12; anything else logs a warning
    /// naming this object.
    /// </summary>
    void OnSignal(string param)
    {
        int id = 0;
        if(!int.TryParse(param, out id))
        {
            CysaVel.LogFact.Inst().LogWarning("error! story idx invalid in " + this.gameObject.name);
            return; 
        }
        if(CysaVel.GameApp.IsRunning)
            CysaVel.SimpleDialogMgr.Inst.PlayDialog(id);
    }

    void OnFateOut(string param)
    {
    }

    void OpenCam(Camera camComp)
    {
        if (null == camComp)
            return;
        if (!camComp.gameObject.activeSelf)
            camComp.gameObject.SetActive(true);
    }

    void OnDestroy()
    {
        Time.timeScale = 1;
    }
}
