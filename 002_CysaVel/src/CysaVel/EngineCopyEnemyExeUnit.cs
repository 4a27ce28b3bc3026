/*
 * An execution unit bound to one or more PVE copy enemies by id; it exposes those ids and the
 * matching live heroes.
 */
using System.Collections.Generic;

namespace CysaVel
{
    public class EngineCopyEnemyExeUnit : EngineExeUnit
    {
        protected List<int> copyEnemyIDs;
        protected List<Battle.Engine.EngineHero> mBindHeros = null;

        public EngineCopyEnemyExeUnit(List<int> copy_enemy_id)
		{
            copyEnemyIDs = copy_enemy_id;
		}

        public List<int> bindCopyEnemyID
        {
            get { return copyEnemyIDs; }
        }


        public List<Battle.Engine.EngineHero> bindHeros
        {
            get 
            {
                // Heroes are resolved on first access and then cached. Ids with no enemy at that
                // moment are skipped and never looked up again, so the first read must come after
                // the enemies exist.
                if (mBindHeros == null)
                {
                    mBindHeros = new List<Battle.Engine.EngineHero>();
                    foreach (int copyId in copyEnemyIDs)
                    {
                        Battle.Engine.EngineHero hero = SceneManager.Instance.GetPVEEnmeyByCopyEnemyId(copyId);
                        if(hero == null)
                        {
                            continue;
                        }
                        mBindHeros.Add(hero);
                    }
                }
                return mBindHeros;
            }
        }
    }
}
