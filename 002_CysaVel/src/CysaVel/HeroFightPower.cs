/*
 * Holds a hero's five fight-power figures as private integers that change only through the
 * InitData overloads or UpdateData. Values can come from the protocol message, five separate
 * arguments or an array, and each path overwrites all five fields at once. EqualTo compares two
 * instances field by field, and ToString formats them as text.
 */
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// 英雄战斗力的数据存储。
    /// </summary>
    public class HeroFightPower
    {
        /// <summary>
        /// All five fields start at zero, so an instance that is never initialised reports zero for
        /// every figure.
        /// </summary>
        private int m_baseValue = 0;  //基础战斗力的值
        private int m_mmoValue = 0;   //争霸的战斗力的值
        private int m_fubenValue = 0; //副本的战斗力的值
        private int m_arenaValue = 0; //竞技场的战斗力的值
        private int m_breakThroughValue = 0; //突破之战斗力的值

        /// <summary>
        /// 公开的基础战斗力的数据。
        /// </summary>
        public int BaseValue
        {
            get { return m_baseValue; }
        }

        /// <summary>
        /// 公开的跨服世界争霸的战斗力的数据。
        /// </summary>
        public int MMOValue
        {
            get { return m_mmoValue; }
        }

        /// <summary>
        /// 公开的副本的战斗力的数据。
        /// </summary>
        public int FubenValue
        {
            get { return m_fubenValue; }
        }

        /// <summary>
        /// 公开的竞技场的战斗力的数据。
        /// </summary>
        public int ArenaValue
        {
            get { return m_arenaValue; }
        }

        /// <summary>
        /// 公开的突破的战斗力的数据。
        /// </summary>
        public int BreakThroughValue
        {
            get { return m_breakThroughValue; }
        }

        public HeroFightPower() { }

        /// <summary>
        /// 根据proto协议的类型初始化数据。
        /// </summary>
        /// <param name="fightPower"></param>
        public void InitData(HeroFightPowerValue fightPower)
        {
            // A null message returns early and leaves the current values unchanged rather than
            // resetting them to zero.
            if (fightPower == null)
            {
                return;
            }
            m_baseValue = fightPower.fightPower;
            m_mmoValue = fightPower.mmoFightPower;
            m_fubenValue = fightPower.fubenFightPower;
            m_arenaValue = fightPower.arenaFightPower;
            m_breakThroughValue = fightPower.breakThroughFightPower;
        }

        /// <summary>
        /// 更新战斗力的数据。
        /// </summary>
        /// <param name="fightPower"></param>
        public void UpdateData(HeroFightPowerValue fightPower)
        {
            // Updating is the same full overwrite as initialising, with no partial or incremental
            // change.
            InitData(fightPower);
        }

        /// <summary>
        /// 注意个顺序
        /// </summary>
        /// <param name="baseValue"></param>
        /// <param name="mmoValue"></param>
        /// <param name="fubenValue"></param>
        /// <param name="arenaValue"></param>
        /// <param name="breakThroughValue"></param>
        public void InitData(
            int baseValue, 
            int mmoValue, 
            int fubenValue, 
            int arenaValue, 
            int breakThroughValue)
        {
            // Arguments are stored in parameter order, and because all five are int, swapped
            // arguments still compile and store the wrong figures.
            m_baseValue = baseValue;
            m_mmoValue = mmoValue;
            m_fubenValue = fubenValue;
            m_arenaValue = arenaValue;
            m_breakThroughValue = breakThroughValue;
        }

        /// <summary>
        /// The array layout differs from the five-argument overload, with index 1 as fuben and
        /// index 2 as mmo. For {10,20,30,40,50} the result is base 10, fuben 20, mmo 30, arena 40,
        /// breakThrough 50. A null array throws NullReferenceException, and a short array throws
        /// IndexOutOfRangeException after the earlier fields are already written.
        /// </summary>
        public void InitData(int[] values)
        {
            m_baseValue = values[0];
            m_mmoValue = values[2];
            m_fubenValue = values[1];
            m_arenaValue = values[3];
            m_breakThroughValue = values[4];
        }

        /// <summary>
        /// 对比两个英雄的战斗力数据是否相等。
        /// </summary>
        /// <param name="heroFightPower"></param>
        /// <returns></returns>
        public bool EqualTo(HeroFightPower heroFightPower)
        {
            // A null argument counts as unequal, and the checks stop at the first differing
            // figure. This is separate from object.Equals, which is not overridden here.
            if (heroFightPower == null)
            {
                return false;
            }
            if (BaseValue != heroFightPower.BaseValue)
            {
                return false;
            }
            if (FubenValue != heroFightPower.FubenValue)
            {
                return false;
            }
            if (MMOValue != heroFightPower.MMOValue)
            {
                return false;
            }
            if (ArenaValue != heroFightPower.ArenaValue)
            {
                return false;
            }
            if (BreakThroughValue != heroFightPower.BreakThroughValue)
            {
                return false;
            }
            return true;
        }

        public override string ToString()
        {
            // Each figure goes on its own line, and every line after the first starts with a
            // space.
            string text = string.Format(
                "base:{0}\n mmo:{1}\n fuben:{2}\n arena:{3}\n breakThrough:{4}",
                BaseValue, MMOValue, FubenValue, ArenaValue, BreakThroughValue);
            return text;
        }
    }
}
