/*
 * Entry state of the login flow: on entering it hands over to the CG state at once.
 */
namespace  CysaVel
{
	/// <summary>
	///  进入状态
	/// </summary>
	public class LoginState_Enter:LoginState
	{

        public LoginState_Enter()
        {
            m_stateId = (int)LoginStateEnum.Enter;
        }

		//进入状态
        public override void Enter()
        {
            base.Enter();

            LoginManager.Instance.ChangeState(LoginStateEnum.CG);
        }
	}
}
