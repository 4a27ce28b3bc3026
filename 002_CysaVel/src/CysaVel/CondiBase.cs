/*
 * Base for dungeon win conditions. Each subclass is built with its kind and a parameter object and
 * receives a raw config string through SetParam. It is then started and ended around a battle and
 * polled through GetCondiOut for a satisfied flag and a coloured description. Progress changes are
 * announced by sending SEvt_LS_WinCodiStatChanged carrying Idx, so listeners can reread the
 * condition at that index.
 */
using UnityEngine;
using Battle;
using Battle.Engine;

namespace CysaVel
{
    public abstract class CondiBase
    {
        public const DictCopyTargetEnum TYPE = default(DictCopyTargetEnum);
        /// <summary>
        /// One result object per condition. Every GetCondiOut call returns it and subclasses
        /// overwrite it, so a caller holding it sees later values.
        /// </summary>
        private readonly CondiOut condiOut = new CondiOut();

        private DictCopyTargetEnum m_statType;
        private CondiParamBase m_param;

        private DictCopy.Model m_curCopyData;
        private int m_idx;
        
        public CondiBase(DictCopyTargetEnum type, CondiParamBase param)
        {
            m_statType = type;
            m_param = param;
        }
        public DictCopyTargetEnum statType
        {
            get { return m_statType; }
        }
        public CondiParamBase param
        {
            get { return m_param; }
        }

        /// <summary>
        /// The string is stored before Clear so that the parameter's Clear can parse it.
        /// </summary>
        public virtual void SetParam(string confiParam)
        {
            m_param.ConfigParam = confiParam;
            m_param.Clear();
        }

        public DictCopy.Model curCopyData
        {
            get
            {
                return this.m_curCopyData;
            }
            set
            {
                this.m_curCopyData = value;
            }
        }

        public int Idx
        {
            get { return m_idx; }
            set { m_idx = value; }
        }

        public virtual CondiOut GetCondiOut()
        {
            return condiOut;
        }

        public virtual void Start()
        {
            
        }

        public virtual void End()
        {
            
        }

        public void NotifyChange()
        {
            SEvt_LS_WinCodiStatChanged evt = new SEvt_LS_WinCodiStatChanged();
            evt.idx = Idx;
            SceneEventManager.SendEvent(evt);
        }

        public string GetTxtColor(bool satisfy)
        {
            // Returns a colour tag prefix for the description: one tag for met and another for
            // unmet.
            return satisfy ? "[11fffc]" : "[ffffff]";
        }

        public string GetDescFormat()
        {
            return GetDescFormat(m_statType);
        }

        public virtual string GetDesc()
        {
            return GetDescFormat();
        }

        public virtual string GetOverDesc()
        {
            return GetDesc();
        }

        /// <summary>
        /// Looks up the description template by the enum's int value, and an absent entry yields an
        /// empty string.
        /// </summary>
        public static string GetDescFormat(DictCopyTargetEnum type)
        {
            DictCopyTarget.Model mdl = DictDataManager.Instance.dictCopyTarget.GetModel((int)type);
            if (mdl != null)
            {
                return mdl.desc;
            }
            return string.Empty;
        }

    }
}
