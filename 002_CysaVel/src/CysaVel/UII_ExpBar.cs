/*
 * Plays a one-shot effect over an experience bar. A background effect is attached to the bar, then
 * five effects spawn at evenly spaced points along it and fly on curved paths to a point just
 * below the bar's grandparent object. PlayAni starts the delay coroutine, which builds the paths,
 * launches one tween every 0.2 seconds and then hands its list of spawned objects to DelayPlay.
 * Each finished tween calls OnFinished through iTween, which adds an arrival effect at the shared
 * target m_moveToPos. Half a second after the launch loop ends, Clear destroys the spawned effects
 * and every arrival effect collected so far. Nothing runs when expSlider is unset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel
{
    public class UII_ExpBar : MonoBehaviour
    {
        public UISlider expSlider;
        public UILabel expTxt;

        /// <summary>
        /// Parent for the background effect and the five flying effects; arrival effects go under
        /// this object itself instead.
        /// </summary>
        public GameObject m_expPic;
        private GameObject playerA;

        /// <summary>
        /// Target point in this object's local space. The coroutine writes it and OnFinished reads
        /// it later, so it stays zero until a run reaches the path setup.
        /// </summary>
        Vector3 m_moveToPos = Vector3.zero;

        /// <summary>
        /// Arrival effects collected from every OnFinished call, whichever run caused it; only
        /// Clear empties it.
        /// </summary>
        List<GameObject> finishObj = new List<GameObject>();
        /// <summary>
        /// Each call gets its own list, so overlapping runs destroy only their own flying effects
        /// but share finishObj.
        /// </summary>
        public void PlayAni()
        {
            List<GameObject> listObj = new List<GameObject>();
            StartCoroutine(delay(listObj));
        }

        IEnumerator delay(List<GameObject> listObj)
        {
            if (null != expSlider)
            {
                int width = 1138;
                if (null != expSlider)
                {
                    // expSlider is already known to be set here, so width always comes from the
                    // slider's UIWidget and the 1138 default is never kept.
                    width = expSlider.GetComponent<UIWidget>().width;
                }
                float onePer = width / 10;
                int per = (int)(expSlider.value * 10);
                float mo = (expSlider.value * 10) - per;
                float count = 0;
                if (mo > 0)
                {
                    count = 4 - per+0.5f;
                }
                else
                {
                    count = 5 - per+0.5f;
                }

                GameObject bgAni = UITools.CreatObj("Effect/UI/zl_shuhui_tiao01");
                UITools.AddChildSafe(bgAni, m_expPic.gameObject);
                listObj.Add(bgAni);

                // Needs at least two ancestors. The grandparent's position is expressed in this
                // object's local space and lowered by 10 units to form the target.
                GameObject topParent = transform.parent.transform.parent.gameObject;
                Vector3 parentPos = gameObject.transform.InverseTransformPoint(topParent.transform.position);
                Vector3 playerCenter = new Vector3(parentPos.x, parentPos.y - 10, parentPos.z);
                m_moveToPos = playerCenter;
                List<Vector3> pos = new List<Vector3>();
                List<Vector3> smallPos = new List<Vector3>();

                // Integer division happens before the float conversion: a width of 1138 gives 113,
                // and -width / 2 below gives -569, so the points run from -569 to 561.
                float oneOfTen = width / 10;
                float oneOfEight = m_moveToPos.y / 8;
                // Eleven boundary points across the bar; only the odd ones become spawn points,
                // which for width 1000 are -400, -200, 0, 200 and 400.
                for (int i = 0; i <= 10; i++)
                {
                    pos.Add(new Vector3(-width / 2 + oneOfTen * (i), 0, 0));
                }

                for (int i = 0; i < 10; i++)
                {
                    smallPos.Add(new Vector3(-width / 2 + (2 * i + 1) * oneOfTen / 2, 0, 0));
                }

                Dictionary<int, List<Vector3>> ppp = new Dictionary<int, List<Vector3>>();
                List<Vector3> path1 = new List<Vector3>();
                path1.Add(gameObject.transform.TransformPoint(pos[1]));
                // Outer paths rise as fractions of the target height: y - 6y/8 = y/4, then 4.5y/8,
                // 6.5y/8 and 7.8y/8, while x closes in from 3.5 to 0.5 tenths of the bar left of
                // the target.
                path1.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x - oneOfTen * 3.5f, m_moveToPos.y - oneOfEight * 6, 0)));
                path1.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x - oneOfTen * 2.5f, m_moveToPos.y - oneOfEight * 3.5f, 0)));
                path1.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x - oneOfTen * 1.5f, m_moveToPos.y - oneOfEight * 1.5f, 0)));
                path1.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x - oneOfTen * 0.5f, m_moveToPos.y - oneOfEight * 0.2f, 0)));
                path1.Add(gameObject.transform.TransformPoint(m_moveToPos));

                List<Vector3> path2 = new List<Vector3>();
                path2.Add(gameObject.transform.TransformPoint(pos[3]));
                // Inner path heights are y/2, y - y/3.5 (about 0.71y) and y - y/7 (about 0.86y),
                // at 1.5, 1 and 0.5 tenths left of the target.
                path2.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x - oneOfTen * 1.5f, m_moveToPos.y - m_moveToPos.y / 2, 0)));
                path2.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x - oneOfTen * 1f, m_moveToPos.y - m_moveToPos.y / 3.5f, 0)));
                path2.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x - oneOfTen * 0.5f, m_moveToPos.y - m_moveToPos.y / 7, 0)));
                path2.Add(gameObject.transform.TransformPoint(m_moveToPos));

                List<Vector3> path3 = new List<Vector3>();
                path3.Add(gameObject.transform.TransformPoint(pos[5]));
                // The centre path goes straight up from the bar's middle, using fixed offsets of
                // two tenths and one tenth of the bar width below the target.
                path3.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x, m_moveToPos.y - 2 * oneOfTen, 0)));
                path3.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x, m_moveToPos.y - oneOfTen, 0)));
                path3.Add(gameObject.transform.TransformPoint(m_moveToPos));

                List<Vector3> path4 = new List<Vector3>();
                path4.Add(gameObject.transform.TransformPoint(pos[7]));
                // path4 and path5 mirror path2 and path1 to the right of the target.
                path4.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x + oneOfTen * 1.5f, m_moveToPos.y - m_moveToPos.y / 2, 0)));
                path4.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x + oneOfTen * 1f, m_moveToPos.y - m_moveToPos.y / 3.5f, 0)));
                path4.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x + oneOfTen * 0.5f, m_moveToPos.y - m_moveToPos.y / 7, 0)));
                path4.Add(gameObject.transform.TransformPoint(m_moveToPos));

                List<Vector3> path5 = new List<Vector3>();
                path5.Add(gameObject.transform.TransformPoint(pos[9]));
                path5.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x + oneOfTen * 3.5f, m_moveToPos.y - oneOfEight * 6, 0)));
                path5.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x + oneOfTen * 2.5f, m_moveToPos.y - oneOfEight * 3.5f, 0)));
                path5.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x + oneOfTen * 1.5f, m_moveToPos.y - oneOfEight * 1.5f, 0)));
                path5.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x + oneOfTen * 0.5f, m_moveToPos.y - oneOfEight * 0.2f, 0)));
                path5.Add(gameObject.transform.TransformPoint(m_moveToPos));

                // Keys 0 to 4 match spawn points pos[1], pos[3], pos[5], pos[7] and pos[9], so
                // each path starts where its effect spawns.
                ppp.Add(0, path1);
                ppp.Add(1, path2);
                ppp.Add(2, path3);
                ppp.Add(3, path4);
                ppp.Add(4, path5);

                List<Vector3> copyPos = new List<Vector3>();
                for (int i = 0; i <= 10; i++)
                {
                    if (i % 2 != 0)
                    {
                        copyPos.Add(pos[i]);
                    }
                }

                // Each iteration waits 0.1 seconds and only odd i spawn, so effects launch at 0.1,
                // 0.3, 0.5, 0.7 and 0.9 seconds and the loop ends at 1.0 seconds.
                for (int i = 0; i < 10; i++)
                {
                    if (i % 2 != 0)
                    {
                        GameObject playerAni = UITools.CreatObj("Effect/UI/mf_zhanduishengji_renwu_texiao_02");
                        UITools.AddChildSafe(playerAni, m_expPic.gameObject);
                        listObj.Add(playerAni);
                        playerAni.transform.localPosition = pos[i];

                        List<Vector3> path = new List<Vector3>();
                        path.Add(gameObject.transform.TransformPoint(playerAni.transform.localPosition));
                        path.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x - oneOfTen / 2, m_moveToPos.y - 2 * oneOfTen, 0)));
                        path.Add(gameObject.transform.TransformPoint(new Vector3(m_moveToPos.x - oneOfTen / 2, m_moveToPos.y - oneOfTen, 0)));
                        path.Add(gameObject.transform.TransformPoint(m_moveToPos));
                        // (i - 1) / 2 maps i = 1, 3, 5, 7, 9 to paths 0 to 4. Each tween is 0.6
                        // seconds and linear, and calls OnFinished on this object when it
                        // completes.
                        iTween.MoveTo(playerAni, iTween.Hash("path", ppp[(i - 1) / 2].ToArray(), "time", 0.6f, "orienttopath", false, "looktime", 0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "OnFinished", "oncompletetarget", gameObject));
                    }
                    yield return new WaitForSeconds(0.1f);
                }
                // Clear is scheduled 0.5 seconds after the loop ends, about 1.5 seconds after
                // PlayAni.
                DelayPlay(listObj, playerCenter, 0.5f);
                yield return 0;
            }
        }


        /// <summary>
        /// Runs the wait as a coroutine on this object, so Clear(listObj) happens only if the
        /// object stays active for the given time.
        /// </summary>
        public void DelayPlay(List<GameObject> listObj, Vector3 pos, float time)
        {
            StartCoroutine(delayToPlay(listObj, pos, time));
        }

        IEnumerator delayToPlay(List<GameObject> listObj, Vector3 pos, float time)
        {
            yield return new WaitForSeconds(time);

            Clear(listObj);
        }

        /// <summary>
        /// iTween calls this at the end of each flight. It places a new arrival effect under this
        /// object at m_moveToPos, the same local space the paths were built from.
        /// </summary>
        public void OnFinished()
        {
            GameObject finishAni = UITools.CreatObj("Effect/UI/mf_zhanduishengji_renwu_texiao");
            UITools.AddChildSafe(finishAni, gameObject);
            finishAni.transform.localPosition = m_moveToPos;
            finishObj.Add(finishAni);
        }

        /// <summary>
        /// Destroys the given run's effects and every arrival effect in finishObj, then empties
        /// both lists.
        /// </summary>
        public void Clear(List<GameObject> listObj)
        {
            foreach (GameObject item in listObj)
            {
                Destroy(item);
            }
            listObj.Clear();

            foreach (GameObject item in finishObj)
            {
                Destroy(item);
            }
            finishObj.Clear();
        }
    }
}
