/*
 * One reward of a gift tier. InitData copies the class, object id and count from a SelectedItem,
 * and UIConsumeCell later turns them into a Reward and an icon.
 */
using CysaVel.PB;

namespace CysaVel
{
    public class ConsumeItem
    {
        //1artifaceId,2股权id,3袖箭id,4弹弓id,5宝箱id
        public int classId { get; set; }

        //不同ClassId表示不同id，例如0资源，objId=0金币 1钻石 2能量 以此类推
        public int objId { get; set; }

        //获得数量
        public int number { get; set; }

        public void InitData(SelectedItem item)
        {
            classId = item.classId;
            objId = item.objId;
            number = item.number;
        }
    }
}
