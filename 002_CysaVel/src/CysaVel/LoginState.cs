/*
 * Base type for the login states and their factory. CreateState turns a LoginStateEnum into the
 * matching subclass, and each subclass stores its own m_stateId in its constructor. StateEnum
 * reads that id back as the enum. LoginManager calls CreateState once for each state id when it
 * builds its state machine.
 */
using UnityEngine;

namespace CysaVel
{
    /// <summary>
    /// 登陆状态
    /// </summary>
    public class LoginState:SMState
    {
        public LoginState()
        { 
        }

        public LoginStateEnum StateEnum
        {
            // Casts the StateId kept by SMState. The result is right only because each subclass
            // constructor stores its own enum value.
            get { return (LoginStateEnum)StateId; }
        }

        static public LoginState CreateState(LoginStateEnum state)
        {
            LoginState loginState = null;
            switch (state)
            {
                case LoginStateEnum.Enter:
                    loginState = new LoginState_Enter();
                    break;
                case LoginStateEnum.CG:
                    loginState = new LoginState_CG();
                    break;
                case LoginStateEnum.CheckVersion:
                    loginState = new LoginState_CheckVersion();
                    break;
                case LoginStateEnum.AccountLogin:
                    loginState = new LoginState_AccountLogin();
                    break;
                case LoginStateEnum.SelectServer:
                    loginState = new LoginState_SelectServer();
                    break;
                case LoginStateEnum.SelectActor:
                    loginState = new LoginState_SelectActor();
                    break;
                case LoginStateEnum.GameLogin:
                    loginState = new LoginState_GameLogin();
                    break;
                case LoginStateEnum.ResPrepare:
                    loginState = new LoginState_ResPrepare();
                    break;
                case LoginStateEnum.TcpLogin:
                    loginState = new LoginState_TcpLogin();
                    break;
                case LoginStateEnum.PreBattle:
                    loginState = new LoginState_PreBattle();
                    break;
                default:
                    // An unknown value is logged and leaves loginState null, and the caller gets
                    // that null.
                    LogFact.Inst().LogError("Unkown LoginState:"+state);
                    break;
            }
            return loginState;
        }
    }
}
