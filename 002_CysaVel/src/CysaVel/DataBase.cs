/*
 * Serializable records that describe scripted execution content, plus the action classes built
 * from it. Records point to each other by integer id. A step pairs a trigger id with an action id
 * and a group, and units and level data hold lists of ids. Trigger and action data keep their
 * arguments as a list of strings. The description classes carry display names and descriptions for
 * up to ten action parameters or five trigger parameters. The ExeAct_ classes extend
 * ExeActionBase, and the Enter overrides of ChgState and CreateObj do their work and then call
 * Exit at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Battle;
using CysaVel;

namespace CysaVel {
/// <summary>
/// xml 根元素 父类
/// </summary>
[Serializable]
public class DataBase {
	/// <summary>
	/// Key that records are looked up by; ExeActionFact, for example, passes an action id to
	/// ExeDataLoad.Inst.GetActionData.
	/// </summary>
	public int id;	
}

/// <summary>
/// 执行器步骤
/// </summary>
[Serializable]
public class ExecStepData:DataBase
{
	public int trig_id;		//触发器id
	public int act_id;		//行为id
	public int group;	//分组id
	public string name;			//名字
}

/// <summary>
/// 执行器单元
/// </summary>
[Serializable]
public class ExecUnitData:DataBase
{
	public string name;
	/// <summary>
	/// Both lists start empty, so a newly constructed unit can be iterated without a null check.
	/// </summary>
	public List<int> exe_step_id = new List<int> ();
	public List<int> bind_id = new List<int> ();
}

public class LvData:DataBase
{
    public int copyId;
    public List<int> exe_grp_id = new List<int>();
}
/// <summary>
/// 执行子步骤
/// </summary>
[Serializable]
public class ExeTriggerData:DataBase
{	
	public string type;			//类型			
	public string sub_type;		//子对象类型
	/// <summary>
	/// May be null: the setters below create it on first use, and the getter returns string.Empty
	/// while it is null or too short.
	/// </summary>
	public List<string> param;
	/// <summary>
	/// Reads an entry shaped like name:value and returns the text after the first colon and before
	/// any second one, e.g. "delay:3" gives "3". An index at or past the end, or a null list,
	/// yields string.Empty.
	/// </summary>
	public string GetTriParamByIndex (int _index)
	{
		if (param != null && param.Count > _index) {
			string[] paraStr = param [_index].Split (':');
			return paraStr [1];
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Overwrites the entry at an existing index; any index past the end appends instead, so with
	/// two entries, index 5 stores the value at position 2. The text is stored as given, so readers
	/// using GetTriParamByIndex need it to carry the name: prefix.
	/// </summary>
	public void SetTriggerParamByIndex (int _index, string _param)
	{
		if (param != null) {			
			if (param.Count > _index) {				
				param [_index] = _param;			
			} else {				
				param.Add (_param);			
			}		
		} else {
			 
			param = new List<string> ();			
			param.Add (_param);		
		}	}	}[Serializable]
public class ExeActionData:DataBase
{	
	public string type;			//类型			
	public string sub_type;		//子对象类型
	public List<string> param;
	
	/// <summary>
	/// Same parsing as the trigger getter: the part after the first colon, or string.Empty when the
	/// list is null or the index is past its end.
	/// </summary>
	public string GetActParamByIndex (int _index)
	{
		if (param != null && param.Count > _index) {
			string[] paraStr = param [_index].Split (':');
			return paraStr [1];
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Same rule as the trigger setter: replace in range, otherwise append to the end, creating the
	/// list when it is null.
	/// </summary>
	public void SetActionParamByIndex (int _index, string _param)
	{
		if (param != null) {
			
			if (param.Count > _index) {
				
				param [_index] = _param;
			
			} else {
				
				param.Add (_param);
			
			}
		
		} else {
			 
			param = new List<string> ();
			
			param.Add (_param);
		
		}	
	}
}
/// <summary>
/// 行为描述
/// </summary>
public class ActionDesc:DataBase
{	
	public string act_name;			//行为名字
	public string type;				//行为类型
	public string sub_type;			//行为子类型
	public string type_name;		//子类型名字
	public int param_num;			//参数个数
	public string param_name1;			//参数名字一
	public string param_desc1;			//参数描述一
	public string param_name2;			//参数名字二
	public string param_desc2;			//参数描述二
	public string param_name3;			//参数名字三
	public string param_desc3;			//参数描述三
	public string param_name4;			//参数名字四
	public string param_desc4;			//参数描述四
	public string param_name5;			//参数名字五
	public string param_desc5;			//参数描述五
	public string param_name6;			//参数名字六
	public string param_desc6;			//参数描述六
	public string param_name7;			//参数名字七
	public string param_desc7;			//参数描述七
	public string param_name8;			//参数名字八
	public string param_desc8;			//参数描述八
	public string param_name9;			//参数名字九
	public string param_desc9;			//参数描述九
	public string param_name10;			//参数名字十
	public string param_desc10;			//参数描述十
	
	/// <summary>
	/// Zero-based over the ten name fields, so 0 gives param_name1 and 9 gives param_name10; an
	/// index outside 0 to 9 makes the List indexer throw ArgumentOutOfRangeException. param_num is
	/// not consulted.
	/// </summary>
	public string GetActParamNameByIndex (int _index)
	{
		List<string> paramName = new List<string> ();
		paramName.Add (param_name1);
		paramName.Add (param_name2);
		paramName.Add (param_name3);
		paramName.Add (param_name4);
		paramName.Add (param_name5);		
		paramName.Add (param_name6);
		paramName.Add (param_name7);
		paramName.Add (param_name8);
		paramName.Add (param_name9);
		paramName.Add (param_name10);
		return paramName [_index];
	}
}

/// <summary>
/// 触发器描述
/// </summary>
public class TriggerDesc:DataBase
{
	public string trig_name;		//触发器名字
	public string trig_desc;		//触发器描述
	public string type;				//触发器类型
	public string sub_type;			//触发器子类型
	public string type_name;		//子类型名字
	public int param_num;			//参数个数
	public string param_name1;			//参数名字一
	public string param_desc1;			//参数描述一
	public string param_name2;			//参数名字二
	public string param_desc2;			//参数描述二
	public string param_name3;			//参数名字三
	public string param_desc3;			//参数描述三
	public string param_name4;			//参数名字四
	public string param_desc4;			//参数描述四
	public string param_name5;			//参数名字五
	public string param_desc5;			//参数描述五
	
	/// <summary>
	/// Same mapping over five fields: 0 gives param_name1, 4 gives param_name5, and any other index
	/// throws.
	/// </summary>
	public string GetTriParamNameByIndex (int _index)
	{
		List<string> paramName = new List<string> ();
		paramName.Add (param_name1);
		paramName.Add (param_name2);
		paramName.Add (param_name3);
		paramName.Add (param_name4);
		paramName.Add (param_name5);		return paramName [_index];
	}
}

/// <summary>
/// 切剧情组
/// </summary>
public class ExeAct_ChgExeGrpId : ExeActionBase
{
    public ExeAct_ChgExeGrpId()
    {

    }
}
/// <summary>
/// 改变场景
/// </summary>
public class ExeAct_ChgScene : ExeActionBase
{
	public ExeAct_ChgScene ()
	{
	}
}
/// <summary>
/// 改变状态
/// </summary>
public class ExeAct_ChgState : ExeActionBase
{
	private ViewState mViewState;
	public ViewState viewState
	{
		get
		{
			return mViewState;
		}
	}
	
	public ExeAct_ChgState ()
	{
		
	}
	/// <summary>
	/// Expects an ExeActionData whose first param entry is a plain integer, since it is parsed
	/// whole rather than split at a colon. The cast throws for other record types, and int.Parse
	/// throws on non-numeric text. Init must run before Enter so the target state is set.
	/// </summary>
	public override void Init (DataBase aData)
	{
		base.Init (aData);
		ExeActionData data = (ExeActionData)aData;
		mViewState = (ViewState)int.Parse(data.param[0]);
	}
	
	public override void Enter ()
	{
		base.Enter ();
		// Switches the battle view's state machine to the state read in Init, then calls Exit at
		// once, so the action completes within this call.
		SceneManager.Instance.m_battleView.fsmController.SwitchState(mViewState);
		Exit ();
	}
	
	public override void Exit ()
	{
		base.Exit ();
	}
}
/// <summary>
/// 创建目标
/// </summary>
public class ExeAct_CreateObj : ExeActionBase
{
	public enum TargetType
	{
		eMainRole = 0,	//主玩家 
		eTeammate = 1,	//队友
		eNpc = 2,		//NPC
		eMonster = 3,	//怪物
		eStuff = 4,		//物件
	}

	public ExeAct_CreateObj ()
	{
	}
	
	public override void Init (DataBase data)
	{
		base.Init (data);
	}
	
	public override void Enter ()
	{
		base.Enter ();
		// viewActor comes from a base class; when it is null nothing is shown, but the action
		// still exits.
		if (null != viewActor)
		{
			viewActor.Show ();
		}
		Exit ();
	}
	
	public override void Exit ()
	{
		base.Exit ();
	}
}

/// <summary>
/// 播放动画
/// </summary>
public class ExeAct_PlayAni : ExeActionBase
{
	public ExeAct_PlayAni ()
	{
	}
}

}
