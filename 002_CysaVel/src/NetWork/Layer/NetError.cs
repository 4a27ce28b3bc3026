/*
 * Holds static delegate slots through which other code supplies the UI for network errors, loading
 * masks, timeouts and message boxes. Each slot stays null until assigned, so callers must check it
 * before invoking.
 */
namespace NetWork.Layer
{
    public class NetError
    {
        public delegate void CreateNetError(string error);
        public static CreateNetError m_CreateNetError;
        public delegate void CreatMask();
        public static CreatMask m_CreateMask;
        public delegate void ClearMask();
        public static ClearMask m_ClearMask;
        public delegate void CreateTimeOut();
        public static CreateTimeOut m_CreateTimeOut;//网络
        public delegate void BoxComfirm();

        public delegate void IsBoxComfirm(bool ok);

        public delegate void CreateMessageBoxWithCofirmAndCancelButton(string title, string content, string closeBtn, IsBoxComfirm isBoxComfirm);

        public static CreateMessageBoxWithCofirmAndCancelButton m_CreateMessageBoxWithCofirmAndCancelButton;

        public delegate void CreateOneDelMsgBox(string error, BoxComfirm boxComfirm);

        public static CreateOneDelMsgBox m_CreateOneDelMsgBox;
    }
}
