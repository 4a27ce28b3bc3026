/*
 * Runs a scene-transition sequence. Start builds the current hero and optional mount under the
 * birth point, plays their run loops and replaces the UI with a scene progress page. An external
 * OnSignal call then starts the end camera's gray, black and radial-blur effects and sets
 * m_bSignaled, after which Update moves hero and mount forward at fastRunSpeed and pitches the end
 * camera. ShowLoadProgressUI lets Update advance the progress bar. OnNewSceneLoadFinish starts the
 * black fade and stamps the time, and once blackEffectTime has passed Update asks the scene
 * manager to tear the transition scene down.
 */
using UnityEngine;
using System.Collections;
using System;
using Battle;
using CysaVel;
using CysaVel.UI;
using JaltaVan;

public class TransGateHelper : MonoBehaviour 
{
	private GameObject m_go_player;
	private GameObject m_go_ma;
	private IMono_Player m_mono_player;
	private IMono_Player m_mono_ma;
	private LegacyAnimation m_herobodyAnim;
	private LegacyAnimation m_rightWeaponAnim;
	private LegacyAnimation m_leftWeaponAnim;
	/// <summary>
	/// Set once by OnSignal; it gates the forward run and camera pitch in Update and makes later
	/// OnSignal calls return at once.
	/// </summary>
	private bool m_bSignaled = false;
	private bool m_bNewSceneLoadEnd = false;
	private bool m_bEffectFinish = false;
	private Camera m_camera_end;
	/// <summary>
	/// Time.time when OnNewSceneLoadFinish ran; -1 means the load has not finished, so Update
	/// cannot yet mark the effect finished.
	/// </summary>
	private float m_fNewSceneLoadEndTime = -1.0f;

	public float blurEffectTime = 3;
	public float grayEffectTime = 3;
	public float blackEffectTime = 1.5f;
	public float fastRunSpeed = 20;
	public float cameraLiftAngleSpeed = 7;
	public float cameraMaxRotAngle = 60;

	public GameObject effectMaSmoke;
	public GameObject effectMaFastRun;

	public int fastRunSoundID = -1;

	/// <summary>
	/// Running total of pitch added to the end camera, compared with cameraMaxRotAngle.
	/// </summary>
	private float m_fCurCamRotAngle = 0;
	private UITransSceneProgressPage m_uiSceneProgressPage = null;
	/// <summary>
	/// Seconds the bar would need to cover a full 0..1 span at each stage of UpdateLoadProgress;
	/// larger means slower.
	/// </summary>
	private float sliderTime1 = 5.0f;
	private float sliderTime2 = 10.0f;
	private float sliderTime3 = 15.0f;
	private float sliderTime4 = 20.0f;
	private float sliderTime5 = 300.0f;
	private float m_curLoadPercent = 0.0f;
	private bool m_bStartShowLoadUI = false;
	private USSequencer m_suquence_2;
	/// <summary>
	/// Runs as a coroutine so the hero can be placed on the mount's ride bone one frame after both
	/// are activated.
	/// </summary>
	IEnumerator Start() 
	{
		GameObject suquence_2_obj = GameObject.Find("RootTransEffect/sequence_2");
		if(suquence_2_obj != null)
		{
			m_suquence_2 = suquence_2_obj.GetComponent<USSequencer>();
		}

		m_curLoadPercent = 0.0f;
		m_bStartShowLoadUI = false;

		m_bSignaled = false;
		m_bNewSceneLoadEnd = false;
		m_bEffectFinish = false;
		m_fCurCamRotAngle = 0;
		m_fNewSceneLoadEndTime = -1.0f;

		GameObject cam_2 = GameObject.Find("RootTransEffect/birthPoint/Camera_2");
		if(cam_2 != null)
		{
			m_camera_end = cam_2.GetComponent<Camera>();
		}

		// A negative hero id skips model loading, the run animation and the UI swap; the head info
		// is still hidden.
		if(SceneManager.Instance != null && SceneManager.Instance.transGateHandler.m_HeroId >= 0)
		{
			GameObject go_birthpoint = GameObject.Find("RootTransEffect/birthPoint");
			if(go_birthpoint != null)
			{
				LoadHeroModel(go_birthpoint, SceneManager.Instance.transGateHandler.m_HeroId);
				LoadRideModel(go_birthpoint, SceneManager.Instance.transGateHandler.m_RideResID);
				if(m_go_player != null)
				{
					m_go_player.SetActive(true);
				}
				if(m_go_ma != null)
				{
					m_go_ma.SetActive(true);
				}
				
				yield return 1;//need waite 1 frame

                // The hero is snapped to the mount's RIDE hang point, so with no mount it stays at
                // the birth point.
                if (m_go_player != null && m_mono_ma != null && m_mono_ma.GetBoneTrans(HangPointType.RIDE) != null)
                {
                    m_go_player.transform.position = m_mono_ma.GetBoneTrans(HangPointType.RIDE).position;
                }
				// Picks the riding or on-foot loop from whether a mount component was found, so it
				// must follow LoadRideModel.
				PlayRunAnim(SceneManager.Instance.transGateHandler.m_HeroId);
			}	

			HideUI();
		}

		Battle.HeadInfo3D headInfo = gameObject.GetComponentInChildren<Battle.HeadInfo3D>();
		if (headInfo != null)
		{
			headInfo.gameObject.SetActive(false);
		}
	}

