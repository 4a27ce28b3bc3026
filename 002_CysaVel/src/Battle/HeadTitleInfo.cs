/*
 * Title display shown above an actor's head. Init reads a DictTitle entry and fills one label and
 * two sprites from it. The label text is the colour tag from GetLabColor for the title type,
 * followed by the title name in angle brackets. The sprite names are built from the title type and
 * steps, and each sprite is resized to its native size. TitleShowOrHide toggles the whole object.
 */
using UnityEngine;

namespace Battle
{ 
    public class HeadTitleInfo : MonoBehaviour
    {
        /// <summary>
        /// Values run from -1 to 10, matching the numeric cases in GetLabColor except NONE, which
        /// has no case there.
        /// </summary>
        public enum TitleType
        {
            NONE = -1,//无职称
            ZHIZHAN = 0,//执战
            BINGCHAO = 1,//兵曹
            QINWEI = 2,// 亲卫
            LVSHAI = 3,// 旅帅
            CANJUN = 4,// 参军
            XIAOWEI = 5,// 校尉
            DUWEI = 6,// 都尉
            QIDUWEI = 7,// 骑都尉
            ZHONGLEGNJIANG = 8,// 中郎将
            JIANGJUN = 9,// 将军
            DADUWEI = 10,//大都尉

        }

        public UILabel m_titleNameLab;
        public UISprite m_titleStepsBgSpr;
        public UISprite m_titleStepsSpr;

        public HeadTitleInfo()
        {
        }

        /// <summary>
        /// 更新名字头顶信息
        /// </summary>
        /// <param name="titleId"></param>
        public void Init(int titleId)
        {
            // The title id must exist in DictTitle, because the model is used without a null
            // check.
            DictTitle.Model _titleData = DictDataManager.Instance.dictTitle.GetModel(titleId);
            m_titleNameLab.text = GetLabColor(_titleData.titleType) +"〈" + _titleData.titleName +"〉"; 
            // Example: titleType 3 and titleSteps 2 select the sprites steps_back_3 and steps_2.
            m_titleStepsBgSpr.spriteName = "steps_back_" + _titleData.titleType;
            m_titleStepsSpr.spriteName = "steps_" + _titleData.titleSteps;
            // MakePixelPerfect runs after the sprite names change, so each sprite takes the size
            // of its new image.
            m_titleStepsBgSpr.MakePixelPerfect();
            m_titleStepsSpr.MakePixelPerfect();
        }

        /// <summary>
        /// Maps title types 0 to 10 to an NGUI colour tag. Any other value, including -1, gives an
        /// empty string, so the label keeps its own colour.
        /// </summary>
        public string GetLabColor(int type)
        {
            string res = string.Empty;
            switch(type)
            {
                case 0:
                    res = "[a7c0c7]";
                    break;
                case 1:
                    res = "[edbe80]";
                    break;
                case 2:
                    res = "[7ec8eb]";
                    break;
                case 3:
                    res = "[77e1b8]";
                    break;
                case 4:
                    res = "[8aec7d]";
                    break;
                case 5:
                    res = "[b7b3ff]";
                    break;
                case 6:
                    res = "[a9c3ff]";
                    break;
                case 7:
                    res = "[87dde7]";
                    break;
                case 8:
                    res = "[e193e8]";
                    break;
                case 9:
                    res = "[f08bc8]";
                    break;
                case 10:
                    res = "[eebd84]";
                    break;
            }
            return res;
        }

        public void TitleShowOrHide(bool isShow)
        {
            gameObject.SetActive(isShow);
        }

        public void Destroy()
        {
        }

    }
}
