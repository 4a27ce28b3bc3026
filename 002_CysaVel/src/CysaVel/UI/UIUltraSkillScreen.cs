/*
 * Plays the on-screen part of an ultra skill. CreateEffect spawns a fire effect and a full-screen
 * effect from the object pool, reads skillId from m_options, looks up its word data and starts a
 * timer. When the timer fires, ShowWord places a word effect left or right of center. DoClose
 * cancels the timer and returns every spawned effect to the pool, and CreateEffect must run after
 * m_options is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//大招播放需要实现的效果，播放时支持与用户交互
//1.播动态背景，配以文字
//2.切镜头特写，加Ultra文字

namespace CysaVel.UI
{
	public class UIUltraSkillScreen : UIPage
	{
		//大招特效的挂点
		public UIWidget m_wordAnchor;
		public GameObject m_fireAnchor;

        private int m_skillId;
        private DictUltraSkillWord.Model m_model;

		//特效GameObject句柄
		private GameObject m_fireGo;
		private GameObject m_effectGo;
		private GameObject m_wordGo;

		//播放时间句柄 
		private int timerid;

		protected override void DoOpen()
		{
			base.DoOpen();
		}

		//创建大招特效
		public void CreateEffect()
		{

			//首先生成火焰特效 Effect/dazhaozi/pingmu01
			GameObject fireGo = GameObjectPoolManager.Instance.GetGameObjectDirect("Effect/dazhaozi/pingmu01", true);
			UITools.AddChildSafe(fireGo, m_fireAnchor);
			fireGo.transform.localPosition = new Vector3(0, 65, 0);
			m_fireGo = fireGo;
			//然后生成特写Effect/dazhaozi/beijingzi_01
			GameObject effectGo = GameObjectPoolManager.Instance.GetGameObjectDirect("Effect/dazhaozi/beijingzi_01", true);
			UITools.AddChildSafe(effectGo, gameObject);
			m_effectGo = effectGo;

            // Without a skillId option, the previous m_skillId is looked up, which is 0 at first.
            if (m_options.ContainsKey("skillId"))
            {
                m_skillId = int.Parse(m_options["skillId"]);
            }

            //播效果
            DictUltraSkillWord.Model ultraModel = DictDataManager.Instance.dictUltraSkillWord.GetModel(m_skillId);
            // With no word data, the two effects stay up but no timer starts, so ShowWord never
            // runs.
            if (ultraModel == null)
            {
                return;
            }
            m_model = ultraModel;

			// startTime is cast to int and then multiplied by 1000 for the delay, e.g. 2 waits
			// 2000 ms. The id is kept so DoClose can cancel a timer that is still pending.
			timerid = TimerFactory.GetInstance().CreateAndStart(
				(int)m_model.startTime * 1000, 
				new Void_String(ShowWord), 
				false, false, true);
		}

		//播放文字特效
		private void ShowWord(string a)
		{

			// A leftOrRight of 1 puts the word left of center; any other value puts it right.
			bool bLeft = (m_model.leftOrRight == 1);

			m_wordAnchor.SetAnchor(gameObject);
            if (bLeft)
            {
                // Both horizontal edges anchor to the page center with offsets 2 apart, e.g. -330
                // and -328 make a 2-unit-wide anchor 329 left of center. Top and bottom at ±1 make
                // it 2 units tall, so the effect is placed at a point rather than stretched.
                m_wordAnchor.leftAnchor.Set(0.5f, -330);
                m_wordAnchor.rightAnchor.Set(0.5f, -328);
            }
            else
            {
                m_wordAnchor.leftAnchor.Set(0.5f, 328);
                m_wordAnchor.rightAnchor.Set(0.5f, 330);
            }

            m_wordAnchor.topAnchor.Set(0.5f, 1f);
            m_wordAnchor.bottomAnchor.Set(0.5f, -1f);


			//播文字特效
            string effectName = string.Format("Effect/dazhaozi/{0}", m_model.effectName);
            GameObject tipGo = GameObjectPoolManager.Instance.GetGameObjectDirect(effectName, true);

			UITools.AddChildSafe(tipGo, m_wordAnchor.gameObject);
            // Uniform scale of 350 × 1.2 = 420.
            tipGo.transform.localScale = Vector3.one * 350f * 1.2f;
			m_wordGo = tipGo;
		}

		public override void DoClose()
		{
			//删除timer
			if (timerid != 0)
			{
				TimerFactory.GetInstance().Remove(timerid);
				timerid = 0;
			}

			//清理火焰特效
			if (m_fireGo != null)
			{
				GameObjectPoolManager.Instance.Unspawn(m_fireGo);
				m_fireGo = null;
			}
			
			//清理全屏特效
			if (m_effectGo != null)
			{
				GameObjectPoolManager.Instance.Unspawn(m_effectGo);
				m_effectGo = null;
			}

			//清理字样特效
			if (m_wordGo != null)
			{
				GameObjectPoolManager.Instance.Unspawn(m_wordGo);
				m_wordGo = null;
			}
	
			base.DoClose();
		}
	}





}
