/*
 * Derives a message signature from a message body, a timestamp and a session key. Each input is
 * scrambled with small per-byte arithmetic into the range 0 to 127, the results are concatenated,
 * and the MD5 of that buffer is returned as lowercase hex text bytes. Genrate drives the chain:
 * the transformed time supplies the multiplier for the message and the salt, and the last two
 * transformed salt bytes set the parameters for the session key step. No state changes between
 * calls, so the same inputs always give the same signature.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CysaVel
{
    public class GenrateSig
    {
        /// <summary>
        /// Salt mixed into every signature. Genrate reads the last two bytes of its transformed
        /// form, so it must have at least two ASCII characters.
        /// </summary>
        private static string sig = "SIGNATURE_SALT_PLACEHOLDER";

        /// <summary>
        /// 生成消息签名
        /// </summary>
        /// <param name="msg">消息内容byte</param>
        /// <param name="lTime">当前时间</param>
        /// <param name="sessionKey">账号登录后拿到的sessionKey</param>
        /// <returns></returns>
        public static byte[] Genrate(byte[] msg, long lTime, byte[] sessionKey)
        {
            //把传入的时间转换为byte
            byte[] timeByte = System.Text.Encoding.Default.GetBytes(lTime.ToString());

            byte[] tempMsg = null;
            Print(msg, "msg");
            Print(timeByte, "time");
            Print(sessionKey, "sessionKey");

            // This divisor, 1 to 3 depending on message length, decides how much of the
            // transformed message enters the hash. For example, a 10-byte message gives 10 % 3 + 1
            // = 2, so only the first 5 bytes of newMsg are used.
            int msgPlusVar = msg.Length % 3 + 1;
            //计算值逻辑
            byte[] newTime = ConvertBytesValue1(timeByte);
            //计算值逻辑
            {
                // An empty body is replaced by the raw time digits. Because msgPlusVar is then 1,
                // the whole transformed time text stands in for the message.
                if (msg.Length == 0)
                {
                    tempMsg = timeByte;
                }
                else
                {
                    tempMsg = msg;
                }
            }

            // The last transformed time byte (0 to 127) seeds the multiplier for both the message
            // and the salt. lTime.ToString() always has at least one character, so this index is
            // valid.
            byte[] newMsg = ConvertBytesValue2(tempMsg, newTime[timeByte.Length - 1]);

            byte[] newSig = ConvertBytesValue2(System.Text.Encoding.ASCII.GetBytes(sig), newTime[timeByte.Length - 1]);

            {
                // An empty session key is replaced by the transformed time, so the key block is
                // never empty; a null key throws here.
                if (sessionKey.Length == 0)
                {
                    sessionKey = newTime;
                }
            }

            byte[] newSessionKey = ConvertBytesValue3(sessionKey, newSig[newSig.Length - 2], newSig[newSig.Length - 1]);


            Print(newTime, "newTime");
            Print(newMsg, "newMsg");
            Print(newSig, "newSig");
            Print(newSessionKey, "newSessionKey");

            // The hashed buffer has a fixed layout: truncated message, then time, salt and session
            // key, each copied at the running offset. Changing this order changes every signature.
            int totalLength = newMsg.Length / msgPlusVar + newTime.Length + newSig.Length + newSessionKey.Length;

            byte[] msgData = new byte[totalLength];

            System.Buffer.BlockCopy(newMsg, 0, msgData, 0, newMsg.Length / msgPlusVar);
            System.Buffer.BlockCopy(newTime, 0, msgData, newMsg.Length / msgPlusVar, newTime.Length);
            System.Buffer.BlockCopy(newSig, 0, msgData, newMsg.Length / msgPlusVar + newTime.Length, newSig.Length);
            System.Buffer.BlockCopy(newSessionKey, 0, msgData, newMsg.Length / msgPlusVar + newTime.Length + newSig.Length, newSessionKey.Length);

            Print(msgData, "merge");

            byte[] msgDataMd5 = ToMd5(msgData);

            return msgDataMd5;
        }

        /// <summary>
        /// 求传入byte[]的md5的byte[]
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] ToMd5(byte[] data)
        {
            // Hashes with MD5, then renders the 16 digest bytes as 32 lowercase hex characters and
            // returns those characters as bytes instead of the raw digest.
            MD5CryptoServiceProvider md5CryptoService = new MD5CryptoServiceProvider();

            byte[] tempData = md5CryptoService.ComputeHash(data);
            byte[] result = tempData;

            Print(result, "md5Byte");

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < result.Length; i++)
            {
                sb.Append(result[i].ToString("x2"));//小写
            }



            return System.Text.Encoding.Default.GetBytes(sb.ToString());
        }

        /// <summary>
        /// 算法一 转换byte[]数据 对byte[]数组每一个值都进行强逻辑转换
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] ConvertBytesValue1(byte[] data)
        {
            byte[] newData = new byte[data.Length];

            for (int i = 0; i < data.Length; i++)
            {
                // For time digits (48 to 57) this gives 71 to 80. For example, '1' (49) at i = 0
                // gives 128 - 49 = 79, then (79 + 0 + 13) * 1 % 128 = 92.
                newData[i] = (byte)(128 - data[i]);
                newData[i] = (byte)((newData[i] + i + 13) * (i + 1) % 128);
                newData[i] = ByteTo128(newData[i]);
            }

            return newData;
        }

        /// <summary>
        /// 算法二 转换byte[]数据 对byte[]数组每一个值都进行强逻辑转换
        /// </summary>
        /// <param name="data"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static byte[] ConvertBytesValue2(byte[] data, int param)
        {
            byte[] newData = new byte[data.Length];

            for (int i = 0; i < data.Length; i++)
            {
                // The product is computed as an int and reduced modulo 128 before the cast, so
                // each output byte is 0 to 127. For example, data 65 at i = 2 with param 3 gives
                // (67 * 4) % 128 = 12.
                newData[i] = (byte)((data[i] + i) * (param + 1) % 128);
                newData[i] = ByteTo128(newData[i]);
            }

            return newData;
        }

        /// <summary>
        /// 算法三 转换byte[]数据 对byte[]数组每一个值都进行强逻辑转换
        /// </summary>
        /// <param name="data"></param>
        /// <param name="param1"></param>
        /// <param name="param2"></param>
        /// <returns></returns>
        public static byte[] ConvertBytesValue3(byte[] data, int param1, int param2)
        {
            byte[] newData = new byte[data.Length];

            for (int i = 0; i < data.Length; i++)
            {
                // Each byte is scaled by param1 plus its index and shifted by param2 before
                // reducing modulo 128. For example, data 10, i = 1, param1 5 and param2 7 give (10
                // * 6 + 7) % 128 = 67.
                newData[i] = (byte)((data[i] * (param1 + i) + param2) % 128);
                newData[i] = ByteTo128(newData[i]);
            }

            return newData;
        }

        /// <summary>
        /// byte转换为0到127之间的值
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static byte ByteTo128(byte b)
        {
            int i = b;

            if (i < 0)
            {
                i += 128;
            }

            // Returns the input reduced modulo 128, so 200 becomes 72 and values below 128 pass
            // through unchanged.
            return (byte)(i % 128);

        }

        public static void Print(byte[] data, string name)
        {
        }
    }
}
