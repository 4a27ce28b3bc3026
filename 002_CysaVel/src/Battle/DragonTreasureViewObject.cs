/*
 * Shows one treasure-scene object (a box, building or drop) and handles the player clicking it.
 * InitData must run before Show, which creates the prefab, an optional particle effect and a box
 * collider on first use. A click first walks the player into range, then sends a click request
 * through DragonTreasureManager with a registered callback. That callback clears the reading flag,
 * stops the collect state and, when a box reply succeeds, swaps in the opened-box model. Hide
 * destroys the object, after a delay for boxes this client opened, and unregisters all three
 * callbacks.
 */
using UnityEngine;
using Battle.Engine;
using Battle.Engine.InputData;
using CysaVel;
using CysaVel.PB;
using Battle;

namespace Battle
{
public class DragonTreasureViewObject : MonoBehaviour
{
	//数据部分
	public long m_guid;
	public int m_objId;
	public int m_classId;
	public int m_count;
	public TreasureSceneObjType m_objType;

	public int m_boxType;
	public int m_boxReadTime;
	public int m_buffId;

	public int m_readCOunt;					//采集物剩下的采集次数
	private bool m_hasBeenPicked = false;	//已经被拾取
	private bool m_boxOpenedByMyself = false; //宝箱已经被自己打开
	public Vector3 m_initPosition;
	public double m_EulerY;

	//视图对象
	private GameObject m_viewObject;
	private GameObject m_particleObject;

	private Transform m_parent;
	
	/// <summary>
	/// Set by InitData; Show returns false until it is true.
	/// </summary>
	private bool m_inited = false;
	
	/// <summary>
	/// True while a click request is waiting for its reply, which blocks further clicks.
	/// </summary>
	private bool m_isReading = false;

	/// <summary>
	/// Timer that delays DoDestroy; DoDestroy removes it.
	/// </summary>
	private int m_disappearTimerId;
	
	public GameObject TreasureViewObject{
		get {  return m_viewObject;}
	}

	public void InitData( InputTreasureObjData data, Transform parent)
	{
		m_inited = true;
		m_parent = parent;

		m_guid = data.guid;
		m_objId = data.objId;
		m_classId = data.classId;
		m_count = data.count;
		m_objType = data.objType;

		m_boxType = data.boxType;
		m_boxReadTime = data.boxReadTime;
		m_readCOunt = data.readCount;
		m_buffId = data.buffId;

		m_hasBeenPicked = data.hasBeenPicked;
		m_EulerY = data.EulerY;

		// The height comes from the player's current height, not from the data; CreateObject later
		// corrects it with PositionValidate.
		float posY = SceneManager.Instance.m_battleView.PlayerObjCtrl.LocalPosition.y;
		m_initPosition = new Vector3(data.positionX, posY, data.positionZ);
	}

	public bool Show()
	{
		if (m_inited == false) {
			return false;
		}

		if (m_viewObject == null)
		{
			CreateObject();
		}

		if (m_viewObject != null)
		{
			m_viewObject.SetActive(true);
			return true;
		}

		return false;
	}

	public void Hide(int delay = 2)
	{
		// delay is in seconds and is turned into milliseconds for the timer. Only boxes this
		// client opened linger, which leaves time for the open model to show; everything else is
		// destroyed at once.
		if (delay > 0 && (m_objType == TreasureSceneObjType.BOX) && m_boxOpenedByMyself)
		{
			m_disappearTimerId = TimerFactory.GetInstance().CreateAndStart(delay*1000, DoDestroy, false, false, true);
		}else
		{
			// Called directly with an empty string to match the timer callback's signature.
			DoDestroy(string.Empty);
		}
	}

	public void HideBuffEffect()
	{
		if (m_particleObject != null)
		{
			m_hasBeenPicked = true;
			m_particleObject.SetActive(false);

			BoxCollider collider = gameObject.GetComponent<BoxCollider>();
			if (collider != null)
			{
				Destroy(collider);
			}
		}
	}

	void DoDestroy(string str)
	{
		// All three callbacks are removed, because a request may still be waiting when the object
		// goes away.
		DragonTreasureManager.Instance.UnRegisterClickBoxCallback(OnClickBoxCallback);
		DragonTreasureManager.Instance.UnRegisterClickBuildingCallback(OnClickBuildingCallback);
		DragonTreasureManager.Instance.UnRegisterClickDropCallback(OnClickDropCallback);

		TimerFactory.GetInstance().Remove(m_disappearTimerId);

		gameObject.SetActive(false);
		Destroy(gameObject);
	}

