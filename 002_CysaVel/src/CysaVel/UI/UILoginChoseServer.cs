/*
 * Server selection page. InitPage shows the most recent server, then builds one left-hand tab for
 * each block of GROUP_MAX_NUM server ids that holds a server, with the newest block first and
 * selected. Choosing a tab fills the right grid with a button for every server whose id lies in
 * that block, and the recent panel lists earlier logins. Every server button carries the server's
 * GlobalId in its name, and a click passes that id to LoginState_SelectServer and closes the page.
 */
namespace CysaVel.UI
{
    using CysaVel;
    using System.Collections.Generic;
    using UnityEngine;

    public class UILoginChoseServer : UIPage
    {
        public UILabel m_latelyLoginServer;
        public UILabel m_latelyServerIndex;
        public UILabel m_latelyServerName;
        public List<UILabel> m_serverStateWords;
        public UIScrollView m_leftScrollView;
        public UIScrollView m_latelyScrollView;
        public UIGrid m_leftGrid;
        public UIGrid m_rightGrid;
        public UIGrid m_latelyGrid;
        public GameObject m_leftTabPref;
        public GameObject m_RightBtnPref;
        public GameObject m_latelyItemPref;
        public GameObject m_latelyRoot;
        private LoginState_SelectServer m_loginState;
        /// <summary>
        /// Size of each id block; the tab with index i covers ids i*10+1 to i*10+10.
        /// </summary>
        public readonly int GROUP_MAX_NUM = 10;

        /// <summary>
        /// Object.Destroy only takes effect at the end of the frame, so the children are also
        /// detached at once to keep the grid from laying out dying objects next to the new ones
        /// added in the same frame.
        /// </summary>
        private void ClearGrid(UIGrid grid)
        {
            foreach (Transform child in grid.GetChildList())
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
            grid.transform.DetachChildren();
        }

        protected override void DoOpen()
        {
            base.DoOpen();
        }

        /// <summary>
        /// The login state must be passed in before any button is used, because every handler reads
        /// m_loginState.
        /// </summary>
        public void InitPage(LoginState_SelectServer loginState)
        {
            this.m_loginState = loginState;
            this.m_latelyLoginServer.text = LanguageManager.Instance.GetText("login", "latelyLoginServer");
            for (int i = 0; i < this.m_serverStateWords.Count; i++)
            {
                this.m_serverStateWords[i].text = LanguageManager.Instance.GetText("login", "serverStateWord" + (i + 1).ToString());
            }
            long lastestServerId = this.m_loginState.GetLastestServerId();
            Server server = this.m_loginState.GetServer(lastestServerId);
            if (server != null)
            {
                this.m_latelyServerIndex.text = server.DisplayServerId.ToString() + LanguageManager.Instance.GetText("login", "serverNum");
                // The _VN language type replaces the localized suffix with an "S" prefix, for
                // example "S12" in place of "12" followed by the serverNum text.
                if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
                {
                    this.m_latelyServerIndex.text = "S" + server.DisplayServerId.ToString();
                }
                this.m_latelyServerName.text = server.ServerName;
            }
            else
            {
                this.m_latelyServerIndex.text = string.Empty;
                this.m_latelyServerName.text = string.Empty;
            }
            // groupCount is the ceiling of maxServerId / 10; for example 23 gives 2 full blocks
            // plus a remainder of 3, so 3 groups covering 1-10, 11-20 and 21-30.
            int maxServerId = this.m_loginState.GetMaxServerId();
            int groupCount = maxServerId / this.GROUP_MAX_NUM;
            if ((maxServerId % this.GROUP_MAX_NUM) > 0)
            {
                groupCount++;
            }
            this.ClearGrid(this.m_leftGrid);
            string serverNumText = LanguageManager.Instance.GetText("login", "serverNum");
            GameObject selected = null;
            // The loop runs from the highest block down, so newer servers sit at the top and the
            // first tab created is the newest block that has a server.
            for (int i = groupCount - 1; i >= 0; i--)
            {
                int firstId = (i * this.GROUP_MAX_NUM) + 1;
                int lastId = (i * this.GROUP_MAX_NUM) + this.GROUP_MAX_NUM;
                if (this.m_loginState.IsHaveServer(firstId, lastId))
                {
                    GameObject tabObj = UITools.CreatObj(this.m_leftTabPref);
                    tabObj.SetActive(true);
                    tabObj.AddComponent<UIDragScrollView>().scrollView = this.m_leftScrollView;
                    tabObj.GetComponent<UILoginServerBtn>().SetServerIndex(firstId.ToString() + " - " + lastId.ToString() + serverNumText);
                    if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
                    {
                        tabObj.GetComponent<UILoginServerBtn>().SetServerIndex("S" + firstId.ToString() + " - S" + lastId.ToString());
                    }
                    UIEventListener.Get(tabObj).onClick += new UIEventListener.VoidDelegate(this.OnTogglesChange);
                    // Every tab shares this page's instance id as its toggle group, so only one
                    // tab is on at a time.
                    tabObj.GetComponent<UIToggle>().group = base.gameObject.GetInstanceID();
                    // The tab is named by its block index, which OnTogglesChange parses back to
                    // compute the id range.
                    tabObj.name = i.ToString();
                    // Only the first tab created starts switched on.
                    tabObj.GetComponent<UIToggle>().value = selected == null;
                    if (selected == null)
                    {
                        selected = tabObj;
                    }
                    this.m_leftGrid.AddChild(tabObj.transform);
                    tabObj.transform.localScale = Vector3.one;
                }
            }
            this.OnTogglesChange(selected);
        }

