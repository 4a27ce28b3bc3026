/// <summary>
/// 副本掉落物品
/// </summary>

namespace CysaVel
{
    /// <summary>
    /// An Item built from a server drop record, which also records the copy and the enemy in it
    /// that produced the drop.
    /// </summary>
    public class FubenDropItem : Item
    {
        private int m_copyId;
        private int m_copyEnemyId;

        public int CopyId
        {
            get { return m_copyId; }
            set { m_copyId = value; }
        }

        public int CopyEnemyId
        {
            get { return m_copyEnemyId; }
            set { m_copyEnemyId = value; }
        }

        /// <summary>
        /// The base class takes class, object and count from info.dropItem; the two ids come from
        /// the same record.
        /// </summary>
        public FubenDropItem(PB.FubenDropInfo info)
            : base(info.dropItem)
        {
            m_copyId = info.fubenId;
            m_copyEnemyId = info.fubenEnemyId;
        }


    }
}
