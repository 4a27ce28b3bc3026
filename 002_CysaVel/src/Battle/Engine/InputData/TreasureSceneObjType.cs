/*
 * Treasure scene object kinds; NONE is -1, so BOX is 0, BUILDING 1 and DROP 2.
 */
namespace Battle.Engine.InputData
{
    public enum TreasureSceneObjType
    {
        NONE = -1, 
        BOX = 0, 
        BUILDING, 
        DROP
    }
}