	private void HideUI()
	{
        UIManager.Instance.DestoryUI();
        // The page is kept so UpdateLoadProgress can refresh it and CloseProgressPage can close
        // it.
        m_uiSceneProgressPage  = BoxManager.intance.CreatChangeScenePage(0,SceneManager.Instance.transGateHandler.m_SceneID);        
    }
	
	private void ShowUI()
	{
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
		// Clearing the hero makes Update return before its movement and progress code.
		m_go_player = null;
		ShowUI();
	}

	/// <summary>
	/// Instantiates the built actor under the birth point with a reset local transform facing the
	/// parent's forward, then wraps body and weapon Animation components in LegacyAnimation using
	/// paths from the role and weapon tables. Returns early, leaving the fields null, if the table
	/// entry, hero or built actor is missing.
	/// </summary>
	private void LoadHeroModel(GameObject parent, int heroID)
	{
		DictHero.Model heroInfo = DictDataManager.Instance.dictHero.GetModel(heroID);
		if(heroInfo == null)
		{
			return;
		}
		Hero hero = HeroManager.Instance.GetHero(heroID);
		if(hero == null)
		{
			return;
		}
		GameObject prefab = EquipChangeMgr.Clone().CreateHeroActor(hero, null);
		if(prefab == null)
		{
			return;
		}
		
		m_go_player = UnityEngine.Object.Instantiate(prefab) as GameObject;
		m_mono_player = m_go_player.GetComponent<IMono_Player>();
		m_go_player.transform.parent = parent.transform;
		m_go_player.transform.localPosition = Vector3.zero;
		m_go_player.transform.localRotation = Quaternion.identity;
		m_go_player.transform.localScale = Vector3.one;
		m_go_player.transform.forward = parent.transform.forward;
		prefab.transform.position = new Vector3(1000,0,0);
		
		if (null != m_mono_player)
		{
			string path_action = DictDataManager.Instance.dictCombineResRole.GetModel(heroInfo.resoureName).path_anim;
            path_action = FilePathUtils.FixPath(path_action);
			path_action = FilePathUtils.FixPathToResources(path_action,EResourceType.PREFAB);
            path_action = FilePathUtils.FixAnimPath(path_action);
			m_herobodyAnim = new LegacyAnimation(path_action, m_mono_player.actionAnimation);
			// The weapon animation path is looked up from the name of the first child under the
			// weapon transform; a hand with no child gets no weapon animation.
			if(m_mono_player.rightWeaponTra != null && m_mono_player.rightWeaponTra.childCount > 0)
			{
                string path_right = FilePathUtils.FixPrefabName((m_mono_player.rightWeaponTra.GetChild(0)).gameObject.name);
                string path_right_num = DictDataManager.Instance.dictCombineResWeapon.GetModel(path_right).path_anim;
                path_right_num = FilePathUtils.FixPath(path_right_num);
				path_right_num = FilePathUtils.FixPathToResources(path_right_num,EResourceType.PREFAB);
                path_right_num = FilePathUtils.FixAnimPath(path_right_num);
				m_rightWeaponAnim = new LegacyAnimation(path_right_num, m_mono_player.rightWeaponTra.GetChild(0).gameObject.GetComponentInChildren<Animation>());
			}
		
			if(m_mono_player.leftWeaponTra != null && m_mono_player.leftWeaponTra.childCount > 0)
			{
                string path_left = FilePathUtils.FixPrefabName((m_mono_player.leftWeaponTra.GetChild(0)).gameObject.name);
                string path_left_num = DictDataManager.Instance.dictCombineResWeapon.GetModel(path_left).path_anim;
                path_left_num = FilePathUtils.FixPath(path_left_num);
				path_left_num = FilePathUtils.FixPathToResources(path_left_num,EResourceType.PREFAB);
                path_left_num = FilePathUtils.FixAnimPath(path_left_num);
				m_leftWeaponAnim = new LegacyAnimation(path_left_num, m_mono_player.leftWeaponTra.GetChild(0).gameObject.GetComponentInChildren<Animation>());
			}
		}
	}
	
