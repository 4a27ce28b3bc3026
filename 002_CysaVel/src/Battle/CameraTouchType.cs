namespace Battle
{
	/// <summary>
/// 摄像机操作类型
/// </summary>
public enum CameraTouchType
{
    /// <summary>
    ///在ui上触发 ，无任何操作
    /// </summary>
    NONE,
    /// <summary>
    /// 编辑旋转
    /// </summary>
    EDITOR,
    /// <summary>
    /// 旋转或拉伸
    /// </summary>
    ROTATION,
    /// <summary>
    /// 移动且旋转或拉伸
    /// </summary>
    MOVE_ROTATION,
	/// <summary>
	/// 拉伸
	/// </summary>
	STRETCH,
}
}
