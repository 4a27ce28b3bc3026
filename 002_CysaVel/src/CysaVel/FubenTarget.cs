/*
 * Holds one win condition of a copy: its condition type and parameter, whether it was met, and the
 * battle-over text. Desc asks WinCondiMgr for the condition and returns the finished or the
 * unfinished description.
 */
using System;

namespace CysaVel
{
    public class FubenTarget
    {
        private bool m_isFinished;
        private DictCopyTargetEnum m_type;
        private string m_param;
        private string m_BattleOverDecs = string.Empty;

        public FubenTarget()
        {
            m_isFinished = false;
        }

        /// <summary>
        /// Makes a shallow copy. All fields are bools, enums or strings, so the copy can be marked
        /// finished without changing the original.
        /// </summary>
        public FubenTarget Clone()
        {
            return (FubenTarget)this.MemberwiseClone();
        }

        public bool IsFinished
        {
            get{ return m_isFinished;}
        }

        public string Desc
        {
            get 
            {
                CondiBase condition = WinCondiMgr.Inst().GetCondi(m_type, m_param, true);
                if (m_isFinished)
                {
                    return condition.GetOverDesc();        
                }
                return condition.GetDesc();
            }
        }

        public String BattleOverDecs
        {
            get { return m_BattleOverDecs; }
        }

        public void SetDesc(DictCopyTargetEnum type, string param)
        {
            m_type = type;
            m_param = param;
        }

        public void SetFinished(bool isFinished, string d = "")
        {
            m_isFinished = isFinished;
            // Stores d between the markup tags shown, so an empty d still yields those tags.
            m_BattleOverDecs = "[ffffff]" + d + "[-]";
        }
    }
}
