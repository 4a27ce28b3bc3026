/*
 * Builds the execution units of a level. InitCopyData starts loading the level's data, and the
 * load callback turns each unit record into a unit, binding it to copy enemies when bind_id is
 * non-empty. Units are only initialized here; StartRunning on the base manager is what readies
 * them.
 */
namespace CysaVel
{
    public class EngineCopyExeUnitManager : EngineExeUnitManager
    {
        public EngineCopyExeUnitManager()
        {
        }

        public void InitCopyData(int level)
        {
            currentData = new ExeDataLoad();
            currentData.LoadLevel(level, OnLoadDataFinished);
        }

        public void OnLoadDataFinished()
        {
            foreach (var item in currentData.UnitDatas.Values)
            {
                if(item.bind_id.Count>0)
                {
                    EngineExeUnit exeUnit = new EngineCopyEnemyExeUnit(item.bind_id);
                    exeUnit.Init(item, currentData);
                    currentExeUnits.Add(exeUnit);
                }
                else
                {
                    EngineExeUnit exeUnit = new EngineExeUnit();
                    exeUnit.Init(item, currentData);
                    currentExeUnits.Add(exeUnit);
                }
            }
        }
    }
}
