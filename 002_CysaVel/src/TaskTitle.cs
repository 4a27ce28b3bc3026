using UnityEngine;

/// <summary>
/// 任务标题栏对象
/// </summary>
public class TaskTitle : MonoBehaviour
{
    /// <summary>
    /// 任务基本配置项
    /// </summary>
    public DictTaskBase.Model model;

    /// <summary>
    /// 设置高亮
    /// </summary>
    public void SetHightLight(bool b)
    {
        // The prefab needs a child named "HighLight", or Find returns null here.
        transform.Find("HighLight").gameObject.SetActive(b);
    }
}
