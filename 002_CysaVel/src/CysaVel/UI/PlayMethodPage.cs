/*
 * Builds a page of play-method cells and plays an opening effect for them. DoOpen either asks
 * PlayMethodManager for all method data and builds once it arrives, or builds at once when the
 * "isneeedServer" option is 0, which CreaatPlayMethodPage passes after its own request succeeds.
 * Building puts the first five cells into the PlayMethodEffect slots and the rest into the
 * scrolling grid. The Effect coroutine then shows the effect a frame later and keeps m_Lock active
 * for one second before PageIsDone is set. A "method" option gives a module id that DoShow opens
 * straight away; on the server path with such an id, no request is sent and no cells are built.
 */
using System.Collections;

namespace CysaVel.UI
{
	using System.Collections.Generic;
	using UnityEngine;

	public class PlayMethodPage:UIPage
	{
        public UIScrollView m_Scrol;
        public GameObject m_Effect;
        public GameObject m_Lock;
        public UIGrid m_Grid;
        List<GameObject> m_Effects;

        public GameObject widget;
        /// <summary>
        /// Module id taken from the "method" option; -1 means none, otherwise DoShow opens that
        /// method's page directly.
        /// </summary>
        int m_showMethod = -1;
        /// <summary>
        /// Module id from the guide's "guideMethod" entry; CreatPlayMethod moves it to the front of
        /// the list, so it lands in the first effect cell.
        /// </summary>
        int m_guidShowMethod = -1;
     
      

        private bool isneedServer = true;
        protected override void DoOpen()
        {
            base.DoOpen();
            PageIsDone = false;
         
            m_showMethod = -1;
            m_guidShowMethod = -1;
            CreatTop();
            if (UIPageNeedOpenManager.Instance.GuideOpionStrings.ContainsKey("guideMethod"))
            {
                m_guidShowMethod = int.Parse(UIPageNeedOpenManager.Instance.GuideOpionStrings["guideMethod"]);
                // Releases the guide data right after reading it, so the guide only affects this
                // one open.
                UIPageNeedOpenManager.Instance.ReleaseGuidPageData();
            }


            if (m_options.ContainsKey("method"))
            {
                m_showMethod = int.Parse(m_options["method"]);               
            }
           

            bool isneedServer = true ;

            // The key "isneeedServer" is spelled the same here, in CreaatPlayMethodPage and in
            // SetOptionValue; all three must stay identical, or the flag is never seen.
            if (m_options.ContainsKey("isneeedServer"))
            {
                isneedServer = int.Parse( m_options ["isneeedServer"]) == 1;
            }


            if (isneedServer)
            {
                if (m_showMethod == -1)
                {
                    PlayMethodManager.Instance.RequestAllMethodData(OnAllDataCome);
                }
               
                

               
            }
            else
            {
                Init();
            }
            isneedServer = true ;


            // Stores the flag back as "1", so stored options taken from this open lead to a server
            // request rather than skipping it.
            SetOptionValue("isneeedServer","1");

        }


        /// <summary>
        /// Static entry point: fetches the data first and opens the page only if the request
        /// succeeds, passing isneeedServer=0 so DoOpen does not request the data a second time.
        /// </summary>
        public static void CreaatPlayMethodPage()
        {
            PlayMethodManager.Instance.RequestAllMethodData(OnOutAllDataCome);
        }

        static void OnOutAllDataCome(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                PlayMethodPage page = UIPageManager.Instance.OpenPage("PlayMethod/PlayMethodPage", "isneeedServer=0") as PlayMethodPage;
            }

        }

