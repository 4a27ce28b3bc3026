/*
 * ExeActionBase sits between ExeElement and the concrete ExeAct_ action classes, passing Enter and
 * Exit through to ExeElement. ExeActionFact is reached through Inst, and GetAction reads an
 * action's ExeActionData by id.
 */
using UnityEngine;

namespace CysaVel {
/// <summary>
/// 行为定义
/// </summary>
public class ExeActionBase:ExeElement
{
	/// <summary>
	/// 构造函数
	/// </summary>
	public ExeActionBase ()
	{
				
	}
	
	public override void Enter ()
	{
		base.Enter ();
	}
	
	public override void Exit ()
	{
		base.Exit ();
	}
}

/// <summary>
/// 行为生成器
/// </summary>
public class ExeActionFact
{
	private static ExeActionFact inst ;
    /// <summary>
    /// 构造函数
    /// </summary>
    public ExeActionFact()
    {

    }
	
	/// <summary>
	/// Creates the instance on the first call and returns that same one afterwards.
	/// </summary>
	public static ExeActionFact Inst()
	{
		if( inst == null )
		{
			inst = new ExeActionFact();
		}
		return inst;
	}
	
	/// <summary>
	/// 生成行为
	/// </summary>
	/// <returns>行为接口</returns>
	public ExeActionBase GetAction (int actId)
	{
		ExeActionBase exeAction = null;
		ExeActionData data = ExeDataLoad.Inst.GetActionData(actId);
		string actionType = data.type;
		return exeAction;
	}
	
}

}