	/// <summary>
	/// Takes a mount object from the pool, keeps an instantiated copy under the birth point and
	/// hands the pooled one back with Unspawn, then loops its run animation and attaches the smoke.
	/// A missing table entry or pool object leaves m_mono_ma null, which makes PlayRunAnim use
	/// on-foot clips.
	/// </summary>
	private void LoadRideModel(GameObject parent, int rideResID)
	{
        DictPartUnitRes.Model model = DictDataManager.Instance.dictPartUnitRes.GetModel(rideResID);
        if (model == null)
		{
			return;
		}
		
		string path = FilePathUtils.FixToUnixPath ("Models/" + model.prefab);
		GameObject go_ma = GameObjectPoolManager.Instance.GetGameObjectDirect(path, true);
		if(go_ma == null)
		{
			return;
		}
		
		m_go_ma = UnityEngine.Object.Instantiate(go_ma) as GameObject;
		m_mono_ma = m_go_ma.GetComponent<IMono_Player>();
		m_go_ma.transform.parent = parent.transform;
		m_go_ma.transform.localPosition = Vector3.zero;
		m_go_ma.transform.localRotation = Quaternion.identity;
		m_go_ma.transform.localScale = Vector3.one;
        GameObjectPoolManager.Instance.Unspawn(go_ma);

        string reName = FilePathUtils.FixFileWithoutExtension(model.prefab);
        string rePath = DictDataManager.Instance.dictCombineResRole.GetModel(reName).path_anim;
        rePath = FilePathUtils.FixPath(rePath);
        rePath = FilePathUtils.FixPathToResources(rePath, EResourceType.PREFAB);
        rePath = FilePathUtils.FixAnimPath(rePath);
        if (null != m_mono_ma)
        {
            LegacyAnimation anim = new LegacyAnimation(rePath, m_mono_ma.actionAnimation);
            anim.Play("run", WrapMode.Loop, false, 0.0f, 1.0f);

            PlayRideSmoke();

        }
    }

    private void PlayRideSmoke()
    {
        if (effectMaSmoke == null || m_mono_ma == null || m_mono_ma.rootTra == null)
        {
            return;
        }

        effectMaSmoke.transform.parent = m_mono_ma.rootTra;
        effectMaSmoke.transform.localPosition = Vector3.zero;
        effectMaSmoke.transform.localRotation = Quaternion.identity;
        effectMaSmoke.transform.localScale = Vector3.one;

        // Passing true includes inactive children, since the effect object is only activated
        // below.
        var instances = effectMaSmoke.GetComponentInChildren<ParticleSystem>(true);
        if (instances == null)
            return;

        var emission = instances.emission;
        effectMaSmoke.SetActive(true);
        emission.enabled = true;
    }