        void OnAllDataCome(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                Init();
            }
        }
        void CreatTop()
        {
            GameObject topObj = UITools.CreatObj("UI/Part/UITopBar/PageTopBar");
            PageTopBar pageTopbar = topObj.GetComponent<PageTopBar>();

            pageTopbar.Init("jingji_txt_jingji_2", this, Close, ClosePagesRetainBottom);
            UITools.AddChild(topObj, widget);
            pageTopbar.SetAnchorByParent();

            GameObject topbar = UITools.CreatObj("UI/Part/UITopBar/TopBar");

            List<TopBar.TopType> tops = new List<TopBar.TopType>{ TopBar.TopType.MONEY, TopBar.TopType.RUBY };

            topbar.GetComponent<TopBar>().Init(tops, 20f, TopBar.ShowType.NORMAL);
            UITools.AddChildAutoDepth(topbar, pageTopbar.m_topbarRoot);
        }


        protected override void DoShow()
        {
            base.DoShow();
            // Replaces the stored options with method=-1, so stored options no longer name a
            // method to open; m_showMethod itself keeps the value read in DoOpen.
            m_options.Clear();
            m_options.Add("method", "-1");
            SaveOptString();

          
            

            if (m_showMethod != -1)
            {
                ShowOhterMethod();
            }
            
        }


        void ShowOhterMethod()
        {

            // Ids other than these three modules match no case, and nothing opens.
            switch(m_showMethod)
            {
                case (int)DictModuleEnum.ARENA: 
                    PlayMethodCell.OpenArenaPlayerMethod();
                    break;

                case (int)DictModuleEnum.BREAK_THROUGH:
                    PlayMethodCell.OpenSiDiFaDongMethod();
                    break;

                case (int)DictModuleEnum.Hero_story:
                    PlayMethodCell.OpenHeroStoryMethod();
                    break;
            }
        }

		void Init()
		{
            // CreatPlayMethod must run before the effect's Init, because it is what fills
            // m_Effects; m_Lock stays active until Effect turns it off.
            m_Lock.gameObject.SetActive(false);
		    CreatPlayMethod();
            m_Effect.GetComponent<PlayMethodEffect>().Init(m_Effects);           
			m_Lock.gameObject.SetActive(true);
            // Started by name, so the string must match the coroutine method's name exactly.
            StartCoroutine("Effect");
        }
       IEnumerator   Effect()
        {
            // Waits one frame after the cells are placed before the effect object is switched on.
            yield return 0;
            m_Effect.gameObject.SetActive(true);
            yield return new WaitForSeconds(1);
            m_Lock.gameObject.SetActive(false);
            PageIsDone = true;
           
        }
       void CreatPlayMethod()
		{

            // Empties the grid first, so building again does not pile up duplicate cells.
            UITools.CleanParentChlid(m_Grid.gameObject);


            m_Effects = new List<GameObject>();
            // Methods come back in the order given by SortModuleId; the guided id is moved to
            // index 0 only when it is present in that list.
            List<int> methods = DictDataManager.Instance.dictPlayMethod.SortModuleId(PlayMethodManager.Instance.ShowMethod);

            if (m_guidShowMethod != -1)
            {
                if (methods.Contains(m_guidShowMethod))
                {
                    methods.Remove(m_guidShowMethod);
                    methods.Insert(0,m_guidShowMethod);

                }
            }
            
			for (int i = 0; i < methods.Count; i++)
			{

                // Indices 0 to 4 become effect cells that are only collected here and get their
                // parent in PlayMethodEffect.Init; later ones go into the grid. For example, 7
                // methods give 5 effect cells and 2 grid cells.
                if (i < 5)
                {
                    GameObject object1 = UITools.CreatObj("UI/Pages/PlayMethod/PlayMethodCell");
                    PlayMethodCell cell1 = object1.GetComponent<PlayMethodCell>();
                    cell1.Init(true,methods[i]);
                    m_Effects.Add(object1);
                    object1.name = methods[i].ToString();
                }
                else
                {
                    GameObject obj = UITools.CreatObj("UI/Pages/PlayMethod/PlayMethodCell");
                    PlayMethodCell cell = obj.GetComponent<PlayMethodCell>();
                    UITools.AddChildSafe(obj, m_Grid.gameObject);
                    cell.Init(false, methods[i]);
                    obj.name = methods[i].ToString();

                }

			}

			// Repositions only after every grid cell has been added, so the layout covers all of
			// them.
			m_Grid.enabled = true;
			m_Grid.Reposition();
			m_Scrol.gameObject.SetActive(true);
		}

        public override void OnCoverPageOpen(UIPage coverPage)
        {
            base.OnCoverPageOpen(coverPage);
        }

        public override void OnCoverPageRemove(UIPage coverPage)
        {
            base.OnCoverPageRemove(coverPage);
        }
    }
}
