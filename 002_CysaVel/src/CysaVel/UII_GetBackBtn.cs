/*
 * Controls a get-back button that Show and every branch of VisableBtn set inactive. When
 * GetBackFlag is not 1 and RightGetBackFlag is 1, VisableBtn also passes the parent object and 318
 * to BoxManager.CreatBtnMoveObj. A click asks GetBackManager for the list, and the callback opens
 * GetBackPage with that list.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class UII_GetBackBtn : MonoBehaviour
    {
        public GameObject m_backBtn;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
        public void Show()
        {
            m_backBtn.SetActive(false);
        }
        
        public void VisableBtn()
        {
            int flag = UserManager.Instance.GetBackFlag;

            //已全部找回
            if (flag == 1)
            {
                m_backBtn.SetActive(false);
            }
            else
            {
                //找回未开启
                m_backBtn.SetActive(false);
                //找回手册权限
                if (UserManager.Instance.RightGetBackFlag == 1 && gameObject.transform.parent.gameObject != null)
                {
                    BoxManager.intance.CreatBtnMoveObj(gameObject.transform.parent.gameObject, 318);                    
                }

            }
        }

        public void OnClickBtn()
        {
            GetBackManager.Instance().OpenGetBackPage(OpenPageCallBack);
        }

        public void OpenPageCallBack(int errorCode, object extraObj, object customObj)
        {
            // A nonzero error code opens nothing; on success extraObj is cast to GetBackListInfo
            // and its list is handed to the new page.
            if (errorCode == 0)
            {
                GetBackManager.GetBackListInfo res = extraObj as GetBackManager.GetBackListInfo;
                UIPage page = UIPageManager.Instance.OpenPage("GetBack/GetBackPage", string.Empty);
                page.GetComponent<GetBackPage>().SetListInfo(res.m_listInfo);
            }
        }

    }
}
