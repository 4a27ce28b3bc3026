/*
 * Flies an icon from a start point to a target on the home page, then cleans up. There are three
 * entry points: a module icon from the center (Init), a module icon from a given button (InitBtn)
 * and a skill icon (InitSkillLock). The two module paths run only while the home page is current.
 * They find the target by the module's moveName, or a default button path when it is empty. They
 * destroy the box early if the target is missing. Each path chains tweens and timed coroutines
 * that hide m_StarPos and finally destroy this GameObject.
 */
using UnityEngine;
using System.Collections;

namespace CysaVel.UI
{
    //飞行物
    public class UIMoveObjBox : MonoBehaviour
    {
        public GameObject m_StarPos;

        //没有用动画改变位置的飞行物
        public void Init(int moduleId)
        {
            m_StarPos.transform.localPosition = Vector3.zero;
            string btnPath = string.Empty;
            DictModule.Model m = DictDataManager.Instance.dictModule.Dict[moduleId];

            // Outside the home page, nothing is created or animated.
            if (UIPageManager.Instance.CurPage.Name == "Home/UIHomePage")
            {
                var icon = IconFact.CreateModuleIcon(moduleId);
                UITools.AddChildAutoDepth(icon.gameObject, m_StarPos.GetComponent<UIWidget>());
                var Page = UIPageManager.Instance.GetPage("Home/UIHomePage") as UIHomePage;
                // An empty moveName falls back to the default triangle button path.
                if (m.moveName != string.Empty)
                {
                    btnPath = m.moveName;
                }
                else
                {
                    btnPath = "Root/RightUpPart/RightUpPart(Clone)/TriangBtn";
                }

                var toPos = Page.gameObject.transform.Find(btnPath);

                // The event is sent before the target check, so it goes out even when the flight
                // is then dropped.
                SEvt_UI_HomePageToOrig orignEvent = new SEvt_UI_HomePageToOrig();
                SceneEventManager.SendEvent(orignEvent);

                if (toPos == null)
                {
                    LogFact.Inst().LogError(btnPath + "飞行物的位置填错了");
                    UnityEngine.Object.Destroy(this.gameObject);
                    return;
                }
                AddMoveAni(m_StarPos, toPos.gameObject);
            }
        }

        private void AddMoveAni(GameObject from, GameObject to)
        {
            // Timeline: the move runs from 0.4 s to 1.0 s, and the shrink from 1 to 0 runs from
            // 0.5 s to 1.1 s.
            TweenPosition posAnn = UITools.AddTweenAni(from, UITools.TweenerType.POS) as TweenPosition;
            posAnn.from = from.gameObject.transform.localPosition;
            // The target's world position is converted into this box's local space for use as the
            // end point.
            posAnn.to = gameObject.transform.InverseTransformPoint(to.transform.position);
            posAnn.delay = 0.4f;
            posAnn.duration = 0.6f;
            posAnn.PlayForward();
            TweenScale scaleAnn = UITools.AddTweenAni(from, UITools.TweenerType.SCALE) as TweenScale;
            scaleAnn.from = Vector3.one;
            scaleAnn.to = Vector3.zero;
            scaleAnn.duration = 0.6f;
            scaleAnn.delay = 0.5f;
            scaleAnn.PlayForward();
            StartCoroutine(Destroy());
        }
        //一定时间后删除
        private IEnumerator Destroy()
        {
            // Hides the icon at 0.8 s and destroys the box 0.9 s later, 1.7 s after the start.
            yield return new WaitForSeconds(0.8f);
            m_StarPos.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.9f);
            UnityEngine.Object.Destroy(this.gameObject);

        }

        #region 技能特殊

        public void InitSkillLock(int skillId, string toPosName)
        {
            m_StarPos.transform.localPosition = Vector3.zero;
            string btnPath = string.Empty;
            // The skill icon carries a flashing effect. It flashes in place for 1 s, then flies to
            // the skill button found under SkillBtnsAnchor/Handler(Clone) by toPosName.
            var icon = IconFact.CreateSkillIcon(skillId, null, false, false);
            UITools.AddChildAutoDepth(icon.gameObject, m_StarPos.GetComponent<UIWidget>());
            var flyingEf = UITools.CreatObj("Effect/UI/mf_xinjinengkaiqi_dongtai_shanshuo");
            UITools.AddChild(flyingEf, icon.gameObject);
            flyingEf.transform.localPosition = Vector3.zero;
            flyingEf.gameObject.SetActive(true);
            var Page = UIPageManager.Instance.GetPage("Home/UIHomePage") as UIHomePage;
            btnPath = "Root/SkillBtnsAnchor/Handler(Clone)/" + toPosName;
            var toPos = Page.gameObject.transform.Find(btnPath);
            StartCoroutine(DelayToMove(1.0f, toPos, flyingEf));
        }

