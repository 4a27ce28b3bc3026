using System;
using System.IO;
using CysaVel;
using CysaVel.UI;
using UnityEngine;
using Xunit;

namespace CysaVel.Tests
{
    // A page opened through UIPageManager as the game opens it. Tables and texts are
    // files under <DataFolder>/Resources/Dict, and the views are prefab files beside them in the
    // stand-in's text form, holding what the page's code reads.
    [Collection("StandInHost")]
    public class UITests : IDisposable
    {
        readonly string m_oldFolder = StandInHost.DataFolder;
        readonly string m_folder = Path.Combine(Path.GetTempPath(), "uitests_" + Guid.NewGuid().ToString("N"));

        public UITests()
        {
            Directory.CreateDirectory(Path.Combine(m_folder, "Resources", "Dict"));
            Reset.To(m_folder);
        }

        public void Dispose()
        {
            Reset.To(m_oldFolder);
            Directory.Delete(m_folder, true);
        }

        void Write(string path, string text)
        {
            string file = Path.Combine(m_folder, "Resources", path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        // The UI root that UIManager builds its layers under, and the dialog page's view: the
        // objects its code holds in its fields.
        const string UIRootPrefab =
            ". UIRoot\n" +
            "Camera UnityEngine.Camera\n" +
            "CameraUIUltraBg UnityEngine.Camera\n" +
            "SkillEffectCamera UnityEngine.Camera\n" +
            "FakeBgCamera FakeBg\n";

        const string DialogPagePrefab =
            ". UIPanel CysaVel.UI.UIDialogPage\n" +
            "root\n" +
            "root/bg UISprite\n" +
            "root/touch UIWidget\n" +
            "root/content UILabel\n" +
            "root/contentRight UILabel\n" +
            "root/epBtns UIWidget\n" +
            "root/epBtns2 UIWidget\n" +
            "root/nameBg UISprite\n" +
            "root/nameBg/name UILabel\n" +
            "root/nameBgRight UISprite\n" +
            "root/nameBgRight/name UILabel\n" +
            "root/hero UIWidget\n" +
            "root/heroRight UIWidget\n" +
            ". m_pageType = COVER_SCREEN\n" +
            ". m_root = root\n" +
            ". m_bg = root/bg\n" +
            ". m_TouchBtn = root/touch\n" +
            ". m_content = root/content\n" +
            ". m_contentRight = root/contentRight\n" +
            ". m_epBtns = root/epBtns\n" +
            ". m_epBtns2 = root/epBtns2\n" +
            ". m_nameBg = root/nameBg\n" +
            ". m_nameBgRight = root/nameBgRight\n" +
            ". m_name = root/nameBg/name\n" +
            ". m_nameRight = root/nameBgRight/name\n" +
            ". m_hero = root/hero\n" +
            ". m_heroRight = root/heroRight\n";

        [Fact]
        public void EpisodeOpensTheDialogPageWithTheSpeakersTextOnItsSide()
        {
            // Step 3001 of episode 30 is spoken from the right (posId 2); its name and line are
            // text keys that the episode texts resolve.
            Write("Dict/episode_step.txt", "3001\t30\t1\tepisode|3001_name\t\tepisode|3001_line\t2\t0\t0\t1\n");
            Write("Dict/text_episode.txt", "episode|3001_name\tInnkeeper\nepisode|3001_line\tRooms are two silver a night.\n");
            Write("Dict/episode_model_equip.txt", "");
            Write("UI/UIRoot.prefab", UIRootPrefab);
            Write("UI/Pages/Episode/UIDialogPage.prefab", DialogPagePrefab);
            DictDataManager.Instance.dictEpisodeStep.Load("Dict", null);
            DictDataManager.Instance.dictEpisodeModelEquip.Load("Dict", null);
            SceneManager.NewScene();         // as the logic start does before any page opens
            bool ended = false;

            DialogManager.Instance.PlayEpisode(30, EpisodeType.NORMAL, null, () => ended = true);

            UIDialogPage page = UIPageManager.Instance.CurPage as UIDialogPage;
            Assert.NotNull(page);
            Assert.Equal("Rooms are two silver a night.", page.m_contentRight.text);
            Assert.Equal("Innkeeper", page.m_nameRight.text);
            Assert.Equal("", page.m_content.text);
            Assert.True(page.m_nameBgRight.gameObject.activeSelf);
            Assert.False(page.m_nameBg.gameObject.activeSelf);

            // A touch past the last step ends the episode and closes the page.
            page.OnBtnClick();
            Assert.True(ended);
            Assert.Null(UIPageManager.Instance.CurPage);
        }
    }
}
