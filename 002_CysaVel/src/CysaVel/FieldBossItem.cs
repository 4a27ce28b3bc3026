/*
 * Fills one entry of the field boss list from a YewaiBossData record, shows it as selected or not,
 * and passes clicks back to the owning UIYewaiBossPage. InitData looks up the boss, scene-enemy,
 * scene and monster-attribute tables, and the page sets m_page and m_idx before calling it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CysaVel
{
    public class FieldBossItem:MonoBehaviour
    {
        public UILabel m_name;
        public UILabel m_enterDesc;

 

        public UISprite m_imgOn;
        public UISprite m_imgOff;
        public UILabel m_heroname;

        public UIYewaiBossPage m_page;

        public DictBossEnemy.Model m_data;

        public int m_idx;

        private YewaiBossData m_yewaiData;

        public void InitData(YewaiBossData d )
        {
            m_yewaiData = d;
            m_data = DictDataManager.Instance.dictBossEnemy.Dict[d.bossid];
            var dictsceneModel = DictDataManager.Instance.dictSceneEnemy.GetModel(m_data.sceneEnemyId);
            var dictSceneModel = DictDataManager.Instance.dictScene.GetModel(dictsceneModel.scene_id);
            var dictData = DictCommonAttributeManager.Instance.GetMemeryModel(dictsceneModel.commonMonsterID);
            m_name.text = dictSceneModel.scene_name;
            int need = dictSceneModel.enter_level;

            // The color tag prefix depends on whether the player's level reaches the scene's
            // enter_level, and only the line text uses it.
            string hexing = "[e5584d]";
            if (UserManager.Instance.CurPlayer.Level >= need)
            {
                hexing = "[a9c0d3]";
            }
            // When isdie is 0, the label shows the "die" text in red instead of the line number,
            // so the level color is not used.
            if (m_yewaiData.isdie == 0)
            {
                m_enterDesc.color = Color.red;
                m_enterDesc.text = LanguageManager.Instance.GetText("yewaiboss", "die")+"[-]";
            }
            else
            {
                m_enterDesc.text = string.Format(hexing + LanguageManager.Instance.GetText("yewaiboss", "line") + "[-]", m_yewaiData.line);
            }
            m_heroname.text= dictsceneModel.name+"（" + dictData.level.ToString() + LanguageManager.Instance.GetText("CommonLangue", "level") + "）";

        }

        public void SetSelected(bool selected)
        {
            m_imgOn.gameObject.SetActive(selected);
            m_imgOff.gameObject.SetActive(!selected);
 
        }

        public void OnItemClick()
        {
            m_page.OnItemSelect(this);
        }
    }
}
