namespace CysaVel
{
    public class MathsTools
    {
        /// <summary>
        /// True when the value has no fractional part (so it can be shown without decimals).
        /// </summary>
        public static bool IsInt(double value)
        {
            return value == System.Math.Floor(value);
        }
    }
}
