/*
 * Shows the strip of combo steps for the local hero's current linked skill and unmasks each step
 * as it is cast. InitBase registers UseStar for skill-start events. A new combo fills the pooled
 * cells in m_linkskills in sorted order, fades the strip in, and starts a timer of the skill's end
 * insert time, after which ResetShowData fades it out and forgets the combo. Casting another step
 * of the shown combo unmasks that cell and restarts the timer, and casting the last step closes
 * the strip at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 显示连击表
    /// </summary>
    public class UILinkSkillsShow : MonoBehaviour 
    {
        public  UITable m_Grid;
        public GameObject m_showGm;
        public GameObject m_Cell; 
        
        //第几个技能
        private int m_SKllid ;
        /// <summary>
        /// Sorted link entries, keyed by sequence position with the skill id as value.
        /// </summary>
        public Dictionary<int,int> m_Links;
        public List<UILinkSkillsCell> m_linkskills = new List<UILinkSkillsCell>();
        
        /// <summary>
        /// Maps each linked skill id to its cell; it is rebuilt for every new combo.
        /// </summary>
        private Dictionary<int,UILinkSkillsCell> m_linksCell;
        
	
		/// <summary>
		/// -1 means no timer is held.
		/// </summary>
		int m_TimerId = -1;
		/// <summary>
		/// The "no" argument hides the strip instantly instead of fading it.
		/// </summary>
		public void InitBase ()
        {
            ResetShowData("no");
			CleanTimer();
            SceneEventManager.Register(SceneEvent.Type.Battle_LogicToScene_StartSkill, UseStar);
        }

        //新创建一筒
        void UseStar(SceneEvent evt)
        {
			SceneEvent_Battle_LogicToScene_StartSkill skillVT = evt as SceneEvent_Battle_LogicToScene_StartSkill;
			if(skillVT.heroGUID !=SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.guid)
			{
				return ;
			}

			// Attack-kind skills are skipped, and so are skills with at most one link.
			if(Skill.GetSkillKind(skillVT.skillId) != SkillKindEnum.Attack 
				&& Skill.GetLinkSkillDic(skillVT.skillId) != null
				&&Skill.GetLinkSkillDic(skillVT.skillId).Count > 1)
			{
                Init(skillVT.skillId);
			}
        }
        
        /// <summary>
        /// Starts a new strip when none is shown or the id is not in the current links. Only the
        /// case with no strip shown fades in. An id already in the links just marks its step used.
        /// </summary>
        private void Init(int Skillid)
        {
            if(m_SKllid == 0)
            {
			    m_SKllid = Skillid;
                m_Links = Skill.GetSortLinkSkillDic(m_SKllid);
			    CreatSkillId();
			    AddAni();
				AddTimer();
            }
            else
            {
                if(m_Links != null &&  m_Links.ContainsValue(Skillid))
                {
                    ReFresh(Skillid);
                }
                else
                {
	                m_SKllid = Skillid;
                    m_Links = Skill.GetSortLinkSkillDic(m_SKllid);
	                CreatSkillId();
                    AddTimer();
                }
            }
			
        }

		private void AddTimer()
		{
			CleanTimer();

			// The end insert time is converted from seconds to milliseconds plus one, so 0.8 s
			// gives 801 ms.
			double endIns = Skill.GetModel(m_SKllid).endInstertTime*1000+1;
			m_TimerId = TimerFactory.GetInstance().CreateAndStart((int)endIns,ResetShowData);
		
		}
        
        private void AddAni()
        {
	        m_showGm.GetComponent<UISprite>().alpha = 0;
			TweenAlpha tp = UITools.AddTweenAni(m_showGm, UITools.TweenerType.ALPHA) as TweenAlpha;
			tp.from = m_showGm.GetComponent<UISprite>().alpha;
			tp.to = 1;
			tp.duration = 0.4f;
			tp.PlayForward ();
        }
        
        /// <summary>
        /// Needs at least as many pooled cells as links. Cells whose key is at or below the current
        /// sequence are shown as used: with Seq 2, keys 1 and 2 are unmasked and key 3 stays
        /// masked. Spare cells are hidden, and the grid gets one column per link.
        /// </summary>
        private void CreatSkillId()
        {
            int j = 0;
            m_linksCell = new Dictionary<int, UILinkSkillsCell>();
            int Seq = Skill.GetLinkSkillSeq(m_SKllid);
            
            foreach (int key in m_Links.Keys)
            {
	            m_linkskills[j].gameObject.SetActive(true);
                m_linkskills[j].Init(m_Links[key],(j == m_Links.Count -1));
	            m_linkskills[j].ReFresh((Seq >= key));
                m_linksCell.Add(m_Links[key],m_linkskills[j]);
                j++;
            }

            for (int i = j; i < m_linkskills.Count; i++)
            {
	            m_linkskills[i].gameObject.SetActive(false);
            }
	        
            m_Grid.columns = j;
            m_Grid.enabled = true;
            m_Grid.Reposition();
            
        }
        
        private void ReFresh(int skillid)
        {
			m_SKllid = skillid;
            if(m_linksCell.ContainsKey(skillid))
            {
                m_linksCell[skillid].ReFresh(true);
                // The last step closes the strip immediately instead of waiting for the timer.
                if(Skill.IsLastLinkSkill(skillid))
                {
                    CloseAni();
                    ResetShowData(string.Empty);
				}
				else
				{
					AddTimer();
				}
            }
			
        }
        
        public void CloseAni()
        {
            TweenAlpha a = UITools.AddTweenAni(m_showGm, UITools.TweenerType.ALPHA) as TweenAlpha;
            a.from = m_showGm.GetComponent<UISprite>().alpha;
            a.to = 0;
            a.duration = 0.4f;
			a.delay = 0.1f;
            a.PlayForward();
        }

        /// <summary>
        /// Any argument other than "no" fades the strip out. The state is then cleared, so the next
        /// qualifying skill start builds a new strip.
        /// </summary>
        private void ResetShowData(string s = "")
        {
	        if (s != "no")
	        {
		        CloseAni();	
	        }
	        else
	        {
		        if (m_showGm != null)
		        {
			        UISprite u = m_showGm.GetComponent<UISprite>();
			        if (u != null)
			        {
				        u.alpha = 0;
			        }
		        }
	        }
			m_SKllid = 0;
	        m_Links = null;
	        m_linksCell = null;
        }

		private void CleanTimer()
		{
			if(m_TimerId != -1)
			{
				TimerFactory.GetInstance().Remove(m_TimerId);
				m_TimerId = -1;
			}
		}
        
        /// <summary>
        /// Unregisters UseStar so it does not run on the destroyed component.
        /// </summary>
        void OnDestroy()
        {
			ResetShowData("no");
			CleanTimer();

			SceneEventManager.UnRegister(SceneEvent.Type.Battle_LogicToScene_StartSkill, UseStar);
        }

    }

}