        private IEnumerator DelayToMove(float time, Transform toGm, GameObject obj)
        {
            yield return new WaitForSeconds(time);
            // The flashing effect is removed just before the flight starts.
            UnityEngine.Object.Destroy(obj);
            AddMoveAni2(m_StarPos, toGm.gameObject);
        }

        /// <summary>
        /// 连接技能解锁
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        private void AddMoveAni2(GameObject from, GameObject to)
        {
            // Unlike the module flight, this one has no delay and no shrink, so the icon reaches
            // the button at full size after 0.6 s.
            TweenPosition posAnn = UITools.AddTweenAni(from, UITools.TweenerType.POS) as TweenPosition;
            posAnn.from = from.gameObject.transform.localPosition;
            posAnn.to = gameObject.transform.InverseTransformPoint(to.transform.position);
            posAnn.duration = 0.6f;
            posAnn.PlayForward();
            // The highlight on the target starts 0.4 s into the 0.6 s flight.
            StartCoroutine(PlayNewSkillAni(0.4f, to));
        }

        private IEnumerator PlayNewSkillAni(float time, GameObject to)
        {
            yield return new WaitForSeconds(time);
            var newSkillObj = UITools.CreatObj("Effect/UI/tubiaoguangxiaotishi_fy");
            UITools.AddChild(newSkillObj, to.gameObject);
            newSkillObj.transform.localPosition = Vector3.zero;
            newSkillObj.gameObject.SetActive(true);
            // Hides the icon 0.2 s later, when the 0.6 s flight ends.
            StartCoroutine(DestroyStarPos());
            // The highlight stays for 3 s. Then the highlight and the box are destroyed, about 4.4
            // s after InitSkillLock.
            yield return new WaitForSeconds(3.0f);
            UnityEngine.Object.Destroy(newSkillObj);
            UnityEngine.Object.Destroy(this.gameObject);
        }

        private IEnumerator DestroyStarPos()
        {
            yield return new WaitForSeconds(0.2f);
            m_StarPos.gameObject.SetActive(false);
        }



        #endregion

        #region 按钮分开

        public void InitBtn(GameObject fromPos, int moduleId)
        {
            // Moves m_StarPos's parent to the given button's local position and centers m_StarPos
            // on it, so the flight starts from that button.
            m_StarPos.transform.parent.transform.localPosition = fromPos.transform.localPosition;
            m_StarPos.transform.localPosition = Vector3.zero;
            string btnPath = string.Empty;
            DictModule.Model m = DictDataManager.Instance.dictModule.Dict[moduleId];

            if (UIPageManager.Instance.CurPage.Name == "Home/UIHomePage")
            {
                var icon = IconFact.CreateModuleIcon(moduleId);
                UITools.AddChildAutoDepth(icon.gameObject, m_StarPos.GetComponent<UIWidget>());

                var Page = UIPageManager.Instance.GetPage("Home/UIHomePage") as UIHomePage;
                if (m.moveName != string.Empty)
                {
                    btnPath = m.moveName;
                }

                else
                {
                    btnPath = "Root/RightUpPart/RightUpPart(Clone)/TriangBtn";
                }

                var toPos = Page.gameObject.transform.Find(btnPath);

                SEvt_UI_HomePageToOrig orignEvent = new SEvt_UI_HomePageToOrig();
                SceneEventManager.SendEvent(orignEvent);

                if (toPos == null)
                {
                    // Same missing-target handling as Init, but logged as a warning.
                    LogFact.Inst().LogWarning(btnPath + "飞行物的位置填错了");
                    UnityEngine.Object.Destroy(this.gameObject);
                    return;
                }
                BtnMoveAni(m_StarPos, toPos.gameObject);
            }
        }

        private void BtnMoveAni(GameObject from, GameObject to)
        {
            // Timeline: the move runs from 0 to 0.6 s with no delay, and the shrink runs from 0.5
            // s to 0.7 s.
            TweenPosition posAnn = UITools.AddTweenAni(from, UITools.TweenerType.POS) as TweenPosition;
            posAnn.from = from.gameObject.transform.localPosition;
            posAnn.to = gameObject.transform.InverseTransformPoint(to.transform.position);
            posAnn.duration = 0.6f;
            posAnn.PlayForward();
            TweenScale scaleAnn = UITools.AddTweenAni(from, UITools.TweenerType.SCALE) as TweenScale;
            scaleAnn.from = Vector3.one;
            scaleAnn.to = Vector3.zero;
            scaleAnn.duration = 0.2f;
            scaleAnn.delay = 0.5f;
            scaleAnn.PlayForward();
            StartCoroutine(BtnDestroy(from));
        }
        //一定时间后删除
        private IEnumerator BtnDestroy(GameObject from)
        {
            // Hides the icon at 0.8 s and destroys the box at 1.7 s.
            yield return new WaitForSeconds(0.8f);
            m_StarPos.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.9f);
            UnityEngine.Object.Destroy(this.gameObject);

        }
        #endregion
    }
}