    void PlayRunAnim(int heroID)
    {
        if (m_go_player == null || m_herobodyAnim == null)
        {
            return;
        }

        DictHero.Model heroInfo = DictDataManager.Instance.dictHero.GetModel(heroID);
        if (heroInfo == null)
        {
            return;
        }

        if (null != m_mono_ma)
        {
            //I play mount animation 
            m_herobodyAnim.Play("ride_run", WrapMode.Loop, false, 0.0f, 1.0f);
        }
        else
        {
            m_herobodyAnim.Play("run_2", WrapMode.Loop, false, 0.0f, 1.0f);
        }

        // Weapon loops are played only when the animation table says the hero's arms have that
        // clip; otherwise the weapons get no Play call.
        if (null != m_mono_ma)
        {
            if (DictDataManager.Instance.dictHeroAnimation.HasArmAnim(heroInfo.resoureName, "ride_run"))
            {
                if (m_rightWeaponAnim != null)
                {
                    m_rightWeaponAnim.Play("ride_run", WrapMode.Loop, false, 0.0f, 1.0f);
                }

                if (m_leftWeaponAnim != null)
                {
                    m_leftWeaponAnim.Play("ride_run", WrapMode.Loop, false, 0.0f, 1.0f);
                }
            }
        }
        else
        {
            if(DictDataManager.Instance.dictHeroAnimation.HasArmAnim(heroInfo.resoureName, "run_2"))
            {
                if (m_rightWeaponAnim != null)
                {
                    m_rightWeaponAnim.Play("run_2", WrapMode.Loop, false, 0.0f, 1.0f);
                }

                if (m_leftWeaponAnim != null)
                {
                    m_leftWeaponAnim.Play("run_2", WrapMode.Loop, false, 0.0f, 1.0f);
                }
            }
        }
    }

    /// <summary>
    /// Called from OnSignal: pauses the second sequencer, attaches the fast-run effect to the mount
    /// and plays the sound; a negative fastRunSoundID means no sound.
    /// </summary>
    private void StartRunFast()
    {
        if(m_suquence_2 != null)
        {
            m_suquence_2.Pause();
        }
        if (effectMaFastRun != null && m_go_ma != null)
        {
            effectMaFastRun.transform.parent = m_go_ma.transform;
            effectMaFastRun.transform.localPosition = Vector3.zero;
            effectMaFastRun.transform.localRotation = Quaternion.identity;
            effectMaFastRun.transform.localScale = Vector3.one;
            effectMaFastRun.SetActive(true);
        }

		if(fastRunSoundID >= 0)
		{
			GameAudioMgr.Inst.Play (fastRunSoundID);
		}
    }

	public void CloseProgressPage()
	{
		// Nulling the page makes repeated calls do nothing.
		if (m_uiSceneProgressPage != null)
		{
			m_uiSceneProgressPage.Close();
			m_uiSceneProgressPage = null;
		}
	}

	/// <summary>
	/// Update calls this on every frame while both finish flags stay set; only the first call finds
	/// a page to close.
	/// </summary>
	private void FinishTransScene()
	{
        CloseProgressPage();
       
		if(SceneManager.Instance != null)
		{
			SceneManager.Instance.transGateHandler.DestoryTransGateScene(false);
		}
	}

	private void UpdateLoadProgress()
	{
		if(m_uiSceneProgressPage == null || !m_bStartShowLoadUI)
		{
			return;
		}

		// Each stage advances at 1/sliderTime per second: 0 to 0.3 takes 1.5 s, 0.3 to 0.6 takes 3
		// s, 0.6 to 0.9 takes 4.5 s, and 0.9 to 0.92 takes 6 s. No branch covers 0.92 or more, so
		// the bar stops near 92 percent.
		if(m_curLoadPercent <= 0.3f)
		{
			m_curLoadPercent += Time.smoothDeltaTime/sliderTime1;
		}
		else if(m_curLoadPercent > 0.3f && m_curLoadPercent <= 0.6f)
		{
			m_curLoadPercent+=Time.smoothDeltaTime/sliderTime2;
		}
		else if(m_curLoadPercent > 0.6f && m_curLoadPercent <= 0.9f)
		{
			m_curLoadPercent+=Time.smoothDeltaTime/sliderTime3;
		}
		else if(m_curLoadPercent > 0.9f  && m_curLoadPercent < 0.92f)
		{
			m_curLoadPercent+=Time.smoothDeltaTime/sliderTime5;
		}

		// Truncated to a whole percent; 0 and 100 are never sent to the page.
		int displayPercent = (int)(m_curLoadPercent*100);
		if(displayPercent > 0 && displayPercent < 100)
		{
			m_uiSceneProgressPage.Refresh(displayPercent);
		}
	}

