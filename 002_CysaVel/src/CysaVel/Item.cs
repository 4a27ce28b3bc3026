/// <summary>
///  物品系统 物品
/// </summary>

namespace CysaVel
{
    /// <summary>
    /// Identifies a thing by class id and object id, with a count; FubenDropItem extends it.
    /// </summary>
    public class Item
    {
        protected DictClassEnum m_classId;                                                       //物品类型
        protected int m_objId;                                                                      //物品id(具体那个副本、商品、英雄、武器id)
        protected int m_num;                                                                        //物品数量

        /// <summary>
        /// The default is class Player with id and count 0, the same value GetItemBySelectedItem
        /// returns for null input.
        /// </summary>
        public Item()
        {
            m_classId = DictClassEnum.Player;
            m_objId = 0;
            m_num = 0;
        }

        public Item(int classId, int objId, int num)
        {
            // The int is cast with no range check, so a value outside DictClassEnum is kept as it
            // is.
            m_classId = (DictClassEnum)classId;
            m_objId = objId;
            m_num = num;
        }

        public Item(DictClassEnum classId, int objId, int num)
        {
            m_classId = classId;
            m_objId = objId;
            m_num = num;
        }

        /// <summary>
        /// The two-argument forms set the count to 0.
        /// </summary>
        public Item(int classId, int objId)
        {
            m_classId = (DictClassEnum)classId;
            m_objId = objId;
            m_num = 0;
        }

        public Item(DictClassEnum classId, int objId)
        {
            m_classId = classId;
            m_objId = objId;
            m_num = 0;
        }
        
        public Item(PB.SelectedItem item)
        {
            m_classId = (DictClassEnum)item.classId;
            m_objId = item.objId;
            m_num = item.number;
        }

        public bool IsSame(Item item)
        {
            // Compares class and object ids only, so items with different counts still match.
            return ClassId == item.ClassId && ObjId == item.ObjId;
        }

        #region Prop
        public int ClassId
        {
            get { return (int)m_classId; }
            set { m_classId = (DictClassEnum)value; }
        }

        public int ObjId
        {
            get { return m_objId; }
            set { m_objId = value; }
        }

        public int Num
        {
            get { return m_num; }
            set { m_num = value; }
        }
        #endregion

        #region Method
        public static Item GetItemBySelectedItem(PB.SelectedItem info)
        {
            Item reward = new Item();
            // A null record gives the default item rather than null.
            if (info == null)
                return reward;

            reward.m_classId = (DictClassEnum)info.classId;
            reward.m_objId = info.objId;
            reward.m_num = info.number;
            return reward;
        }

        public PB.SelectedItem ToSelectedItem()
        {
            // The inverse of the SelectedItem constructor: class, object id and count map back one
            // to one.
            PB.SelectedItem item = new PB.SelectedItem();
            item.classId = (int)m_classId;
            item.objId = m_objId;
            item.number = m_num;

            return item;
        }

        public static Item GoodsToItem(int goodsId, int num)
        {
            Item item= new Item(DictClassEnum.Goods, goodsId, num);
            return item;
        }

        /// <summary>
        /// 获得品质
        /// </summary>
        /// <returns></returns>
        public int GetQuality()
        {
            // Player gives 1 and Goods reads the goods row's quality id. Hero and every other
            // class fall through to 1.
            switch(m_classId)
            {
                case DictClassEnum.Player:
                    return 1;
                case DictClassEnum.Goods:
                    return Goods.GetGoodsModel(m_objId).goodsQualityId;                
                case DictClassEnum.Hero:
                    break;
                default:
                    break;
            }

            return 1;
        }
        #endregion
    }
}
