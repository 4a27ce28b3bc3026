/*
 * Shows the live world boss damage ranking in a side panel that can slide out of view. OnOpen
 * localizes the fixed headers and registers UpdateAll as WorldBossManager's rank push callback.
 * Each push then rebuilds the grid from HurtRankList and refreshes the player's own total damage.
 * OnClose unregisters the callback. The triangle button slides the panel and button together. When
 * the button's slide finishes, the button rotates, and the hidden flag flips only after the
 * rotation completes.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel
{
    namespace UI
    {
        public class UIWBLeftRank : MonoBehaviour
        {
            public List<UILabel> m_fixedLabels;
            public UILabel m_myDamage;
            public UIGrid m_grid;
            public GameObject m_rankItemPref;
            public GameObject m_triangBtn;
            public GameObject m_main;

            /// <summary>
            /// Set by BossDmgRankCtrl.Open before OnOpen runs.
            /// </summary>
            public BossDmgRankCtrl m_ctrl;
            /// <summary>
            /// True while the panel is slid out. It flips only when the rotation tween finishes, so
            /// a click during an animation still uses the old state.
            /// </summary>
            public bool m_isHiden;
            private bool m_isTaskState = false;
            private TweenPosition tPos = null;
            private TweenRotation tRot = null;
            private TweenPosition tPosBtn = null;

            public void OnOpen()
            {
                string[] labelText = {"rank", "playerName", "totalDamage", "myTotalDamage"};
                // labelText has four keys, so m_fixedLabels must hold no more than four labels,
                // matched in that order.
                for (int i = 0; i < m_fixedLabels.Count; i++)
                {
                    m_fixedLabels[i].text = LanguageManager.Instance.GetText("worldboss", labelText[i]);
                }
                // From here on, every rank push from the manager rebuilds this panel until OnClose
                // clears the callback.
                WorldBossManager.Instance.RankPushCallback = UpdateAll;
            }

            private void UpdateAll()
            {
                for (int i = 0; i < m_grid.transform.childCount; i++)
                {
                    // Destroy only takes effect at the end of the frame.
                    Object.Destroy(m_grid.transform.GetChild(i).gameObject);
                }
                // The destroyed rows are detached right away, so the grid does not count or lay
                // them out next to the new ones.
                m_grid.transform.DetachChildren();

                List<WorldBossPlayerSimpleInfo> list = WorldBossManager.Instance.HurtRankList;
                for (int i = 0; i < list.Count; i++)
                {
                    // One new row is made from the prefab for each ranked player, in the manager's
                    // list order.
                    GameObject go = Object.Instantiate(m_rankItemPref);
                    m_grid.AddChild(go.transform);
                    // The scale is reset to one, so the row keeps its prefab size under the grid.
                    go.transform.localScale = Vector3.one;
                    go.SetActive(true);
                    go.GetComponent<UIWBLeftRankItem>().SetRank(list[i]);
                }

                m_myDamage.text = WorldBossManager.Instance.MyTotalHurt.ToString();
            }
            public void OnClose()
            {
                WorldBossManager.Instance.RankPushCallback = null;
            }
            public void OnTriangBtnClick()
            {
                // The tweens are created and configured on the first click only. Later clicks
                // reuse them and replay them forward or backward.
                tPos = m_main.GetComponent<TweenPosition>();
                if (tPos == null)
                {
                    tPos = m_main.AddComponent<TweenPosition>();
                    // The panel slides 296 units left of its own origin over 0.2 seconds.
                    tPos.from = new Vector3(0, 0, 0);
                    tPos.to = new Vector3(-296, 0, 0);
                    tPos.duration = 0.2f;
                }
                tPosBtn = m_triangBtn.GetComponent<TweenPosition>();
                if (tPosBtn == null)
                {
                    tPosBtn = m_triangBtn.AddComponent<TweenPosition>();
                    // The button's start point is read from its position at the first click. It
                    // moves the same 296 units, so it stays attached to the panel edge.
                    Vector3 oriBtnPos = m_triangBtn.transform.localPosition;
                    tPosBtn.from = oriBtnPos + new Vector3(0, 0, 0);
                    tPosBtn.to = oriBtnPos + new Vector3(-296, 0, 0);
                    tPosBtn.duration = 0.2f;
                    //按钮位置动画加一个回调——>动画弹起按钮
                    tPosBtn.AddOnFinished(() =>
                    {
                       RotateBtn();
                    });
                }
                //执行位置动画
                tPos.Play(!m_isHiden);
                tPosBtn.Play(!m_isHiden);
            }

            private void RotateBtn()
            {
                tRot = m_triangBtn.GetComponent<TweenRotation>();
                if (tRot == null)
                {
                    tRot = m_triangBtn.AddComponent<TweenRotation>();
                    //最开始是小三角向左的 隐藏时绕z轴旋转180
                    Vector3 orangelBtnRot = m_triangBtn.transform.localEulerAngles;
                    tRot.from = orangelBtnRot + new Vector3(0, 0, 0);
                    tRot.to = orangelBtnRot + new Vector3(0, 0, 180);
                    tRot.duration = 0.2f;
                    tRot.AddOnFinished(() =>
                    {
                        // The hidden state is committed here, at the end of the whole
                        // slide-then-rotate sequence.
                        m_isHiden = !m_isHiden;
                    });
                }
                // Forward when showing-to-hidden, reverse when restoring, matching the slide
                // direction chosen in OnTriangBtnClick.
                tRot.Play(!m_isHiden);

            }

        }
    }
}
