using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace CysaVel.Tests
{
    // The tables load as text assets under the stand-in's data folder: <DataFolder>/Resources/Dict/*.txt.
    [Collection("StandInHost")]
    public class DictTests : IDisposable
    {
        readonly string m_oldFolder = StandInHost.DataFolder;
        readonly string m_folder = Path.Combine(Path.GetTempPath(), "dicttests_" + Guid.NewGuid().ToString("N"));

        public DictTests()
        {
            Directory.CreateDirectory(Path.Combine(m_folder, "Resources", "Dict"));
            StandInHost.DataFolder = m_folder;
        }

        public void Dispose()
        {
            StandInHost.DataFolder = m_oldFolder;
            Directory.Delete(m_folder, true);
        }

        void WriteTable(string fileName, string text)
        {
            File.WriteAllText(Path.Combine(m_folder, "Resources", "Dict", fileName), text);
        }

        [Fact]
        public void TableLoadsRowsFromItsFile()
        {
            // Columns are tab-separated and list columns are split on '|': row 7 gives steps 701,
            // 702, 703, one key step 702, and an empty equip column that loads as an empty array.
            WriteTable("guide_unit.txt", "7\t701|702|703\t702\t\t1\tfirst battle\n8\t801\t801\t3|4\t0\tsecond\n");
            string finished = null;

            DictGuideUnit table = DictDataManager.Instance.dictGuideUnit;
            table.Load("Dict", file => finished = file);

            Assert.Equal("guide_unit.txt", finished);
            DictGuideUnit.Model row = table.GetModel(7);
            Assert.Equal(new[] { 701, 702, 703 }, row.guide_steps);
            Assert.Equal(new[] { 702 }, row.key_steps);
            Assert.Empty(row.equip_unit_ids);
            Assert.Equal(1, row.canJump);
            Assert.Equal("first battle", row.desc);
            Assert.Equal(new[] { 3, 4 }, table.GetModel(8).equip_unit_ids);
            Assert.Null(table.GetModel(9));
        }

        [Fact]
        public void RepeatedKeyKeepsFirstRowAndLogsTheSecond()
        {
            // Key 1 appears twice and the blank fourth line comes before row 3, so only keys 1 and
            // 2 should load.
            WriteTable("action_icon.txt", "1\tidle\n1\trun\n2\twalk\n\n3\tafter_blank\n");
            DictActionIcon table = new DictActionIcon();
            StringWriter errors = new StringWriter();
            TextWriter oldError = Console.Error;
            // The error stream is captured so the duplicate-key log can be checked, and it is
            // restored in finally so later tests write to the real stream.
            Console.SetError(errors);
            try
            {
                table.Load("Dict/", null);
            }
            finally
            {
                Console.SetError(oldError);
            }

            Assert.Equal("idle", table.GetModel(1).resName);
            Assert.Equal("walk", table.GetModel(2).resName);
            Assert.Contains("DictActionIcon Parse:Same Key = 1", errors.ToString());
            // A blank row ends the table.
            Assert.Null(table.GetModel(3));
        }

        [Fact]
        public void HeroGatherTableEndsAtATrailingBlankLine()
        {
            // The fourth column is hp, 120 here; the trailing blank line must not add a second,
            // empty row.
            WriteTable("hero_gather_attri_data.txt", "10010001\t1001\t1\t120\t15\t8\t6\t0\t0\t0\t0\t0\t0\t0\t0\n\n");
            DictHeroGatherAttriDataManager table = new DictHeroGatherAttriDataManager();

            table.Load(string.Empty, null);

            Assert.Equal(120, table.GetModel(10010001).hp);
            Assert.Single(table.Dict);
        }
    }
}
