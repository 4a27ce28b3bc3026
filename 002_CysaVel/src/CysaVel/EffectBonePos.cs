/*
 * Gives the height offset of an effect mount point from the hero's height, scaled against a
 * reference height of 1.8. For example, a hero 1.8 tall gives 2.2 for the head, 0.9 for the body
 * and 0 for the feet; any other mount type gives 0.
 */
using Battle;

namespace CysaVel
{
public class EffectBonePos
{
    /// <summary>
	/// 【战斗特效位置】
	/// </summary>
    public static float GetMountPositionY(ViewActor actor, HangPointType boneType)
    {
		float temp_y = 0f;
        switch (boneType)
        {
			case HangPointType.HEAD_EXCURSION:
				temp_y = (float)actor.instHeroData.height * 2.2f/1.8f;
				break;
			case HangPointType.BODY_EXCURSION:
				temp_y = (float)actor.instHeroData.height * 0.9f/1.8f;
				break;
			case HangPointType.FEET_EXCURSION:
				temp_y = (float)actor.instHeroData.height * 0f/1.8f;
				break;
			default:
				temp_y = 0f;
				break;
        }
        return temp_y;
    }
}
}
