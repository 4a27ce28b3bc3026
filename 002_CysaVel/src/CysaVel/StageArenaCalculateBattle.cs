/*
 * Runs an arena matchup headlessly many times and records the outcomes in CSV files. OnPreload
 * prepares the current arena battle and loads its scene, and Start then launches _StartServer.
 * _StartServer re-seeds both sides for each of TeamCount runs and drives the battle engine to the
 * end inside a single frame. It counts wins and losses in a CalculateArenaData, writes per-hero
 * stats after each run, then appends the win-ratio row to the same file and returns to the MMO
 * scene. _Start does the same for every pairing of two-hero teams built from the owned heroes,
 * writing one stats file per matchup plus a summary file. The CSV helpers share a
 * StreamWriter/FileStream pair that the caller opens with CreateSigFile or CreateAllFile and must
 * finish with CloseFile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Battle.Engine;
using UnityEngine;

namespace CysaVel
{
    
    public class StageArenaCalculateBattle:StageBase
    {
        /// <summary>
        /// Number of simulated battles per matchup; _Start also uses it as the multiplier in the
        /// total it logs.
        /// </summary>
        const  int TeamCount = 100;
        /// <summary>
        /// Tally for one attacker-versus-defender matchup: hero name lists for the CSV row, plus
        /// win and loss counts that the simulation loops increment.
        /// </summary>
        public class CalculateArenaData
        {
            public string attackDesc;
            public string defenceDesc;
            public int winCount;
            public int loseCount;

            /// <summary>
            /// Fraction of recorded runs the attacker won, computed in float and widened to double;
            /// e.g. 63 wins and 37 losses give 0.63. With no runs recorded both counts are zero and
            /// the float division yields NaN.
            /// </summary>
            public double winRadio
            {
                get { return winCount*1.0f/((winCount + loseCount)*1.0f); }
            }

            /// <summary>
            /// Appends each hero's name followed by '&amp;', in dictionary value order. The fields
            /// start null and C# concatenation treats null as empty, so heroes A and B give
            /// "A&amp;B&amp;". Calling Init again appends to the existing text instead of replacing
            /// it.
            /// </summary>
            public void Init(Dictionary<int, int> atk, Dictionary<int, int> def)
            {

                foreach (var each in atk.Values)
                {
                    // The dictionary values are what gets looked up, so callers store hero ids
                    // there; the keys are only slot numbers.
                    DictHero.Model model = DictDataManager.Instance.dictHero.GetModel(each);
                    attackDesc += model.name + "&";
                }

                foreach (var each in def.Values)
                {
                    DictHero.Model model = DictDataManager.Instance.dictHero.GetModel(each);
                    defenceDesc += model.name + "&";
                }
            }
        }
        RunCoroutine crt;
        public StageArenaCalculateBattle():base((int)EStageType.eStageArenaCalculateBattle)
		{
		}

		public override void OnPreload()
		{
			base.OnPreload();
            //1.重新组装数据
            SceneManager.Instance.PreapareArenaBattleData();
            // The scene resource id read here is the same one GetSceneName returns.
            SceneResMgr.Inst.LoadSceneRes(ArenaManager.Instance.CurArenaInfo.BattleInfo.SceneModel.sence_res_id, ELoaderType.eLoadScene, null);
            SceneManager.Instance.PreLoadArenaRoomData();
			LogFact.Inst().LogMsg("StageArenaBattle.OnPreload");
		}

		public override bool IsNeedShowLoadUI()
		{
			return true;
		}


		public override void Start()
		{
            base.Start();
            // base.Start has already played BGM using the prepared room data, so this release must
            // come after it; each simulated run below prepares the battle data again.
            SceneManager.Instance.Release();
            RunCoroutine.Run(_StartServer()); 
		}

		/// <summary>
		/// Releases the scene, object pool, resource and asset-bundle managers before base.Destroy,
		/// which stops the battle UI and then invokes finCB.
		/// </summary>
		public override void Destroy(Void_Void finCB)
			{
                SceneManager.Instance.Release();
                GameObjectPoolManager.Instance.Release();
                AssetLoad.ResourceManager.Instance.Release();
                AssetLoad.AssetBundleManager.Instance.Release();
			base.Destroy(finCB);
		}

	

        /// <summary>
        /// 开始演算
        /// 团队1 VS 团队2 演算100次
        /// 把结果写入一个CSV文件之中
        /// </summary>
        /// <returns></returns>
        public IEnumerator _StartServer()
        {
            List<CalculateArenaData> infos = new List<CalculateArenaData>();
            List<Dictionary<int, int>> teams = new List<Dictionary<int, int>>();
            CalculateArenaData calculate = new CalculateArenaData();
            Dictionary<int, int> attacks = new Dictionary<int, int>(); ;
            Dictionary<int, int> defences = new Dictionary<int, int>();
            // Slots 0..n-1 in attacks and defences follow the order of heroInfos on each side;
            // only hero ids are kept, for the name descriptions.
            int atk = 0;
            int def = 0;
            foreach (var each in ArenaManager.Instance.CurArenaInfo.BattleInfo.attackPlayerInfo.heroInfos)
            {
                attacks[atk++] = each.instPlayerHeros.heroId;
            }
            foreach (var each in ArenaManager.Instance.CurArenaInfo.BattleInfo.attackedPlayerInfo.heroInfos)
            {
                defences[def++] = each.instPlayerHeros.heroId;
            }
            calculate.Init(attacks, defences);
            StreamWriter sw;
            FileStream fs;
            // One file receives both the per-run hero blocks and the final summary row. The
            // timestamp runs to ten-thousandths of a second, and FileMode.Create in CreateSigFile
            // overwrites any file of the same name.
            CreateSigFile(Application.dataPath + "/../PVP/" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff") + "PVP.csv",out sw,out fs);
            for (int i = 0; i < TeamCount; i++)
            {
                // A fresh generator seeded from the current tick count is handed to both sides,
                // and both setters receive the same instance.
                RandomUtil randomUtil = new RandomUtil();
                randomUtil.SetSeed(DateTime.Now.Ticks);
                ArenaManager.Instance.CurArenaInfo.BattleInfo.SetAttactPlayerAndHeros(ArenaManager.Instance.CurArenaInfo.BattleInfo.attackPlayerInfo,randomUtil);
                ArenaManager.Instance.CurArenaInfo.BattleInfo.SetAttactedPlayerAndHeros(ArenaManager.Instance.CurArenaInfo.BattleInfo.attackedPlayerInfo,randomUtil);
                // Battle data is rebuilt for every run because the previous run ended with
                // SceneManager.Release.
                SceneManager.Instance.PreapareArenaBattleData();
                // Swaps in ExportDataEmptyUtil on the freshly prepared engine before it starts
                // working.
                SceneManager.Instance.m_battleEngine.exportDataUtil = new ExportDataEmptyUtil(SceneManager.Instance.m_battleEngine);
                SceneManager.Instance.StarRunning();
                SceneManager.Instance.m_battleEngine.StartWorking();
                // Steps the engine at a fixed 0.033 s per tick without yielding, so a whole battle
                // completes within one frame; the loop exits only once the engine sets pveOver.
                while (!SceneManager.Instance.m_battleEngine.pveOver)
                {
                    SceneManager.Instance.m_battleEngine.OrderUpdate(0.033f);
                }
                // Every run counts once, as either a win or a loss, so winCount + loseCount equals
                // TeamCount after the loop.
                if (SceneManager.Instance.m_battleEngine.isWin)
                {
                    calculate.winCount++;
                }
                else
                {
                    calculate.loseCount++;
                }
                E_Debug.Error(SceneManager.Instance.m_battleEngine.ExcuteCount+":演算一次结束：" + SceneManager.Instance.m_battleEngine.isWin);
                // Must run before Release, because WriteSigCSV reads the heroes from the engine's
                // roomData.
                WriteSigCSV(sw,fs);
                SceneManager.Instance.Release();
                // Yielding one frame per run returns control to the frame loop between the
                // synchronous battles.
                yield return null;
            }

            infos.Add(calculate);

            string data = calculate.attackDesc + "," + calculate.defenceDesc + "," + calculate.winRadio + ",,,,";
            E_Debug.Error("对战信息：" + data);
            // The summary rows go after the last per-run block in the same file, preceded by the
            // separator row that WriteAllCSV writes.
            WriteAllCSV(sw, fs,infos);
            CloseFile(sw, fs);
            SceneManager.Instance.BackToMmoScene();
        }

		/// <summary>
		/// 开始演算
		/// 团队1 VS 团队2 演算100次
		/// 把结果写入一个CSV文件之中
		/// </summary>
		/// <returns></returns>
		public IEnumerator _Start()
        {
            List<CalculateArenaData> infos = new List<CalculateArenaData>();
            List<Dictionary<int, int>> teams = new List<Dictionary<int, int>>();
            // Every unordered pair of owned heroes becomes a two-hero team in slots 0 and 1, so 4
            // heroes give 6 teams.
            List<Hero> heros = HeroManager.Instance.GetHeros();
            for (int i = 0; i < heros.Count; i++)
            {
                for (int j = i + 1; j < heros.Count; j++)
                {
                    Dictionary<int, int> team = new Dictionary<int, int>();
                    team[0] = heros[i].Id;
                    team[1] = heros[j].Id;
                    teams.Add(team);
                }
            }
            E_Debug.Error("队伍总数量:" + teams.Count+" 预测队伍互相PK次数："+teams.Count*(teams.Count-1) + " 预测总共PK次数:" + teams.Count * (teams.Count - 1)*TeamCount);
            yield return null;
            StreamWriter sw;
            FileStream fs;
            CreateAllFile(Application.dataPath+"/../PVP/PVPCalculate"+DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff")+".csv", out sw, out fs);
            for (int atk = 0; atk < teams.Count; atk++)
            {
                // Each unordered pair of teams is simulated with the lower index attacking, so 6
                // teams give 15 matchups of TeamCount runs each. Teams can share a hero, e.g.
                // (A,B) against (A,C).
                for (int def = atk + 1; def < teams.Count; def++)
                {
                    CalculateArenaData calculate = new CalculateArenaData();
                    Dictionary<int, int> attacks = teams[atk];
                    Dictionary<int, int> defences = teams[def];
                    calculate.Init(attacks, defences);
                    StreamWriter sw1;
                    FileStream fs1;
                    // Each matchup gets its own stats file, closed after its runs, while the
                    // summary writer sw stays open across all matchups.
                    CreateSigFile(Application.dataPath + "/../PVP/" + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss-ffff") + "PVP.csv",out sw1,out fs1);
                    for (int i = 0; i < TeamCount; i++)
                    {
                        RandomUtil randomUtil = new RandomUtil();
                        randomUtil.SetSeed(DateTime.Now.Ticks);
                        // Here the team from "defences" is passed to the attacked side and
                        // "attacks" to the attacking side.
                        ArenaManager.Instance.CurArenaInfo.BattleInfo.SetAttactedPlayerAndHeros(defences,randomUtil);
                        ArenaManager.Instance.CurArenaInfo.BattleInfo.SetAttactPlayerAndHeros(attacks,randomUtil);
                        SceneManager.Instance.PreapareArenaBattleData();
                        SceneManager.Instance.m_battleEngine.exportDataUtil = new ExportDataEmptyUtil(SceneManager.Instance.m_battleEngine);
                        SceneManager.Instance.StarRunning();
                        SceneManager.Instance.m_battleEngine.StartWorking();
                        while (!SceneManager.Instance.m_battleEngine.pveOver)
                        {
                            SceneManager.Instance.m_battleEngine.OrderUpdate(0.033f);
                        }
                        if (SceneManager.Instance.m_battleEngine.isWin)
                        {
                            calculate.winCount++;
                        }
                        else
                        {
                            calculate.loseCount++;
                        }
                        E_Debug.Error(SceneManager.Instance.m_battleEngine.ExcuteCount + ":演算一次结束：" + SceneManager.Instance.m_battleEngine.isWin);
                        WriteSigCSV(sw1,fs1);
                        SceneManager.Instance.Release();
                        yield return null;
                    }
                    
                    // Tallies accumulate in infos and reach the summary file only after every
                    // matchup has finished.
                    infos.Add(calculate);
                    string data = calculate.attackDesc + "," + calculate.defenceDesc + "," + calculate.winRadio + ",,,,";
                    E_Debug.Error("对战信息：" + data);
                    CloseFile(sw1, fs1);
                }
            }
            WriteAllCSV(sw, fs,infos);
            CloseFile(sw, fs);
            SceneManager.Instance.BackToMmoScene();
        }

        /// <summary>
        /// Opens a per-run stats file, creating its directory if needed, and writes a three-row
        /// header: column titles, a type row and a key row. The caller owns the returned writer and
        /// stream and must pass them to CloseFile.
        /// </summary>
        public void CreateSigFile(string fullPath, out StreamWriter sw, out FileStream fs)
        {
            FileInfo fileInfo = new FileInfo(fullPath);
            if (!fileInfo.Directory.Exists)
            {
                fileInfo.Directory.Create();
            }
            //文件流信息   
            fs = new FileStream(fullPath, FileMode.Create,FileAccess.Write);
            //写入Sw
            sw = new StreamWriter(fs,Encoding.UTF8);
            string data = string.Empty;
            //开始写入值    
            data = "英雄ID,英雄名称,英雄总伤害,英雄总受击,英雄总治疗,英雄总被治疗,explain";
            //加入换行
            sw.WriteLine(data);

            data = "int,string,int,float,float,float,float";
            sw.WriteLine(data);
            data = "point_id,sence_name,position_id,positionx,PositionY,positionz,eluery";
            sw.WriteLine(data);
            data = ",,,,,,";
            

        }

        /// <summary>
        /// Writes one row per hero, attackers before defenders as listed in init_attackers and
        /// init_defenders. Each row holds id, name, damage dealt, damage taken, healing done,
        /// healing received and an empty seventh cell. A row of seven empty cells closes the block
        /// and separates runs.
        /// </summary>
        public void WriteSigCSV(StreamWriter sw, FileStream fs)
        {
            //开始写入值
            string data = string.Empty;

            List<EngineHero> heros = new List<EngineHero>();
            foreach (var eachPlayer in SceneManager.Instance.m_battleEngine.roomData.init_attackers)
            {
                heros.AddRange(eachPlayer.heros);
            }

            foreach (var eachPlayer in SceneManager.Instance.m_battleEngine.roomData.init_defenders)
            {
                heros.AddRange(eachPlayer.heros);
            }

            foreach (EngineHero each in heros)
            {
                
                data = each.heroId + "," + each.modelData.name + "," + each.HeroDamage + "," + each.heroBeDamage + "," +
                       each.heroTreatHP + "," + each.heroBeTreatHP + ",";
                //加入换行
                sw.WriteLine(data);
            }
            data = ",,,,,,";
            sw.WriteLine(data);
        }

		/// <summary>
		/// Opens the summary file like CreateSigFile, but with matchup column titles and with a
		/// separator row already written after the header.
		/// </summary>
		public void CreateAllFile(string fullPath, out StreamWriter sw, out FileStream fs)
		{
			FileInfo fileInfo = new FileInfo(fullPath);
			if (!fileInfo.Directory.Exists)
			{
				fileInfo.Directory.Create();
			}
			//文件流信息   
            fs = new FileStream(fullPath, FileMode.Create, FileAccess.Write);
			//写入Sw
			sw = new StreamWriter(fs, Encoding.UTF8);
			string data = string.Empty;
			//开始写入值    
			data = "攻方信息,守方信息,攻方胜率,,,,explain";
			sw.WriteLine(data);

			data = "int,string,int,float,float,float,float";
			sw.WriteLine(data);
			data = "point_id,sence_name,position_id,positionx,PositionY,positionz,eluery";
			sw.WriteLine(data);
			//加入换行
			data = ",,,,,,";
			sw.WriteLine(data);

		}

		/// <summary>
		/// Writes a separator row, then one row per tally: attacker names, defender names, win
		/// ratio and four empty cells, e.g. "A&amp;B&amp;,C&amp;D&amp;,0.63,,,,".
		/// </summary>
		public void WriteAllCSV(StreamWriter sw, FileStream fs,List<CalculateArenaData> datas)
		{
			string data = ",,,,,,";
			sw.WriteLine(data);
			foreach (var each in datas)
			{
                //开始写入值
                data = each.attackDesc + "," + each.defenceDesc + "," + each.winRadio + ",,,,";
                //加入换行
                sw.WriteLine(data);
			}

            
		}

        /// <summary>
        /// The writer is flushed before the stream so its buffered rows reach the file; closing the
        /// writer also closes its underlying stream.
        /// </summary>
        private void  CloseFile(StreamWriter sw,FileStream fs)
        {
            sw.Flush();
            fs.Flush();
            sw.Close();
            fs.Close();
        }








        /// <summary>
        /// Matches the scene resource loaded in OnPreload.
        /// </summary>
        public override string GetSceneName()
        {
            return ArenaManager.Instance.CurArenaInfo.BattleInfo.SceneModel.sence_res_id;
           
        }
    }
}
