/*
 * Runs the login flow as a lazily created singleton that wraps a manual state machine holding one
 * LoginState per id from 0 to 9. It also keeps what login gathers: the SDK account, the chosen
 * server, the pre-enter player, the platform notice path and two flags. Callers read Instance, may
 * call SetDefaultState, and then call Start to enter the default state (Enter unless it was
 * changed). Update forwards to the state machine, and states move the flow on with ChangeState.
 * RandName asks the server over HTTP for random nicknames and hands them to the caller's delegate.
 */
using System.Collections.Generic;

namespace CysaVel
{
    /// <summary>
    /// 登录模块管理
    /// </summary>
    public class LoginManager
    {
        private static LoginManager m_instance;

        public LoginManager()
        { 
        }

        // 单例
        static public LoginManager Instance
        {
            get
            {
                // Init runs right after construction so the state machine exists before the
                // instance is handed out; the constructor alone leaves m_stateMachine null.
                if (m_instance == null)
                {
                    m_instance = new LoginManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// After Release, the next Instance read builds a new manager with a fresh state machine,
        /// so any stored account, server, notice path or flags are lost.
        /// </summary>
        static public void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }

        // 初始化
        private void Init()
        {
            InitStateMachine();
        }

        // 析构
        private void Destory()
        {       
        }

        // 启动
        public void Start()
        {
            // Only a default set before this call is used; calling SetDefaultState after Start
            // changes nothing until Start runs again.
            m_stateMachine.SetDefaultState((int)m_defaultState);
        }

        public LoginState CurState
        {
            // The cast relies on InitStateMachine adding only results of LoginState.CreateState to
            // the machine.
            get { return (LoginState)m_stateMachine.CurState; }
        }

        // change state
        public void ChangeState(LoginStateEnum nextState, bool bForce = true)
        {
            // Enum values are passed as ints, matching the ids that each state stores in its
            // constructor.
            m_stateMachine.ChangeState((int)nextState, bForce);
        }

        public void SetDefaultState(LoginStateEnum defaultState)
        {
            m_defaultState = defaultState;
        }

        public void Update()
        {
            if (m_stateMachine != null)
            {
                m_stateMachine.Update();
            }
        }

        // 初始化登录状态机
        private void InitStateMachine()
        {
            m_stateMachine = new StateMachine_Manual();
            // The loop relies on LoginStateEnum values 0 to 9 being the states CreateState knows;
            // a value it does not know is logged as an error and comes back as null.
            for (int i = 0; i < 10; ++i)
            {
                LoginState state = LoginState.CreateState((LoginStateEnum)i);
                m_stateMachine.AddState(state);
            }
        }


        /// sdk登录成功回调
        public void OnAccountLoginSuc(LoginAccountInfo accountInfo)
        {
            // The account is stored before the state check, so LoginAccount is set even when the
            // current state is not AccountLogin and no transition happens.
            m_loginAccount = accountInfo;

            // handle login state
            LoginState_AccountLogin state = CurState as LoginState_AccountLogin;
            if (state != null)
            {
                state.HandleLoginRet();
            }
        }

        /// 获取登录账户信息
        public LoginAccountInfo LoginAccount
        {
            get { return m_loginAccount; }
        }

        // 当前要登录的服信息
        public Server CurServer
        {
            get { return m_curServer; }
        }

        public void SaveServerInfo(Server curServer)
        { 
            m_curServer = curServer;
        }
        
        //平台公告URL地址（本地地址，公告资源已下载到本地,若为“”则不显示公告；若不为“”则显示公告）
        public string PlatformNoticUrlPath
        {
            get { return m_platformNoticUrlPath; }
            set { m_platformNoticUrlPath = value; }
        }


        public bool IsShowPlatformNotice
        {
            // Null and the empty string both mean no notice; any other path shows the notice.
            get { return m_platformNoticUrlPath != null && m_platformNoticUrlPath.Length > 0; }
        }

        public PreEnterPlayerInfo PreEnterPlayer
        {
            get { return m_preEnterPlayerInfo; }
            set { m_preEnterPlayerInfo = value; }
        }

        public bool IsFirstLogin
        { 
            get { return m_isFirstLogin; }
            set { m_isFirstLogin = value; }
        }

        public bool IsCreateNewAccount
        {
            get { return m_isCreateNewAccount; }
            set { m_isCreateNewAccount = value; }
        }

        // 随机昵称
        public void RandName(int heroId, LogicDelegate callBack, object customData)
        {
            // The caller's delegate and data travel in a NetCustom so that the reply handler can
            // get them back through userCustomData.
            NetCustom queryHeroList = new NetCustom();
            queryHeroList.customDelegate = callBack;
            queryHeroList.customObj = customData;

            SendHttpRandName(heroId, queryHeroList);
        }

        // 发送随机昵称
        private void SendHttpRandName(int heroId, NetCustom custom)
        {
            PB.CSRandomNicknames pb = new PB.CSRandomNicknames();
            pb.heroId = heroId;
            NetManager.Instance.SendHttp(PB.OpDefine.CSRandomNicknames, pb, OnSendHttpRandName, custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        private void OnSendHttpRandName(ReceivedPacket receiveData, bool bSuccess)
        {
            // The NetCustom passed by SendHttpRandName comes back here on both success and
            // failure.
            NetCustom packCustom = (NetCustom)receiveData.userCustomData;
            if (bSuccess)
            {
                PB.SCRandomNicknames pb = (PB.SCRandomNicknames)receiveData.GetPacketBody(PB.OpDefine.SCRandomNicknames);
                List<string> nickNames = pb.nicknames;
                // The delegate gets 0 as its first argument, the server's nickname list as its
                // second and the caller's data as its third. With a null delegate the list is not
                // delivered.
                if(packCustom.customDelegate != null)
                {
                    ((LogicDelegate)packCustom.customDelegate)(0, nickNames, packCustom.customObj);
                }
            }
            else
            {
                // On failure the delegate is not called here; the NetCustom is passed to
                // LogicCommon.HandleNetError instead.
                LogicCommon.HandleNetError(receiveData, packCustom);
            }
        }

        // 登录状态机
        private StateMachine_Manual m_stateMachine;
        // 默认状态
        private LoginStateEnum m_defaultState = LoginStateEnum.Enter;

        // 账号登录信息
        private LoginAccountInfo m_loginAccount = null;

        //预登录玩家信息
        private PreEnterPlayerInfo m_preEnterPlayerInfo = null;

        //平台公告URL地址（本地地址，公告资源已下载到本地,若为“”则不显示公告；若不为“”则显示公告）
        private string m_platformNoticUrlPath = null;

        // 当前要登录的服信息
        private Server m_curServer = null;
        /// <summary>
        /// Both flags start true on each new manager, including one created after Release, and in
        /// this code they change only through their setters.
        /// </summary>
        private bool m_isFirstLogin = true;

        private bool m_isCreateNewAccount = true;
    }
}
