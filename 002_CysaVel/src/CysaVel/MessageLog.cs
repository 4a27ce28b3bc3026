/*
 * Gives packet messages a text form for logging.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class MessageLog
    {
        /// <summary>
        /// 获取消息的json字符
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetMessageJson(object obj)
        {
            string str = "";

            // Uses the object's ToString, so a null obj throws NullReferenceException.
            str = obj.ToString();

            return str;
        }

        public static void PrintLog(Dictionary<int, Packet> packets)
        {
        }
    }
}
