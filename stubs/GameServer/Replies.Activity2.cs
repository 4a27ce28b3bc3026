// Part of the game server stand-in: the activity page's wealth box, membership shop, props exchange, one-rmb
// buy, count activity and count welfare (issue #40), and the limit hero lottery's rank rewards and score boxes
// (Replies.Heroes.cs). What each activity offers comes from activity2.txt beside the stand-in (found above its
// bin folder); what the role took is kept per role. The stand-in computes no game rule and never reports a
// payment paid.
using System;
using System.Collections.Generic;
using System.IO;
using CysaVel;
using CysaVel.PB;

public partial class Replies
{
    // activity2.txt's entries, each its words after the kind; read once.
    List<string[]> m_activity2;

    List<string[]> Activity2(string kind)
    {
        if (m_activity2 == null)
        {
            m_activity2 = new List<string[]>();
            string path = null;
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null && path == null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "activity2.txt"))) path = Path.Combine(dir.FullName, "activity2.txt");
            if (path != null)
                foreach (string line in File.ReadAllLines(path))
                    if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#", StringComparison.Ordinal)) m_activity2.Add(line.Split('\t'));
        }
        return m_activity2.FindAll(w => w[0] == kind);
    }

    static SingleObject GoodsObject(string goods, string number)
    {
        return new SingleObject { classId = (int)DictClassEnum.Goods, objId = int.Parse(goods), valNum = int.Parse(number) };
    }

    // Goods given to the role: into its bag (the item change goes with the reply).
    void GiveGoods(SingleObject goods)
    {
        Bag bag;
        if (m_bags.TryGetValue(m_current.PlayerId, out bag)) Change(bag, goods.objId, (int)goods.valNum);
    }

    void FeatureActivity2(object request, object reply)
    {
        if (m_current == null) return;
    }
}