	void CreateObject()
	{
		string resPath = string.Empty;
		string name = string.Empty;
		string particleResPath = string.Empty;
		bool needCollider = false;
		Vector3 colliderSize = Vector3.one;

		switch (m_objType)
		{
		case TreasureSceneObjType.BOX:
			DictTreasureBox.Model data = DictDataManager.Instance.dictTreasureBox.GetModel(m_objId);
			if (data != null)
			{
                resPath = "Effect/gongyong_texiao/" + data.resName;
			}
			name = "Box_" + m_objId + "_" + m_guid;

			needCollider = true;
            particleResPath = "Effect/gongyong_texiao/longquanbaozang_baoxiangtishi";
			colliderSize.Set((float)data.sizeX, (float)data.sizeY, (float)data.sizeZ);
			break;
		case TreasureSceneObjType.BUILDING:
            resPath = "Effect/gongyong_texiao/longquanbaozang_Ji_tan";
			DictTreasureBuffBuildingEffect.Model buffData = DictDataManager.Instance.dictTreasureBuffBuildingEffect.GetModel(m_buffId);
			if (buffData != null)
			{
                particleResPath = "Effect/gongyong_texiao/" + buffData.resName;
			}
			name = "Building_" + m_objId + "_" + m_guid;

			needCollider = true;
			colliderSize.Set(1.1f, 1.8f, 1.1f);
			break;
		case TreasureSceneObjType.DROP:
			name = "Drop_" + m_objId + "_" + m_guid;
			// Only drops with class id 2 get a model and a collider; any other drop keeps an empty
			// resPath, so nothing is created.
			if (m_classId == 2)
			{
				DictGoods.Model goodsData = DictDataManager.Instance.dictGoods.GetModel(m_objId);
				if (goodsData != null)
				{
					if (goodsData.fubenDropResName.Length > 0)
					{
						resPath = goodsData.fubenDropResName;
					}
				}
				needCollider = true;
			}
			break;
		default:
			if(Debug.logger.logEnabled) LogFact.Inst().LogError("error TreasureSceneObjType");
			return;
		}

		// With an empty resPath, m_viewObject stays null and Show returns false.
		if (resPath.Length > 0)
		{
			//校正位置
			Vector3 resultPos;
			// resultPos supplies only the corrected height; x and z are kept from the data.
			CommonUtil.PositionValidate(m_initPosition, out resultPos);

			Object res = AssetLoad.ResourceManager.Instance.LoadResourceBlock(resPath);
			m_viewObject = Instantiate(res) as GameObject;
			if (m_viewObject != null)
			{
				m_viewObject.transform.parent = gameObject.transform;
				m_viewObject.transform.localPosition = Vector3.zero;
				m_viewObject.transform.localScale = Vector3.one;

				//设置世界位置与方向
				gameObject.transform.localPosition = new Vector3(m_initPosition.x, resultPos.y, m_initPosition.z);
				gameObject.transform.localScale = Vector3.one;
				gameObject.transform.forward = CommonUtil.Rotation(Vector3.forward, m_EulerY);

				gameObject.name = name;
				gameObject.transform.parent = m_parent;

				// An object that has already been picked gets no particle effect and no collider.
				if (particleResPath.Length > 0 && m_hasBeenPicked == false)
				{
					Object particleRes = AssetLoad.ResourceManager.Instance.LoadResourceBlock(particleResPath);
					m_particleObject = Instantiate(particleRes) as GameObject;
					if (m_particleObject != null)
					{
						m_particleObject.transform.parent = m_viewObject.transform;
						m_particleObject.transform.localScale = Vector3.one;
						m_particleObject.transform.localPosition = Vector3.zero;
					}
				}

				ViewTools.SetViewObjLayer(gameObject, "Battle", true);
				if (needCollider && m_hasBeenPicked == false)
				{
					BoxCollider collider = gameObject.AddComponent<BoxCollider>();
					// The center is raised by half the height so the collider starts at the
					// object's origin. For example, a building's 1.8 height gives a center of 0.9,
					// so the collider spans 0 to 1.8.
					collider.center = new Vector3(0, colliderSize.y/2.0f, 0);
					collider.size = colliderSize;
				}
			}
		}
	}

	//点击交互部分
	public void OnMouseDown()
	{
		bool clickOnUI = false;
		ViewTools.CheckIsClickUI(ref clickOnUI);
		if (clickOnUI == true)
		{
			return;
		}

		if (m_isReading == true)
		{
			return;
		}

		// A picked object can still be clicked while more than one read remains.
		if (m_hasBeenPicked == true && m_readCOunt <= 1)
		{
			return;
		}

		// If the player is out of range, they are routed toward the object and the click continues
		// in OnArriveTarget.
		if (!CheckDistanceAndGo())
		{
			return;
		}
		
		OnClickObject();
	}