	private void Update()
	{
		// Re-enables the UI camera on any frame it is found disabled.
		if(UIManager.Instance.uiCamera.enabled == false)
		{
			UIManager.Instance.uiCamera.enabled = true;
		}        
		// Example: with blackEffectTime 1.5 and the load finishing at Time.time 10, the effect
		// counts as finished from 11.5 on.
		if (m_fNewSceneLoadEndTime >=0 && Time.time - m_fNewSceneLoadEndTime >= blackEffectTime)
		{
			m_bEffectFinish = true;
		}

		// Both the black delay and the load must be done; finishing is checked first, so Update
		// then returns without moving anything.
		if (m_bEffectFinish && m_bNewSceneLoadEnd)
		{
			FinishTransScene();
			return;
		}
		if (m_go_player == null || m_mono_player == null)
		{
			return;
		}

		if (m_bSignaled)
		{
			// Hero and mount advance separately along their own forward vectors at fastRunSpeed
			// units per second.
			m_go_player.transform.position = m_go_player.transform.position + Time.deltaTime*fastRunSpeed*m_go_player.transform.forward;
			if (m_go_ma != null)
			{
                m_go_ma.transform.position = m_go_ma.transform.position + Time.deltaTime * fastRunSpeed * m_go_ma.transform.forward;
            }

			if (m_camera_end != null)
			{
				Transform camTranform = m_camera_end.gameObject.transform;
				float f = Time.deltaTime* cameraLiftAngleSpeed;
				m_fCurCamRotAngle += f;
				// The angle keeps accumulating, but rotation stops once the total passes
				// cameraMaxRotAngle; with the defaults 7 and 60 that is after about 8.6 seconds.
				if(m_fCurCamRotAngle <= cameraMaxRotAngle)
				{
					// Multiplying on the left applies each step about the camera's current right
					// axis in world space, adding -f degrees of pitch per frame.
					Quaternion tempQuaternion = Quaternion.AngleAxis(-f,camTranform.right);
					camTranform.rotation = tempQuaternion * camTranform.rotation;
				}
			}
		}

		UpdateLoadProgress();
	}

	private void OnDestroy()
	{
		// Only drops references; the instantiated hero and mount are not destroyed here.
		m_go_player = null;
		m_go_ma = null;
		m_mono_player = null;
		m_mono_ma = null;
		m_herobodyAnim = null;
		m_rightWeaponAnim = null;
		m_leftWeaponAnim = null;
	}

	/// <summary>
	/// RadialBlur stands for  hero reborning and hero enters the new scene.
	/// </summary>
	public void OnSignal(string param)
	{
		// Repeat signals are ignored once m_bSignaled is set.
		if (m_bSignaled)
		{
			return;
		}

		// Without the end camera no effects or fast run start, yet the flag is still set, so
		// Update still moves hero and mount.
		if (m_camera_end != null)
		{
			EffectTransGate effectTransGate = m_camera_end.GetComponent<EffectTransGate>();
			if (effectTransGate != null)
			{
				effectTransGate.BlackTotalTime = blackEffectTime;
				effectTransGate.GrayTotalTime = grayEffectTime;
				effectTransGate.StartEffect();
			}

			EffectRadialBlur effectRadialBlur = m_camera_end.GetComponent<EffectRadialBlur>();
			if (effectRadialBlur != null)
			{
				effectRadialBlur.TotalTime = blurEffectTime;
				effectRadialBlur.StartEffect();
			}

			StartRunFast();
		}

		m_bSignaled = true;
	}

	public void ShowLoadProgressUI()
	{
		m_bStartShowLoadUI = true;
	}

	/// <summary>
	/// Starts the black phase at once; the transition ends in Update only after blackEffectTime
	/// more seconds.
	/// </summary>
	public void OnNewSceneLoadFinish()
	{
		if (m_camera_end != null)
		{
			EffectTransGate effectTransGate = m_camera_end.GetComponent<EffectTransGate>();
			if (effectTransGate != null)
			{
				effectTransGate.StartBlack();
			}
		}
		m_bNewSceneLoadEnd = true;

		m_fNewSceneLoadEndTime = Time.time;
	}
}
