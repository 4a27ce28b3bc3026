namespace CysaVel
{
    /// <summary>
    /// Scene setting levels as SceneSettingMgr.GetCurQuality gives them: 0 low, 1 middle, 2 high.
    /// </summary>
    public static class SceneSettingEnum
    {
        public enum QulityType
        {
            Lowest = 0,
            Good = 1,
            Best = 2,
        }
    }
}