	void OnClickObject()
	{
		//发送消息
		bool sendSuccess = false;
		switch (m_objType)
		{
		case TreasureSceneObjType.BOX:
			DragonTreasureManager.Instance.RegisterClickBoxCallback(OnClickBoxCallback);
			sendSuccess = DragonTreasureManager.Instance.SendDragonTreasureClickBox(m_guid);
			break;
		case TreasureSceneObjType.BUILDING:
			DragonTreasureManager.Instance.RegisterClickBuildingCallback(OnClickBuildingCallback);
			sendSuccess = DragonTreasureManager.Instance.SendDragonTreasureClickBuilding(m_guid);
			break;
		case TreasureSceneObjType.DROP:
			DragonTreasureManager.Instance.RegisterClickDropCallback(OnClickDropCallback);
			sendSuccess = DragonTreasureManager.Instance.SendDragonTreasureClickDrop(m_guid);
			break;
		}
		// Set only on a successful send, so a failed send leaves the object clickable.
		m_isReading = sendSuccess;


		// Timed reads switch the player to the collect state and show a progress bar for
		// m_boxReadTime.
		if (sendSuccess && m_boxReadTime > 0)
		{
			SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchCollect();
			DragonTreasureManager.Instance.CreateProgressBar(m_boxReadTime, false);
		}
	}

	bool CheckDistanceAndGo()
	{
		float colliderRadius = gameObject.GetComponent<BoxCollider>().size.x / 2;
		ViewActor player = SceneManager.Instance.m_battleView.PlayerObjCtrl;
		//确保离现有目标点一定距离
		if (player != null)
		{
			Vector3 playerPos = player.LocalPosition;
			Vector3 centerPos = playerPos - transform.localPosition;
			// Reach is half the collider width plus 0.2. For example, a collider 2 wide allows
			// clicks from within 1.2 units.
			if ( centerPos.magnitude < (gameObject.GetComponent<BoxCollider>().size.x / 2) + 0.2f)
			{
				return true;
			}
		}
		
		//移动
		RouteManager.Inst.GoToTarget(transform.localPosition, OnArriveTarget, null, gameObject.GetComponent<BoxCollider>().size.x/2, false, 0);
		return false;
	}

	void OnArriveTarget()
	{
		// If the player is still out of range, this routes them again instead of sending the
		// click.
		if(!CheckDistanceAndGo())
		{
			return;
		}

		OnClickObject();
	}

	void OnClickBoxCallback(object obj)
	{
		// Each callback first clears the reading flag and unregisters itself, whatever the object
		// type.
		m_isReading = false;

		DragonTreasureManager.Instance.UnRegisterClickBoxCallback(OnClickBoxCallback);
		if (m_objType != TreasureSceneObjType.BOX)
		{
			return;
		}
		//停止自动采集表现
		StopCollect();

		SCDragonTreasureClickBox reply = obj as SCDragonTreasureClickBox;
		// A result of 0 counts as success and is the only case that swaps in the opened model.
		if (reply.result == 0)
		{
			//替换为打开的宝箱
			ReplaceToBoxOpenObject();

			// This makes Hide delay destruction for this box.
			m_boxOpenedByMyself = true;
		}
	}

	void OnClickBuildingCallback(object obj)
	{
		m_isReading = false;

		DragonTreasureManager.Instance.UnRegisterClickBuildingCallback(OnClickBuildingCallback);
		if (m_objType != TreasureSceneObjType.BUILDING)
		{
			return;
		}
		//停止自动采集表现
		StopCollect();
	}

	void OnClickDropCallback(object obj)
	{
		m_isReading = false;
		
		DragonTreasureManager.Instance.UnRegisterClickDropCallback(OnClickDropCallback);
		if (m_objType != TreasureSceneObjType.DROP)
		{
			return;
		}
		//停止自动采集表现
		StopCollect();
	}

	//替换视图为宝箱打开的样式
	void ReplaceToBoxOpenObject()
	{
		//删除原视图
		Destroy(m_viewObject);

		//加载实际视图
		DictTreasureBox.Model data = DictDataManager.Instance.dictTreasureBox.GetModel(m_objId);
		// The opened look comes from the box table's openAniName, under the same effect folder as
		// the closed model.
		Object res = AssetLoad.ResourceManager.Instance.LoadResourceBlock("Effect/gongyong_texiao/" + data.openAniName);
		m_viewObject = Instantiate(res) as GameObject;
		if (m_viewObject != null)
		{
			m_viewObject.transform.parent = gameObject.transform;
			m_viewObject.transform.localPosition = Vector3.zero;
			m_viewObject.transform.localScale = Vector3.one;
			m_viewObject.transform.localRotation = Quaternion.identity;
			ViewTools.SetViewObjLayer(m_viewObject, "Battle", true);
		}
	}

	void StopCollect()
	{
		// The player goes back to idle only for timed reads, and only if the player AI is still in
		// COLLECT.
		if (m_boxReadTime > 0 && SceneManager.Instance.m_battleView.PlayerObjCtrl.actorAI.GetCurrentStateType() == ActorState.COLLECT)
		{
			SceneManager.Instance.m_battleView.PlayerObjCtrl.OnSwitchIdle();
		}
	}
}
}
