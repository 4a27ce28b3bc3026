/*
 * Base for passive trigger results. It stores the owning talent and the table parameters, and
 * subclasses set added when they change something so that Clear knows whether to revert it.
 */
using System.Collections.Generic;

namespace Battle.Engine
{
    public class PassitiveAction:BaseAction
    {
        #region property
        public HeroSkillTalet skillTalet
        {
            get;
            protected set;
        }
        public EngineHero owner
        {
            get
            {
                return skillTalet.owner;
            }
        }
        public bool added;
        #endregion
        #region InitData
        public Dictionary<string, string> addParams = new Dictionary<string, string>();
        public void InitData(List<string> paramsVals,List<string> addParamsVals, HeroSkillTalet talet)
        {
            Init(paramsVals);
            // Each extra entry is split on ':' into a key and a value; a repeated key keeps the
            // later value.
            foreach(var item in addParamsVals)
            {
                string[] strAdd = CommonUtil.GetSplitString(item, ':');
                addParams[strAdd[0]] = strAdd[1];
            }
            skillTalet = talet;
        }
        #endregion
        internal virtual void Clear()
        {

        }
    }
}
