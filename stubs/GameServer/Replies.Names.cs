// Part of the game server stand-in: role creation's random names. A CSRandomNicknames request gets a
// few names drawn at random from names.txt beside the stand-in (one a line, copied to its bin folder at build),
// less those a player of the server already has (social.txt's and the roles that clients made). The role page
// keeps the names by the hero it asked for and shows them one at a time, asking again when they are used up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CysaVel.PB;

public partial class Replies
{
    const int NamesDrawn = 5;
    static readonly List<string> s_nameList = ReadNames();
    readonly Random m_nameDraws = new Random();

    static List<string> ReadNames()
    {
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "names.txt");
        if (!File.Exists(path)) return new List<string>();
        return File.ReadAllLines(path).Select(line => line.Trim()).Where(line => line.Length > 0 && !line.StartsWith("#", StringComparison.Ordinal)).ToList();
    }

    void FeatureNames(object request, object reply)
    {
        if (!(request is CSRandomNicknames)) return;
        HashSet<string> taken = new HashSet<string>(Players().Select(p => p.Name));
        List<string> names = s_nameList.Where(name => !taken.Contains(name)).OrderBy(name => m_nameDraws.Next()).Take(NamesDrawn).ToList();
        ((SCRandomNicknames)reply).nicknames.AddRange(names);
        Program.Log("names: hero " + ((CSRandomNicknames)request).heroId + " gets " + string.Join(", ", names));
    }
}
