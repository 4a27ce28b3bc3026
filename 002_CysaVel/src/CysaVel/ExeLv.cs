/*
 * Root node for one level. Init turns the level's unit group ids into ExeUnit children, one per
 * bound id, and Enter and Exit pass through to them.
 */
using Battle;

namespace CysaVel
{
    public class ExeLv : ExeElemGrp
    {
        public ExeLv() { }

        /// <summary>
        /// The unit data for each group id must already be loaded; a missing id gives null and the
        /// loop fails on bind_id. The view actor is set before Init because ExeUnit.Init copies it
        /// to its steps. Example: group ids [5] whose data has bind ids [101, 102] give two
        /// ExeUnits sharing data 5, one per actor.
        /// </summary>
        public override void Init(DataBase aData)
        {
            base.Init(aData);
            LvData lvData = (LvData)aData;
            ExeUnit  exeUnit = null;
            for (int i = 0; i < lvData.exe_grp_id.Count; ++i)
            {
                int exe_grp_id = lvData.exe_grp_id[i];
                ExecUnitData dataGrp = ExeDataLoad.Inst.GetUnitData(exe_grp_id);
                for (int j = 0; j < dataGrp.bind_id.Count; ++j)
                {
                    exeUnit = new ExeUnit();
                    exeUnit.viewActor = GetViewActor(dataGrp.bind_id[j]);
                    exeUnit.Init(dataGrp);
                    AddElement(exeUnit);
                }
            }
        }

        public override void Enter()
        {
            base.Enter();
        }

        public override void Exit()
        {
            base.Exit();
        }

        /// <summary>
        /// Searches enemies first, then NPCs, and returns the first actor whose copy enemy id
        /// matches; returns null if neither list has one.
        /// </summary>
        ViewActor GetViewActor(int copy_enemy_id)
        {
            ViewActor viewActor = null;
            foreach(var kvp in SceneManager.Instance.m_battleView.Enemys)
            {
                ViewActor view = kvp.Value;
                if( view.instHeroData.copy_enemy_id == copy_enemy_id)
                {
                    viewActor = view;
                    break;
                }
            }
            if(null != viewActor)
            {
                return viewActor;
            }
            foreach(var kvp in SceneManager.Instance.m_battleView.Npcs)
            {
                ViewActor view = kvp.Value;
                if(view.instHeroData.copy_enemy_id == copy_enemy_id)
                {
                    viewActor = view;
                    break;
                }
            }
            return viewActor;
        }
    }
}