        /// <summary>
        /// The button's name holds the server's GlobalId, and that id is what the login state uses
        /// to select the server.
        /// </summary>
        private void OnServerBtnClick(GameObject obj)
        {
            long serverGlobalID = Convert.ToLong(obj.name);
            this.m_loginState.OnSelectServer(serverGlobalID);
            base.Close();
        }

        /// <summary>
        /// Rebuilds the right grid for block index go.name; for example index 2 checks ids 21 to
        /// 30. An id may map to several servers, and each one gets its own button.
        /// </summary>
        private void OnTogglesChange(GameObject go)
        {
            this.ClearGrid(this.m_rightGrid);
            int index = int.Parse(go.name);
            string serverNumText = LanguageManager.Instance.GetText("login", "serverNum");
            for (int i = 0; i < this.GROUP_MAX_NUM; i++)
            {
                int serverId = (index * this.GROUP_MAX_NUM) + i + 1;
                List<Server> serversByServerId = this.m_loginState.GetServersByServerId(serverId);
                foreach (Server server in serversByServerId)
                {
                    GameObject btnObj = UITools.CreatObj(this.m_RightBtnPref);
                    btnObj.SetActive(true);
                    // The label shows DisplayServerId, while the name keeps GlobalId for
                    // OnServerBtnClick.
                    btnObj.name = server.GlobalId.ToString();
                    UIEventListener.Get(btnObj).onClick += new UIEventListener.VoidDelegate(this.OnServerBtnClick);
                    UILoginServerBtn serverBtn = btnObj.GetComponent<UILoginServerBtn>();
                    serverBtn.SetServerIndex(server.DisplayServerId.ToString() + serverNumText);
                    if (Main.GetCurLangueTypeIsSame(Main.VersionLangueType._VN))
                    {
                        serverBtn.SetServerIndex("S" + server.DisplayServerId.ToString());
                    }
                    serverBtn.SetServerName(server.ServerName);
                    this.m_rightGrid.AddChild(btnObj.transform);
                    btnObj.transform.localScale = Vector3.one;
                    serverBtn.SetStateMark((int) server.State);
                }
            }
        }

        /// <summary>
        /// Switches the recent panel on, playing its tween from the start, or off. The list is
        /// rebuilt on every press, whether the panel opens or closes.
        /// </summary>
        public void OnLatelyBtn()
        {
            if (!this.m_latelyRoot.activeSelf)
            {
                this.m_latelyRoot.SetActive(true);
                this.m_latelyRoot.GetComponent<UITweener>().ResetToBeginning();
                this.m_latelyRoot.GetComponent<UITweener>().PlayForward();
            }
            else
            {
                this.m_latelyRoot.SetActive(false);
            }
            this.ClearGrid(this.m_latelyGrid);
            string serverNumText = LanguageManager.Instance.GetText("login", "serverNum");
            List<LastestServer> lastestServers = this.m_loginState.LastestServers;
            // The list is walked backwards, so LastestServers is shown in reverse order.
            for (int i = lastestServers.Count - 1; i >= 0; i--)
            {
                // The most recent server is skipped because InitPage already shows it at the top
                // of the page.
                if (lastestServers[i].ServerGlobalId != this.m_loginState.GetLastestServerId())
                {
                    GameObject itemObj = UITools.CreatObj(this.m_latelyItemPref);
                    itemObj.SetActive(true);
                    Server server = this.m_loginState.GetServer(lastestServers[i].ServerGlobalId);
                    UILoginServerBtn serverBtn = itemObj.GetComponent<UILoginServerBtn>();
                    itemObj.name = server.GlobalId.ToString();
                    serverBtn.SetServerIndex(server.DisplayServerId.ToString() + serverNumText);
                    serverBtn.SetServerName(server.ServerName);
                    serverBtn.SetLoginTime(lastestServers[i].LastLoginDesc);
                    itemObj.AddComponent<UIDragScrollView>().scrollView = this.m_latelyScrollView;
                    UIEventListener.Get(itemObj).onClick = new UIEventListener.VoidDelegate(this.OnServerBtnClick);
                    UITools.AddChild(itemObj, this.m_latelyGrid.gameObject);
                }
            }
        }
    }
}
