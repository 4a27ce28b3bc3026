/*
 * Builds the review panel: formats the win, points and rank texts from a ReviewInfo, then adds one
 * ReciewCell per fight record to a scrolling grid.
 */
using UnityEngine;
using CysaVel.PB;
using CysaVel;
using CysaVel.UI;

public class YesterdayReview : MonoBehaviour
{
    public UILabel m_winNum;
    public UILabel m_loseNum;
    public UILabel m_points;
    public UILabel m_rank;

    public UIScrollView m_scrollView;
    public UIGrid m_grid;
    public GameObject m_content;

    public void Init(ChampionsManager.ReviewInfo info)
    {
		m_winNum.text = string.Format(LanguageManager.Instance.GetText("reciew", "fightInfo"), info.winNum, info.loseNum);
		m_points.text = string.Format(LanguageManager.Instance.GetText("reciew", "points"), info.points);
        m_rank.text = string.Format(LanguageManager.Instance.GetText("reciew", "rank"), info.rank);

        SetScroll(info);
    }


    public void SetScroll(ChampionsManager.ReviewInfo info)
    {
        foreach (OneFightInfo oneinfo in info.records)
        {
            // Each record clones the m_content template and activates the clone. The clone is then
            // parented under m_grid and initialised with the shared scroll view.
            GameObject content = GameObject.Instantiate(m_content) as GameObject;
            if (content != null)
            {
                content.SetActive(true);
                UITools.AddChildSafe(content.gameObject, m_grid.gameObject);
                content.GetComponent<ReciewCell>().Init(m_scrollView, oneinfo);
            }

            // Scroll position and grid layout are reset after every added cell rather than once at
            // the end, and repositionNow asks the grid to lay out again on a later update. An
            // empty records list adds nothing and repositions nothing.
            m_scrollView.ResetPosition();
            m_grid.Reposition();
            m_grid.repositionNow = true;
        }
    }
}
