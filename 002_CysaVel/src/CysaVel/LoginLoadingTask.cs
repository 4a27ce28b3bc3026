/*
 * Maps each step of the login loading screen to a localized description and a progress percentage,
 * both chosen by a switch on TaskEnum. Desc gets its text through Text, which looks it up in the
 * language group "loginLoading". Process returns a fixed number from 20 up to 100. A TaskEnum
 * value that has no case in a switch is logged as a warning and yields an empty string or 0.
 */
namespace CysaVel
{
    /// <summary>
    /// 登录loading阶段任务
    /// </summary>
    public class LoginLoadingTask
    {
        public LoginLoadingTask()
        { 
        }

        // 任务唯一ID，用来触发
        public enum TaskEnum
        {
            DictInit,
            NetInit,
            SDKInit,
            CheckVersion,
            /// <summary>
            /// Process gives PreBattle 90 and ResDataProcess 80, so the progress order comes from
            /// the numbers in Process, not from the order declared here.
            /// </summary>
            PreBattle,
            ResDataProcess,
            End,
        }

        // 获取任务描述文本
        public static string Desc(TaskEnum task)
        {
            // The key stays empty only when the default branch runs, for example for an integer
            // cast to TaskEnum that matches no member.
            string key = string.Empty;
            switch(task)
            {
                case TaskEnum.DictInit:
                    key =  Text("dictInit");
                    break;
                case TaskEnum.ResDataProcess:
                    key =  Text("resDataProcess");
                    break;
                case TaskEnum.NetInit:
                    key =  Text("netInit");
                    break;
                case TaskEnum.SDKInit:
                    key =  Text("sdkInit");
                    break;
                case TaskEnum.CheckVersion:
                    key =  Text("checkVersion");
                    break;
                case TaskEnum.PreBattle:
                    key =  Text("preBattle");
                    break;
                case TaskEnum.End:
                    key =  Text("end");
                    break;
                default:
                    LogFact.Inst().LogWarning("LoginLoadingTask需要添加描述文本："+ task);
                    break;
            }
            return key;
        }

        // 获取进度值
        public static int Process(TaskEnum task)
        {
            switch (task)
            {
                case TaskEnum.DictInit:
                    return 20;
                case TaskEnum.NetInit:
                    return 30;
                case TaskEnum.SDKInit:
                    return 50;
                case TaskEnum.CheckVersion:
                    return 60;
                case TaskEnum.ResDataProcess:
                    return 80;
                case TaskEnum.PreBattle:
                    return 90;
                case TaskEnum.End:
                    return 100;
                default:
                    LogFact.Inst().LogWarning("LoginLoadingTask需要添加进度值："+ task);
                    return 0;
            }
        }

        /// <summary>
        /// Every description is read from the same "loginLoading" group, and the task's own key is
        /// passed through unchanged.
        /// </summary>
        static private string Text(string key)
        {
            return LanguageManager.Instance.GetText("loginLoading", key);
        }
    }
}
