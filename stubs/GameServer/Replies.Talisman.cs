// The game server's stand-in, its talisman part: the material that unlocks a hero's talisman slot (one
// fodder, goods 30101, which the role holds five of). It computes no game rules.
using CysaVel.PB;

public partial class Replies
{
    void FeatureTalisman(object request, object reply)
    {
        if (reply is SCGetPlayerOtherGrowInfo)
            ((SCGetPlayerOtherGrowInfo)reply).unlockItemList.Add(new SelectedItem { classId = (int)DictClassEnum.Goods, objId = 30101, number = 1 });
    }
}
