/*
 * Drives the world-boss health bar. Open finds UII_BossBloodBar, marks it as not a dungeon boss
 * and sets its stage. RefreshWorldBossSlider needs Open to have run first.
 */
namespace CysaVel
{
    public class WorldBossBarCtr : UIBaseCtrl
    {   
        UII_BossBloodBar uiiComp;

        public WorldBossBarCtr(UnityEngine.GameObject aRootGo)
            : base(aRootGo)
        {
        }

        public override void Open()
        {
            base.Open();

            uiiComp = rootGo.GetComponentInChildren<UII_BossBloodBar>();
            uiiComp.isFuBenBoss = false;

            uiiComp.SetBossStage(false);
        }

        public void RefreshWorldBossSlider(){
            uiiComp.ReFreshBossStage();
        }

        public override void Close()
        {   
            base.Close();
        }
    }
}
