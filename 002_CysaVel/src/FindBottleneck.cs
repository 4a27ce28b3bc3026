/*
 * Debug panel component for finding rendering and logic bottlenecks by switching parts of the
 * scene and game off and reading memory use. Start copies the current terrain, fog, LOD and camera
 * values into fields the panel edits, and ApplyOCSetting parses the text ones back into the
 * camera, quality, fog and region loader. The Draw methods lay out IMGUI rows whose buttons are
 * sized as screen fractions, and the Toggle methods switch whole lists of components, actors or
 * subsystems. SetTerrainParam picks the terrain that ChangeTerrainLayerNum rewrites, and
 * OnApplicationQuit restores the splatmap saved by the first rewrite.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Battle;
using CysaVel;

[ExecuteInEditMode]
public class FindBottleneck : MonoBehaviour
{
	public static string IP = string.Empty;

	/// <summary>
	/// Button sizes are fractions of the screen that W and H turn into pixels, so 0.05 on a
	/// 1080-pixel-high screen gives a 54-pixel-high button.
	/// </summary>
	private const float btnHigh = 0.05f;
	private const float btnWidth = 0.1f;

	/// <summary>
	/// Built once by GetStyle and reused for every label.
	/// </summary>
	GUIStyle titleStyle;

	public static bool DebugBuild = false;

	//----------------debug-----------------
	public List<Animation> anim_in_scene = new List<Animation>();
	/// <summary>
	/// These scene lists are only read by the toggle helpers here, so a toggle has no effect until
	/// they are filled.
	/// </summary>
	public List<Animator> animator_in_scene = new List<Animator>();
	public List<Light> light_in_scene = new List<Light>();
	public List<ParticleSystem> particle_in_scene = new List<ParticleSystem>();
	public List<MeshRenderer> mesh_in_scene = new List<MeshRenderer>();
	public List<Terrain> terrain_in_scene = new List<Terrain>();
	public List<T4MObjSC> t4m_in_scene = new List<T4MObjSC>();
	/// <summary>
	/// Byte counts refreshed only when the Memory Used button is pressed and shown in MB.
	/// </summary>
	int texMemUsed = 0;
	uint monoHeapUsed = 0;
	uint monoUsed = 0;
	int meshMemUsed = 0;
	float timeScaleBackup = 1;
	/// <summary>
	/// Layer count of the last terrain handled by SetTerrainParam, shown in the memory row.
	/// </summary>
	int terrainAlphamapLayers = 0;
	int space = 10;

	/// <summary>
	/// Assigned only by SetTerrainParam, which leaves the last terrain of terrain_in_scene here;
	/// ChangeTerrainLayerNum does nothing while it is null.
	/// </summary>
	private Terrain terrain;
	private TerrainData terrainData;
	/// <summary>
	/// Copy of the splatmap taken on the first ChangeTerrainLayerNum call, so every later call and
	/// the restore on quit start from the untouched weights.
	/// </summary>
	float[,,] oldSplatmapData;

	/// <summary>
	/// The terrain found here is a local and does not set the terrain field; the defaults of the
	/// panel fields are kept when no terrain or camera exists.
	/// </summary>
	void Start()
	{
		Terrain terrain = GameObject.FindObjectOfType(typeof(Terrain)) as Terrain;
		if (terrain != null)
		{
			detailDistance = terrain.detailObjectDistance;
			detailDensity = terrain.detailObjectDensity;
			pixelError = terrain.heightmapPixelError;
			mapBaseDistance = terrain.basemapDistance;
		}
		fogMin = RenderSettings.fogStartDistance.ToString();
		fogMax = RenderSettings.fogEndDistance.ToString();
		lodBias = QualitySettings.lodBias.ToString();

		GameObject cam = UnityEngine.GameObject.Find("SceneCamera(Clone)/CurAxis/CurCamera/ShakeNode/Camera");
		if (cam)
		{
			Camera camera = cam.GetComponent<Camera>();
			camFar = camera.farClipPlane.ToString();
		}
	}

	/// <summary>
	/// Writes the saved weights back so layer experiments do not stay in the terrain data after
	/// play ends.
	/// </summary>
	void OnApplicationQuit()
	{
		if (null != terrainData && oldSplatmapData != null)
		{
			terrainData.SetAlphamaps(0, 0, oldSplatmapData);
		}
	}

	/// <summary>
	/// Width as a fraction of the screen, so 0.1 on a 1920-pixel-wide screen gives 192 pixels.
	/// </summary>
	GUILayoutOption W(float percent)
	{
		return GUILayout.Width(Screen.width * percent);
	}

	GUILayoutOption H(float percent)
	{
		return GUILayout.Height(Screen.height * percent);
	}

	/// <summary>
	/// Loads three effect bundles synchronously and logs the name of every asset in each, then
	/// checks that an asynchronous file load hands back a request object.
	/// </summary>
	void TestBundle()
	{
		AssetBundle bundle = AssetLoad.AssetBundleManager.Instance.LoadSingleBundleBlock("effect/lixingyun/lixingyun@attack_1_1");
		if (bundle != null)
		{
			UnityEngine.Object[] objs = bundle.LoadAllAssets();
			foreach (UnityEngine.Object obj in objs)
			{
				Debug.Log(obj.name);
			}
		}

		bundle = AssetLoad.AssetBundleManager.Instance.LoadSingleBundleBlock("effect/lixingyun/lixingyun@attack_1_2");
		if (bundle != null)
		{
			UnityEngine.Object[] objs = bundle.LoadAllAssets();
			foreach (UnityEngine.Object obj in objs)
			{
				Debug.Log(obj.name);
			}
		}
		bundle = AssetLoad.AssetBundleManager.Instance.LoadSingleBundleBlock("effect/zhangzifan/zhangzifan@attack_1_2");
		if (bundle != null)
		{
			UnityEngine.Object[] objs = bundle.LoadAllAssets();
			foreach (UnityEngine.Object obj in objs)
			{
				Debug.Log(obj.name);
			}
		}

		AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync("effect/xxx");
		if (request == null)
			Debug.LogError("effect/xxx == null");
	}

	void TestBundle2()
	{
		AssetLoad.AssetBundleManager.Instance.LoadBundleAndDependenciesAsync("effect/lixingyun/lixingyun@attack_1_1", false);
		AssetLoad.AssetBundleManager.Instance.LoadBundleAndDependenciesAsync("effect/lixingyun/lixingyun@attack_1_2", false);
		AssetLoad.AssetBundleManager.Instance.LoadBundleAndDependenciesAsync("effect/zhangzifan/zhangzifan@attack_1_2", false);

		AssetBundle bundle = null;
		bundle.LoadAllAssets();
	}

	/// <summary>
	/// Larger font on devices than in the editor, black text.
	/// </summary>
	GUIStyle GetStyle()
	{
		if (titleStyle != null)
			return titleStyle;

		titleStyle = new GUIStyle();
		titleStyle.fontSize = Application.isEditor ? 20 : 80;
		titleStyle.normal.textColor = new Color(0.0f, 0.0f, 0.0f, 1f);
		return titleStyle;
	}

	/// <summary>
	/// Values only change when the button is pressed, since each press rescans every loaded texture
	/// and mesh.
	/// </summary>
	void DrawMemUsed()
	{
		GUILayout.Space(space);
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Memory Used", W(btnWidth), H(btnHigh)))
		{
			texMemUsed = CalcTextureMemoryUsed();
			monoUsed = UnityEngine.Profiler.GetMonoUsedSize();
            meshMemUsed = CalcMeshMemoryUsed();
        }
		// Integer division truncates the texture total to whole MB, so 5,767,168 bytes shows as 5
		// MB, while the mesh and mono labels keep fractions.
		GUILayout.Label(" Tex:" + texMemUsed / 1024 / 1024 + " MB", GetStyle());
		GUILayout.Label(" Mesh: " + meshMemUsed / 1024f / 1024f + " MB", GetStyle());
		GUILayout.Label(" Mono: " + monoUsed / 1024f / 1024f + " MB", GetStyle());
		GUILayout.Label("TerrLayers: " + terrainAlphamapLayers, GetStyle());
		GUILayout.EndHorizontal();
	}

	class TexData
	{
		public float memUsed = 0;
		public string texName = string.Empty;
		public string hideFlags = string.Empty;
	}
	/// <summary>
	/// FindObjectsOfTypeAll also returns loaded assets that are not in the scene; a texture is
	/// skipped only when its hideFlags equal one of the three combinations exactly, so one with an
	/// extra flag is still counted.
	/// </summary>
	int CalcTextureMemoryUsed()
	{
		int size = 0;
		HideFlags notextureType = HideFlags.HideAndDontSave | HideFlags.HideInInspector;
		HideFlags notextureType2 = HideFlags.HideInHierarchy | HideFlags.DontSaveInEditor | HideFlags.NotEditable | HideFlags.DontUnloadUnusedAsset;

		List<TexData> listTex = new List<TexData>();

		UnityEngine.Object[] tex_objs = Resources.FindObjectsOfTypeAll(typeof(Texture));

		foreach (UnityEngine.Object obj in tex_objs)
		{
			Texture tex = (Texture)obj;
			if (tex.hideFlags == HideFlags.HideAndDontSave)
				continue;
			if (tex.hideFlags == notextureType)
				continue;
			if (tex.hideFlags == notextureType2)
				continue;

			int memSize = UnityEngine.Profiler.GetRuntimeMemorySize(tex);
			TexData td = new TexData();
			td.texName = tex.name;
			td.hideFlags = tex.hideFlags.ToString();
			td.memUsed = (float)memSize / 1024f / 1024f;
			listTex.Add(td);
			size += memSize;
		}
		// Ascending order, so the largest textures appear last in the log.
		listTex.Sort((a, b) => {
			if (a.memUsed > b.memUsed)
				return 1;
			else if (a.memUsed < b.memUsed)
				return -1;
			else
				return 0;
		});
		for (int n = 0; n < listTex.Count; n++)
		{
			Debug.Log("Texture: " + listTex[n].texName + " : hideFlags: " + listTex[n].hideFlags + ": Memory: " + listTex[n].memUsed + " MB");
		}
		return size;
	}

	/// <summary>
	/// IncreaseLevel and DecreaseLevel pass true, which also applies the expensive quality changes.
	/// </summary>
	void DrawQualityLevel()
	{
		GUILayout.Space(space);
		GUILayout.BeginHorizontal();
		GUILayout.Label("Quality Level:" + QualitySettings.GetQualityLevel() , GetStyle());
		if (GUILayout.Button("IncreaseLevel", W(btnWidth), H(btnHigh)))
		{
			QualitySettings.IncreaseLevel(true);
		}
		if (GUILayout.Button("DecreaseLevel", W(btnWidth), H(btnHigh)))
		{
			QualitySettings.DecreaseLevel(true);
		}
		GUILayout.EndHorizontal();

		GUILayout.Space(space);
		GUILayout.BeginHorizontal();
		GUILayout.Label("Perfmance Level:" + PerfMgrFact.Inst().GetPerfLv().ToString(), GetStyle());
		if (GUILayout.Button("Increase", W(btnWidth), H(btnHigh)))
		{
			int lv = (int)PerfMgrFact.Inst().GetPerfLv();
			lv++;
			// The perf level is clamped to 1..3, so pressing Increase at 3 sets 3 again and
			// Decrease at 1 sets 1 again.
			lv = (lv > 3) ? 3 : lv;
			PerfMgrFact.Inst().SetPerfLv((EPerfLv)lv, EPriority.eHand);
		}
		if (GUILayout.Button("Decrease", W(btnWidth), H(btnHigh)))
		{
			int lv = (int)PerfMgrFact.Inst().GetPerfLv();
			lv--;
			lv = (lv < 1) ? 1 : lv;
			PerfMgrFact.Inst().SetPerfLv((EPerfLv)lv, EPriority.eHand);
		}
		GUILayout.EndHorizontal();
	}

	/// <summary>
	/// Sums the runtime size of every loaded mesh without logging them.
	/// </summary>
	int CalcMeshMemoryUsed()
	{
		int size = 0;
		UnityEngine.Mesh[] meshs = Resources.FindObjectsOfTypeAll<UnityEngine.Mesh>();
		foreach (UnityEngine.Mesh mesh in meshs)
		{
            int memSize = UnityEngine.Profiler.GetRuntimeMemorySize(mesh);
            size += memSize;
		}
		return size;
	}

	/// <summary>
	/// The label takes at most pad pixels and the value shows two decimals; the caller must store
	/// the returned value or the slider snaps back.
	/// </summary>
	float Slider(float val, string prefix, float min, float max, int pad)
	{
		GUILayout.BeginHorizontal();
		GUILayout.Label(prefix, GUILayout.MaxWidth(pad));
		val = GUILayout.HorizontalSlider(val, min, max);
		GUILayout.Label(val.ToString("F2"), GUILayout.MaxWidth(50));
		GUILayout.EndHorizontal();
		return val;
	}

	delegate void _ToggleRole(Dictionary<long, Battle.ViewActor> a);
	/// <summary>
	/// Sets showSkillEffect on every enemy, player and NPC actor and activates or deactivates every
	/// buff object to match.
	/// </summary>
	void ToggleRoleEffect(bool show)
	{
		_ToggleRole caller = (list) => {
			foreach (var data in list)
			{
				data.Value.showSkillEffect = show;
			}
		};
		caller(SceneManager.Instance.m_battleView.Enemys);
		caller(SceneManager.Instance.m_battleView.Players);
		caller(SceneManager.Instance.m_battleView.Npcs);
		foreach (var data in SceneManager.Instance.m_battleView.Buffs)
		{
			data.Value.buffGameObject.SetActive(show);
		}
	}
	/// <summary>
	/// Sets the property named param on every terrain by reflection; T must match the property
	/// type, and a name that is not a property makes GetProperty return null so SetValue throws. An
	/// empty list leaves terrain and the layer count unchanged.
	/// </summary>
	void SetTerrainParam<T>(string param,T val) 
	{
		for (int n = 0; n < terrain_in_scene.Count; n++)
		{
			Terrain terr = terrain_in_scene[n];
			terr.GetType().GetProperty(param).SetValue(terr,val,null);
			terrainAlphamapLayers = terrain_in_scene[n].terrainData.alphamapLayers;
			terrain = terrain_in_scene[n];
		}
	}
	/// <summary>
	/// num 0 restores the saved weights; otherwise the first num layers keep their saved weights,
	/// the rest become 0, and a texel left with no weight gets layer 0 set to 1. With weights (0,
	/// 0, 0.3, 0.7) and num 2 the result is (1, 0, 0, 0); with (0.6, 0.4, 0, 0) and num 1 it is
	/// (0.6, 0, 0, 0), without renormalizing. num must not exceed the layer count, or the sum loop
	/// indexes past the layer dimension.
	/// </summary>
	void ChangeTerrainLayerNum(int num)
	{
		if (null == terrain)
			return;

		terrainData = terrain.terrainData;
		if (oldSplatmapData == null)
		{
			oldSplatmapData = new float[terrainData.alphamapWidth, terrainData.alphamapHeight, terrainData.alphamapLayers];
			float[,,] splatmapData = terrainData.GetAlphamaps(0, 0, terrainData.alphamapWidth, terrainData.alphamapHeight);
			for (int y = 0; y < terrainData.alphamapHeight; y++)
			{
				for (int x = 0; x < terrainData.alphamapWidth; x++)
				{
					for (int n = 0; n < terrainData.alphamapLayers; n++)
					{
						oldSplatmapData[x, y, n] = splatmapData[x, y, n];
					}
				}
			}
		}

		if (num == 0)
		{
			terrainData.SetAlphamaps(0, 0, oldSplatmapData);
			return;
		}

		float[,,] changedata = new float[terrainData.alphamapWidth, terrainData.alphamapHeight, terrainData.alphamapLayers];
		for (int y = 0; y < terrainData.alphamapHeight; y++)
		{
			for (int x = 0; x < terrainData.alphamapWidth; x++)
			{
				for (int n = 0; n < terrainData.alphamapLayers; n++)
				{
					if (n < num)
						changedata[x, y, n] = oldSplatmapData[x, y, n];
					else
						changedata[x, y, n] = 0;
				}
				//set first to 1
				float remainVal = 0;
				for (int n = 0; n < num; n++)
				{
					remainVal += changedata[x, y, n];
				}
				if (Mathf.Approximately(remainVal, 0))
					changedata[x, y, 0] = 1;
			}
		}

		terrainData.SetAlphamaps(0, 0, changedata);
	}

	void ToggleT4M(bool show)
	{
		foreach (T4MObjSC row in t4m_in_scene)
		{
			row.gameObject.SetActive(show);
		}
	}

	void ToggleAllRole(bool show)
	{
		ToggleViewActor(show, SceneManager.Instance.m_battleView.Enemys);
		ToggleViewActor(show, SceneManager.Instance.m_battleView.Players);
		ToggleViewActor(show, SceneManager.Instance.m_battleView.Npcs);
	}

	void ToggleViewActor(bool show,Dictionary<long, Battle.ViewActor> vact)
	{
		foreach (KeyValuePair<long, Battle.ViewActor> row in vact)
		{
			row.Value.gameObject.SetActive(show);
		}
	}

	/// <summary>
	/// Appends without clearing animList, so calling it twice for the same actors adds them twice.
	/// </summary>
	void GetRoleAnimation(Dictionary<long, Battle.ViewActor> vact, List<Animation> animList)
	{
		foreach (KeyValuePair<long, Battle.ViewActor> row in vact)
		{
			Animation[] anims = row.Value.gameObject.GetComponentsInChildren<Animation>();
			animList.AddRange(anims);
		}
	}

	/// <summary>
	/// Renderer is not a Behaviour, so renderers and behaviours need separate helpers even though
	/// both only set enabled.
	/// </summary>
	void ToggleRenderBase<T>(bool show,List<T> list)
		where T : Renderer
	{
		for (int n = 0; n < list.Count; n++)
		{
			T t = list[n];
			t.enabled = show;
		}
	}

	void ToggleBehaveBase<T>(bool show,List<T> list)
		where T : Behaviour
	{
		for (int n = 0; n < list.Count; n++)
		{
			T t = list[n];
			t.enabled = show;
		}
	}

	/// <summary>
	/// Particle systems are started and stopped rather than disabled; Stop with default arguments
	/// stops emission and lets live particles finish.
	/// </summary>
	void ToggleParticle(bool show, List<ParticleSystem> list)
	{
		for (int n = 0; n < list.Count; n++)
		{
			ParticleSystem ps = list[n];
			if (show)
			{
				ps.Play();
			}
			else
				ps.Stop();
		}
	}

	void ToggleBattleLogic(bool run)
	{
		SceneManager.Instance.m_battleEngine.Pause(!run);
	}

	/// <summary>
	/// Switches both the HTTP manager and the main socket; resuming reconnects the socket rather
	/// than reopening a saved connection.
	/// </summary>
	void ToggleNetworkLogic(bool run)
	{
		if(run)
		{
			CysaVel.HTTPManager.Instance.Start();
		}
		else
		{
			CysaVel.HTTPManager.Instance.Stop();
		}

		//run main socket
		if (run)
			MainSocketController.Instance.Reconnect();
		else
			MainSocketController.Instance.Close();
	}

	private bool m_showAllScene = true;
	/// <summary>
	/// Setting this pushes the value into each per-category flag, and through showTerrainInScene
	/// into the terrain detail and heightmap flags; reading it returns only its own stored value.
	/// </summary>
	private bool showAllScene
	{
		get
		{
			return m_showAllScene;
		}
		set
		{
			m_showAllScene = value;
			showAnimInScene = value;
			showLightInScene = value;
			showTerrainInScene = value;
			showParticleInScene = value;
			showMeshInScene = value;
		}
	}
	bool showAnimInScene = true;
	bool showLightInScene = true;
	bool showParticleInScene = true;
	bool showMeshInScene = true;
	bool showFogInScene = true;
	bool showOC = true;

	/// <summary>
	/// Edited as text and read by ApplyOCSetting with float.Parse, which throws on text that is not
	/// a number and so stops before the later settings are applied.
	/// </summary>
	string camFar = "70";
	string lodBias = "1";
	string fogMin = "30";
	string fogMax = "120";
	string loadSize = "70";
	bool bOC = true;
	void TogglePause(bool aPause)
	{
		if (aPause)
		{
			SceneManager.Instance.SetTimeScale(0);
		}
		else
		{
			SceneManager.Instance.ResumeTimeScale();
		}
	}

	/// <summary>
	/// Needs the scene camera at this path; if Find returns null the GetComponent call throws.
	/// </summary>
	void ToggleOC(bool enable)
	{
		GameObject cam = UnityEngine.GameObject.Find("SceneCamera(Clone)/CurAxis/CurCamera/ShakeNode/Camera");
		Camera camera = cam.GetComponent<Camera>();

		//disable occlusion for performence test
		camera.useOcclusionCulling = enable;
	}

	/// <summary>
	/// The region loader gets a square load area of loadSize on X and Z with a height of 10, so
	/// "70" gives (70, 10, 70); both the camera and the SECTR_RegionLoaderFollower object must
	/// exist.
	/// </summary>
	void ApplyOCSetting()
	{
		GameObject cam = UnityEngine.GameObject.Find("SceneCamera(Clone)/CurAxis/CurCamera/ShakeNode/Camera");
		Camera camera = cam.GetComponent<Camera>();

		camera.farClipPlane = float.Parse(camFar);
		QualitySettings.lodBias = float.Parse(lodBias);
		RenderSettings.fogStartDistance = float.Parse(fogMin);
		RenderSettings.fogEndDistance = float.Parse(fogMax);
		GameObject sector = GameObject.Find("SECTR_RegionLoaderFollower");
		SECTR_RegionLoader loader = sector.GetComponent<SECTR_RegionLoader>();
		float size = float.Parse(loadSize);
		loader.LoadSize = new Vector3(size, 10, size);
	}

	private bool m_showTerrainInScene = true;
	/// <summary>
	/// Setting this also sets the terrain detail and heightmap flags to the same value.
	/// </summary>
	private bool showTerrainInScene
	{
		get
		{
			return m_showTerrainInScene;
		}
		set
		{
			m_showTerrainInScene = value;
			showTerrainDetail = value;
			showTerrainHeightmap = value;
		}
	}
	bool showAllRole = true;
	bool showBoneAnim = true;
	bool showRoleEffect = true;
	bool showTerrainDetail = true;
	bool showTerrainHeightmap = true;
	/// <summary>
	/// Defaults used only when Start finds no terrain.
	/// </summary>
	float detailDistance = 30;
	float detailDensity = 1;
	float pixelError = 200;
	float mapBaseDistance = 50;
	Terrain.MaterialType terrMatType = Terrain.MaterialType.BuiltInStandard;
	bool showDebugBtn = false;
	GameObject uiRootGo;
	bool showUI = true;
	bool showMiniMap = true;
	GameObject miniMapGo;
	bool showT4M = true;
	bool bPause = false;

	private bool m_allLogic = true;
	/// <summary>
	/// Stores only its own flag; the battle and network flags below are separate.
	/// </summary>
	private bool allLogic
	{
		get
		{
			return m_allLogic;
		}
		set
		{
			m_allLogic = value;
		}
	}
	bool runBattleLogic = true;
	bool runNetworkLogic = true;

}
