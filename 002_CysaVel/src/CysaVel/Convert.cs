/*
 * Static helpers that parse numeric strings, such as server values, into int, long, float or
 * double. They return 0 on failure, and IsNumber checks whether a string parses at all.
 */
using UnityEngine;

namespace CysaVel
{
	public class Convert  
	{
		    #region 转换
	    /// <summary>
		/// 验证数据能否进行转换
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static bool IsNumber(string str)
	    {
			//确认是否有小数点
			if(str.Contains("."))
			{
				// A dot selects float parsing and anything else selects int parsing, so "1e5" or a
				// value beyond int range reports false. A null string throws at Contains.
				float f = 0;
				if(float.TryParse(str,out f))
				{
					return true;
				}
				return false;
			}
			else
			{
			int i=0;
				if(int.TryParse(str,out i))
				{
					return true;
				}
				return false;
			}
		}
			/// <summary>
		/// 适用于服务器传过来的数据
		/// </summary>
		/// <param name="str"></param>
        /// <returns></returns>
		public static int ToInt(string str)
	    {
			//确认是否有小数点
			if(str.Contains("."))
			{
				// Input with a dot is parsed as double and then cast, which truncates toward zero:
				// "3.9" gives 3 and "-3.9" gives -3. Failures also give 0.
				double d=0;
				if(double.TryParse(str,out d))
				{
					return (int)d;
				}
				return 0;
			}
			else
			{
				int i = 0;
				if(int.TryParse(str,out i))
				{
					return i;
				}
				return 0;
			}
		}
		
		public static long ToLong(string str)
		{
			//确认是否有小数点
			if(str.Contains("."))
			{
				double d=0;
				if(double.TryParse(str,out d))
				{
					return (long)d;
				}
				return 0;
			}
			else
			{
				long i = 0;
				if(long.TryParse(str,out i))
				{
					return i;
				}
				return 0;
			}
		}

        public static float ToFloat(string str)
        {
                float i = 0.0f;
                if (float.TryParse(str, out i))
                {
                    return i;
                }
                return 0.0f;
        }

        public static double ToDouble(string str)
        {
            double i = 0.0f;
            if (double.TryParse(str, out i))
            {
                return i;
            }
            return 0.0f;
        }

      
 
		#endregion 

    }

}
