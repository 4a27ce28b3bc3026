/*
 * Stores the player's currency balances in one Int64 array indexed by EconomyEnum, filled from an
 * InstPlayerEconomy message and then patched by server item changes. PropIdToEconomyId translates
 * server prop ids to array slots before any lookup or update, and EconomyidToPropid maps the other
 * way. An unmapped prop id becomes -1, which GetValue answers with 0 and the update methods skip.
 * RubyRecharg and RubyBind have no prop id mapping in either direction, so they change only
 * through InitData and SyncRechargeRuby.
 */
using System;
using System.Linq;
using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
    public class PlayerEconomy
    {
        /// <summary>
        /// One slot per EconomyEnum value below Count. Slots that InitData does not fill, such as
        /// LiZhi, LiMing, ShengWang and GongXun, stay 0 until an update arrives.
        /// </summary>
        private Int64[] m_economy = new Int64[(int)EconomyEnum.Count];
        public PlayerEconomy()
        {

        }

        public void InitData(CysaVel.PB.InstPlayerEconomy playerEconomy)
        {
            // The RubyGive slot takes the message's plain ruby field, separate from the recharge
            // and bound ruby slots.
            m_economy[(int)EconomyEnum.RubyGive] = playerEconomy.ruby;
            m_economy[(int)EconomyEnum.RubyRecharg] = playerEconomy.rechargeRuby;
            m_economy[(int)EconomyEnum.RubyBind] = playerEconomy.bindRuby;
            m_economy[(int)EconomyEnum.Gold] = playerEconomy.gold;
            m_economy[(int)EconomyEnum.Pvp] = playerEconomy.pvpPoint;
            m_economy[(int)EconomyEnum.BreakthroughMoney] = playerEconomy.breakthroughMoney;
            m_economy[(int)EconomyEnum.JunGong] = playerEconomy.junGong;
            m_economy[(int)EconomyEnum.JunGongDay] = playerEconomy.junGongDay;
            m_economy[(int)EconomyEnum.ZhenFaPoint] = playerEconomy.zhenFaPoint;
            m_economy[(int)EconomyEnum.EquipShopFragment] = playerEconomy.equipShopFragment;
            m_economy[(int)EconomyEnum.GuildPoint] = playerEconomy.guildMoney;
            m_economy[(int)EconomyEnum.TianTiPoint] = playerEconomy.tiantiCoin;
        }

        public Int64 GetValue(EconomyEnum type)
        {
            Int64 ret = 0;

            // Out-of-range types, including -1 from an unmapped prop id, log an error and return 0
            // instead of indexing the array.
            if (type < 0 || type >= EconomyEnum.Count)
            {
                LogFact.Inst().LogError("Not Find EconomyEnum:" + type);
                ret = 0;
            }
            else
            {
                ret = m_economy[(int)type];
            }
            return ret;
        }

        public Int64 GetValueByObjId(int propId)
        {
            // An unmapped id becomes -1 here, so the caller gets 0 after both a warning and an
            // error log.
            int id = PropIdToEconomyId(propId);

            return GetValue((EconomyEnum)id);
        }

        public void UpdateValue(int propId, Int64 num)
        {
            // An unmapped prop id gives -1, and the update is dropped after the warning.
            int play_type = PropIdToEconomyId(propId);

            if (play_type < 0 || play_type > (int)EconomyEnum.Count)
            {
                return;
            }

            m_economy[play_type] = num;
        }

        public void UpdateValueCheck(int propId, Int64 num, Int64 delta)
        {
            int play_type = PropIdToEconomyId(propId);

            if (play_type < 0 || play_type > (int)EconomyEnum.Count)
            {
                return;
            }


            // Checks that the stored value plus delta equals the server's final value. A mismatch
            // is only logged, and num is stored either way: stored 100 with delta 20 and final 130
            // logs an error and keeps 130.
            if (m_economy[play_type] + delta != num)
            {
                CysaVel.LogFact.Inst().LogError("Player Economy Update Is Not Sync:id=" + propId + " delta=" + delta);
            }
            m_economy[play_type] = num;
        }
        /// <summary>
        /// EconomyEnum和PropIdDefine转换
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static int EconomyidToPropid(EconomyEnum e)
        {
            // Returns -1 with a warning for values that have no prop id, including RubyRecharg and
            // RubyBind. LiZhi maps to DictPropEnum.Exp.
            int id = -1;
            switch (e)
            {
                case EconomyEnum.RubyGive:
                    id = (int)DictPropEnum.Ruby;
                    break;
                case EconomyEnum.Gold:
                    id = (int)DictPropEnum.Gold;
                    break;
                case EconomyEnum.Pvp:
                    id = (int)DictPropEnum.PVPPoint;
                    break;
                case EconomyEnum.BreakthroughMoney:
                    id = (int)DictPropEnum.BreakthroughMoney;
                    break;
                case EconomyEnum.JunGong:
                    id = (int)DictPropEnum.JunGong;
                    break;
                case EconomyEnum.JunGongDay:
                    id = (int)DictPropEnum.JunGongToday;
                    break;
                case EconomyEnum.ZhenFaPoint:
                    id = (int)DictPropEnum.ZhenFaPoint;
                    break;
                case EconomyEnum.EquipShopFragment:
                    id = (int)DictPropEnum.EquipShopFragment;
                    break;
                case EconomyEnum.GuildPoint:
                    id = (int)DictPropEnum.GuildMoney;
                    break;
                case EconomyEnum.LiZhi:
                    id = (int)DictPropEnum.Exp;
                    break;
                case EconomyEnum.LiMing:
                    id = (int)DictPropEnum.LiMing;
                    break;
                case EconomyEnum.ShengWang:
                    id = (int)DictPropEnum.ShengWang;
                    break;
                case EconomyEnum.GongXun:
                    id = (int)DictPropEnum.GongXun;
                    break;
                case EconomyEnum.TianTiPoint:
                    id = (int)DictPropEnum.TiantiCoin;
                    break;
                default:
                    LogFact.Inst().LogWarning("请补充propId的转化:" + e);
                    break;
            }

            return id;
        }

        /// <summary>
        /// 通过propid 得到经济
        /// </summary>
        /// <param name="propId"></param>
        /// <returns></returns>
        public static int PropIdToEconomyId(int propId)
        {
            // Inverse of EconomyidToPropid for the mapped values. DictPropEnum.Exp maps to the
            // LiZhi slot, although Player.SyncItemChange handles Exp before it reaches the
            // economy.
            int economyId = -1;
            switch (propId)
            {
                case (int)DictPropEnum.Ruby:
                    economyId = (int)EconomyEnum.RubyGive;
                    break;
                case (int)DictPropEnum.Gold:
                    economyId = (int)EconomyEnum.Gold;
                    break;
                case (int)DictPropEnum.PVPPoint:
                    economyId = (int)EconomyEnum.Pvp;
                    break;
                case (int)DictPropEnum.BreakthroughMoney:
                    economyId = (int)EconomyEnum.BreakthroughMoney;
                    break;
                case (int)DictPropEnum.JunGong:
                    economyId = (int)EconomyEnum.JunGong;
                    break;
                case (int)DictPropEnum.JunGongToday:
                    economyId = (int)EconomyEnum.JunGongDay;
                    break;
                case (int)DictPropEnum.ZhenFaPoint:
                    economyId = (int)EconomyEnum.ZhenFaPoint;
                    break;
                case (int)DictPropEnum.EquipShopFragment:
                    economyId = (int)EconomyEnum.EquipShopFragment;
                    break;
                case (int)DictPropEnum.Exp:
                    economyId = (int)EconomyEnum.LiZhi;
                    break;
                case (int)DictPropEnum.LiMing:
                    economyId = (int)EconomyEnum.LiMing;
                    break;
                case (int)DictPropEnum.ShengWang:
                    economyId = (int)EconomyEnum.ShengWang;
                    break;
                case (int)DictPropEnum.GuildMoney:
                    economyId = (int)EconomyEnum.GuildPoint;
                    break;
                case (int)DictPropEnum.GongXun:
                    economyId = (int)EconomyEnum.GongXun;
                    break;
                case (int)DictPropEnum.TiantiCoin:
                    economyId = (int)EconomyEnum.TianTiPoint;
                    break;
                default:
                    LogFact.Inst().LogWarning("请补充propId的转化:" + propId);
                    break;
            } return economyId;
        }
        public void SyncRechargeRuby(int preValue, int curValue)
        {
            m_economy[(int)EconomyEnum.RubyRecharg] = curValue;
        }
    }
}
