/*
 * Tracks one group of hero models: how many on-screen actors share it, and which cloth back
 * textures and weapon effects that group's equipment loads. InitData records the owning actor and
 * counts it as the first user. AddModel and SubModel then raise and lower that count, never below
 * zero. Resource paths come from looking each equipment id up in the part-unit tables. The release
 * helpers unload only recorded paths that the local player's own equipment does not also need, and
 * then empty their lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Battle.Engine;
using Battle.Engine.InputData;
using Battle;

namespace CysaVel
{
    public class ViewModelInfo
    {
        /// <summary>
        /// Set by InitData; DestroyAni reads its hero data and model.
        /// </summary>
        public ViewActor actor;        //所属对象
        private float lastLoadHeroTime;     //最近加载时间
        /// <summary>
        /// Number of actors sharing this entry; the manager treats zero as ready to purge.
        /// </summary>
        private int loadHeroCount; //对应类型 适用于HeroIdAndCloth

        /// <summary>
        /// Deduplicated by SaveModelInfo, so each path appears once however many actors are saved.
        /// </summary>
        private List<string> clothResTexList = new List<string>();  //当前加载模型 衣服背后贴图

        private List<string> weaponEffectResList = new List<string>();  //当前加载模型 武器特效
        public int LoadHeroCount
        {
            get { return loadHeroCount; }
        }

        public ViewModelInfo()
        {
        }

        public void InitData(ViewActor viewActor)
        {
            actor = viewActor;
            // Starts at 1 because the actor that creates the entry is its first user; the manager
            // calls AddModel only for later actors with the same key.
            loadHeroCount = 1;
            lastLoadHeroTime = SceneManager.Instance.time;
        }
        public void AddModel(ViewActor viewActor)
        {
            // Only the count changes; the passed actor is not stored.
            this.loadHeroCount++;
            
        }
        public void SubModel()
        {
            // Clamped at zero, so extra removals cannot push the count negative and hide an entry
            // from the zero-count purge.
            if (this.loadHeroCount > 0)
            {
                this.loadHeroCount--;
            }
        }

        //记录加载的 模型资源
        private void SaveModelInfo(ViewActor viewActor)
        {
            //衣服背后贴图
            List<string> list = GetClothResTexList(viewActor);
            // Merges new paths into the running list, skipping ones already recorded.
            for (int i = 0; i < list.Count; i++)
            {
                if (!clothResTexList.Contains(list[i])) clothResTexList.Add(list[i]);
            }
            //武器特效
            list = GetWeaponEffectResList(viewActor);
            for (int i = 0; i < list.Count; i++)
            {
                if (!weaponEffectResList.Contains(list[i])) weaponEffectResList.Add(list[i]);
            }
        }

        //获取 衣服背后贴图资源
        private List<string> GetClothResTexList(ViewActor viewActor)
        {
            List<string> resList = new List<string>();
            for (int i = 0; i < viewActor.instHeroData.equipData.Count; i++)
            {
                InputEquipData equipData = viewActor.instHeroData.equipData[i];
                var dictPartModel = DictDataManager.Instance.dictPartUnit.GetModel(equipData.equipId);
                // Only equip type 1 contributes textures. Equipment missing from either table is
                // skipped without error.
                if (dictPartModel != null && dictPartModel.equipType == 1)
                {
                    var dictPartRes = DictDataManager.Instance.dictPartUnitRes.GetModel(dictPartModel.resId);
                    if (dictPartRes != null)
                    {
                        // Table paths get a fixed prefix and forward slashes; for example
                        // Body\tex01 becomes Models/Charactor/Body/tex01.
                        string use = string.Format("{0}{1}", "Models/Charactor/", dictPartRes.path_main_tex);
                        use = use.Replace("\\", "/");
                        if (!resList.Contains(use)) resList.Add(use);

                        string mask = string.Format("{0}{1}", "Models/Charactor/", dictPartRes.path_mask_tex);
                        mask = mask.Replace("\\", "/");
                        // The mask path follows the same rule; if it equals the main path, only
                        // one entry is kept.
                        if (!resList.Contains(mask)) resList.Add(mask);
                    }
                }
            }
            return resList;
        }

        private List<string> GetWeaponEffectResList(ViewActor viewActor)
        {
            List<string> resList = new List<string>();
            for (int i = 0; i < viewActor.instHeroData.equipData.Count; i++)
            {
                InputEquipData equipData = viewActor.instHeroData.equipData[i];
                var dictPartModel = DictDataManager.Instance.dictPartUnit.GetModel(equipData.equipId);
                // Only equip types 2, 3 and 4 carry a weapon effect.
                if (dictPartModel != null
                    && dictPartModel.equipType > 1
                    && dictPartModel.equipType < 5)
                {
                    var dictPartRes = DictDataManager.Instance.dictPartUnitRes.GetModel(dictPartModel.resId);
                    if (dictPartRes != null)
                    {
                        // Prefixed with Effect/ and normalised to forward slashes, like the
                        // texture paths.
                        string path = string.Format("{0}{1}", "Effect/", dictPartRes.weapon_effect);
                        path = path.Replace("\\", "/");
                        if (!resList.Contains(path)) resList.Add(path);
                    }
                }
            }
            return resList;
        }

        #region 释放
        private void DestroyAni()
        {
            // Skipped when this actor has the local player's hero id, so animations the player's
            // own model also uses stay loaded.
            if (actor.instHeroData.heroId == SceneManager.Instance.m_battleView.PlayerObjCtrl.instHeroData.heroId)
                return;
            string modelName = actor.instHeroData.modelData.resoureName;
            // Animation names of this model across all battle types.
            List<string> aniNameList = DictDataManager.Instance.dictHeroAnimation.GetAnimOfModel(modelName,DictBattleTypeEnum.All);
            if(aniNameList != null&&aniNameList.Count>0)
            {
                for (int i = 0;i<aniNameList.Count;i++)
                {
                    // Empty names are skipped, and nothing is unloaded while the actor has no
                    // model.
                    if(!string.IsNullOrEmpty(aniNameList[i])&& actor.actorModel!=null)
                    {
                        actor.actorModel.UnloadAnim(aniNameList[i]);
                    }
                }
            }
        }

        //清除没有用到的 衣服背后贴图
        private void DestroyClothTexRes()
        {
            // Paths needed by the local player's current equipment are kept loaded.
            List<string> list = GetClothResTexList(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            if (clothResTexList.Count > 0)
            {
                for (int i = 0; i < clothResTexList.Count; i++)
                {
                    if (!list.Contains(clothResTexList[i]))
                    {
                        AssetLoaderManager.Instance.textureLoader.Unload(clothResTexList[i]);
                    }
                }
                // The list is emptied even of kept paths, so this entry stops tracking them.
                clothResTexList.Clear();
            }
        }
        private void DestroyWeaponEffectRes()
        {
            // Same keep-or-unload rule as the textures, but through the prefab loader.
            List<string> list = GetWeaponEffectResList(SceneManager.Instance.m_battleView.PlayerObjCtrl);
            if (weaponEffectResList.Count > 0)
            {
                for (int i = 0; i < weaponEffectResList.Count; i++)
                {
                    if (!list.Contains(weaponEffectResList[i]))
                    {
                        AssetLoaderManager.Instance.prefabLoader.Unload(weaponEffectResList[i]);
                    }
                }
                weaponEffectResList.Clear();
            }
        }
        public void Destroy()
        {
        }
        #endregion

    }
}
