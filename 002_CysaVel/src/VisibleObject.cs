/*
 * Hides or shows scene objects according to the performance level that SetPerfLv receives. eBad
 * maps to layer A, eNormal to B and eGood to C, and anything ranked above that threshold in
 * VisibleLayer's underlying order is deactivated. VisibleObject applies this to its own
 * GameObject, while VisibleRoot applies it to each entry of ChildNodes, which RefreshChildren
 * rebuilds from the descendants. When the game is not running, VisibleObject uses C and
 * VisibleRoot uses its editor level.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;

public class VisibleObject : CysaVel.PerfCompMono
{
	public VisibleLayer m_VisibleLayer;

	public VisibleObject()
		: base()
	{ 
	}

	public override void Awake()
	{
        base.Awake();
	}

	/// <summary>
	/// Maps the saved quality setting: 1 gives A, 2 gives B, and 0, 3 or any other value give C.
	/// </summary>
	VisibleLayer ReadLayerSetting()
	{
		VisibleLayer vl = VisibleLayer.C;
		switch (PlayerPrefs.GetInt("quality", 0))
		{
			case 0:
				vl = VisibleLayer.C;
				break;
			case 1:
				vl = VisibleLayer.A;
				break;
			case 2:
				vl = VisibleLayer.B;
				break;
			case 3:
				vl = VisibleLayer.C;
				break;
		}

		return vl;
	}

	/// <summary>
	/// Any level other than the three listed keeps C; SetActive(true) is only called when the
	/// object is inactive.
	/// </summary>
	public override void SetPerfLv(EPerfLv lv)
	{
		VisibleLayer vl = VisibleLayer.C;
		switch (lv)
		{
			case EPerfLv.eBad:
				vl = VisibleLayer.A;
				break;
			case EPerfLv.eNormal:
				vl = VisibleLayer.B;
				break;
			case EPerfLv.eGood:
				vl = VisibleLayer.C;
				break;
		}

		if (!GameApp.IsRunning)
		{
			vl = VisibleLayer.C;
		}

		if (m_VisibleLayer > vl)
            gameObject.SetActive(false);
		else
		{
			if (!gameObject.activeSelf)
				gameObject.SetActive(true);
		}
	}

	public void ChangeLayer(VisibleLayer layer)
	{
		m_VisibleLayer = layer;
	}
}


[System.Serializable]
public class VisibleNode
{
	public GameObject Obj;
	public VisibleLayer Layer;

	public VisibleNode() { }
}

public class VisibleRoot : CysaVel.PerfCompMono
{
	public VisibleNode[] ChildNodes;

    [SerializeField]
    private VisibleLayer VisibleLevelEditor = VisibleLayer.C;

	private List<GameObject> m_AllChild;

	public VisibleRoot()
		: base()
	{ 
	}

	public override void Awake()
	{
        base.Awake();
    }

	VisibleLayer ReadLayerSetting()
	{
		VisibleLayer vl = VisibleLayer.C;
		switch (PlayerPrefs.GetInt("quality", 0))
		{
			case 0:
				vl = VisibleLayer.C;
				break;
			case 1:
				vl = VisibleLayer.A;
				break;
			case 2:
				vl = VisibleLayer.B;
				break;
			case 3:
				vl = VisibleLayer.C;
				break;
		}

		return vl;
	}

	/// <summary>
	/// Country, Rexue and World Boss battles use S regardless of the level passed in.
	/// </summary>
	public override void SetPerfLv(EPerfLv lv)
	{
		VisibleLayer vl = VisibleLayer.C;
		if (SceneManager.Instance.battleType == DictBattleTypeEnum.CountryBattle || SceneManager.Instance.battleType == DictBattleTypeEnum.RexueBattle || SceneManager.Instance.battleType == DictBattleTypeEnum.WorldBoss)
		{
			vl = VisibleLayer.S;
		}
		else
		{
			switch (lv)
			{
				case EPerfLv.eBad:
					vl = VisibleLayer.A;
					break;
				case EPerfLv.eNormal:
					vl = VisibleLayer.B;
					break;
				case EPerfLv.eGood:
					vl = VisibleLayer.C;
					break;
			}
		}

		if (!GameApp.IsRunning)
		{
			vl = VisibleLevelEditor;
		}

		if (ChildNodes == null || ChildNodes.Length == 0)
			return;


		for (int n = 0; n < ChildNodes.Length; n++)
		{
			if (ChildNodes[n].Obj == null)
				continue;

			// A hidden child also loses its ParticleSystem component for good, so raising the
			// level later reactivates it without one.
			if (ChildNodes[n].Layer > vl)
			{
				ChildNodes[n].Obj.SetActive(false);
				ParticleSystem ps = ChildNodes[n].Obj.GetComponent<ParticleSystem>();
				if (ps != null)
					GameObject.Destroy(ps);
			}
			else
			{
				if (!ChildNodes[n].Obj.activeSelf)
					ChildNodes[n].Obj.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Rebuilds ChildNodes from every descendant, parents before their children, with new entries
	/// on layer A and existing objects keeping their layer; entries no longer under this transform
	/// are dropped, and with no descendants ChildNodes is left unchanged.
	/// </summary>
	public void RefreshChildren()
	{
		m_AllChild = new List<GameObject>();
		GetAllChild(this.transform);

		List<GameObject> allChildren = m_AllChild;
		if (allChildren.Count == 0)
			return;

		List<VisibleNode> nodes = new List<VisibleNode>();

		for (int n = 0; n < allChildren.Count; n++)
		{
			VisibleNode node = new VisibleNode();
			node.Obj = allChildren[n];
			node.Layer = VisibleLayer.A;
			nodes.Add(node);
		}
		if (ChildNodes != null && ChildNodes.Length > 0)
		{
			for (int n = 0; n < ChildNodes.Length; n++)
			{
				VisibleNode curChild = nodes.Find(
					delegate(VisibleNode child)
					{
						return child.Obj == ChildNodes[n].Obj;
					}
				);

				if (curChild != null)
				{
					curChild.Layer = ChildNodes[n].Layer;
				}
			}
		}
		ChildNodes = nodes.ToArray();

	}

	VisibleNode FindChindNode(GameObject obj)
	{
		for (int n = 0; n < ChildNodes.Length; n++)
		{
			if (ChildNodes[n].Obj == obj)
				return ChildNodes[n];
		}
		return null;
	}

	void GetAllChild(Transform trans)
	{
		for (int n = 0; n < trans.childCount; n++)
		{
			Transform child = trans.GetChild(n);
			m_AllChild.Add(child.gameObject);
			if (child.childCount > 0)
			{
				GetAllChild(child);
			}
		}
	}

	/// <summary>
	/// Only stores the editor level, which takes effect on the next SetPerfLv while the game is not
	/// running.
	/// </summary>
	public void TestVisible(VisibleLayer layer)
	{
		VisibleLevelEditor = layer;
	}

	/// <summary>
	/// Shows nodes of exactly that layer and hides all others, or the reverse when visible is
	/// false; every node must have a non-null Obj here.
	/// </summary>
	public void SetLayerVisible(VisibleLayer layer, bool visible)
	{
		if (ChildNodes == null || ChildNodes.Length == 0)
			return;

		for (int n = 0; n < ChildNodes.Length; n++)
		{
			if (ChildNodes[n].Layer == layer)
			{
				ChildNodes[n].Obj.SetActive(visible);
			}
			else
			{
				ChildNodes[n].Obj.SetActive(!visible);
			}
		}
	}

	public void SetAllLayerVisible(bool visible)
	{
		if (ChildNodes == null || ChildNodes.Length == 0)
			return;

		for (int n = 0; n < ChildNodes.Length; n++)
		{
			ChildNodes[n].Obj.SetActive(visible);
		}
	}

	/// <summary>
	/// A child ranked below the new layer is raised to it, and the change recurses only through
	/// raised children, so setting a parent to B turns an A child into B but stops at a C child.
	/// Children not in ChildNodes are skipped along with their subtrees.
	/// </summary>
	public void ChangeLayer(VisibleNode node, VisibleLayer layer)
	{
		node.Layer = layer;
		if (node.Obj.transform.childCount == 0)
			return;

		for (int n = 0; n < node.Obj.transform.childCount; n++)
		{
			VisibleNode childNode = GetNodeByObj(node.Obj.transform.GetChild(n).gameObject);
			if (childNode != null)
			{
				if (childNode.Layer < layer)
				{
					ChangeLayer(childNode, layer);
				}
			}
		}
	}

	VisibleNode GetNodeByObj(GameObject obj)
	{
		if (ChildNodes == null || ChildNodes.Length == 0)
			return null;

		for (int n = 0; n < ChildNodes.Length; n++)
		{
			if (ChildNodes[n].Obj == obj)
				return ChildNodes[n];
		}
		return null;
	}
}
