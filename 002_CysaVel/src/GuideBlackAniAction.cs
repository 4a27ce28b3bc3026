/*
 * Creates a mask panel from time and type in vals and returns true. An empty time leaves 0, type 0
 * or empty selects mask type 0, and any other type selects 1.
 */
using UnityEngine;

using CysaVel;
using CysaVel.UI;

public class GuideBlackAniAction : Battle.Engine.EngineExeAction
{
	public GuideBlackAniAction()
	{
	}

	protected override bool OnActionStart(Battle.Engine.BaseTrigger trigger)
	{
		float time = 0f;
		if(!string.IsNullOrEmpty(vals["time"]))
		{
			time = float.Parse(vals["time"]);
		}

		int type = 0; // 不写参数 默认淡出==0；渐变全黑之后的淡出 == 1
		if(!string.IsNullOrEmpty(vals["type"]))
		{
			type = int.Parse(vals["type"]);
		}

		BoxManager.intance.CreatMaskPanel((UIMaskPanel.MaskType)(type == 0 ? 0 : 1), time);
		return true;
	}
}
