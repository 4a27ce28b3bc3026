/*
 * Scene event tagged SceneEvent_GrowTogic_TalismanChange that carries a herdID, two old-skin
 * fields (one int, one string), a TalismanData record and a float scale.
 */
using CysaVel.PB;
using System;

namespace CysaVel
{
    /**
     * 法宝改变
     * */
    public class SceneEvent_GrowToLogin_TalismanChange : SceneEvent
    {
        public int herdID;
        public int oldSkinId;
        public string oldScoreSkinId;
        public TalismanData  talismanData;
        public float scale;
        public SceneEvent_GrowToLogin_TalismanChange()
            : base(Type.SceneEvent_GrowTogic_TalismanChange)
        { }
    }
}
