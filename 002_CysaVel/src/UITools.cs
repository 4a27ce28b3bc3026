/*
 * Static helpers for NGUI screens: finding and parenting child objects, changing depth, color,
 * gray state and layer over a whole transform subtree, wiring tweens and clicks, loading prefabs
 * and UI effects either at once or through ResourceManager, and showing hero models with their
 * legacy animations. AddChild resets the local transform. Its "Safe" variants then pass the object
 * to UIManager.UpdateNewAddObj. The depth helpers shift each widget's current depth rather than
 * setting an absolute value. CreatHeroModelByHero builds and places a model. PlayModelAni and
 * PlayAniToOtherAniNoCross then load clips through AddAniClip before playing them on that model.
 */
using UnityEngine;
using System.Collections;
using CysaVel;
using CysaVel.UI;
using AssetLoad;

public class UITools
{
	/// <summary>
	/// Selects which tween component AddTweenAni replaces and returns.
	/// </summary>
	public enum TweenerType
	{
		POS,
		ALPHA,
		SCALE
	}

	/// <summary>
	/// Resolves the child through the Transform overload and unwraps it, returning null when go is
	/// null or no child matches.
	/// </summary>
	public static GameObject GetChild(GameObject go, string subnode)
	{
		if (go == null) {
			return null;
		}
		Transform tran = GetChild (go.transform, subnode);
		if (tran != null) {
			return tran.gameObject;
		} else {
			return null;
		}
	}

	public static Transform GetChild(Transform trans, string subnode)
	{
		if (trans == null) {
			return null;
		}
		return trans.FindChild(subnode);
	}

	/// <summary>
	/// Returns null when go is null, the child is missing, or the child has no component T.
	/// </summary>
	public static T GetComponent<T>(GameObject go, string subnode) where T : Component
	{
		if (go != null) {
			Transform sub = go.transform.FindChild(subnode);
			if (sub != null) {
				return sub.GetComponent<T>();
			}
		}
		return null;
	}

	/// <summary>
	/// Reparents item and resets its local position and rotation to zero and its scale to one, so
	/// it sits at the parent's origin wherever it was before. Returns item itself, or logs an error
	/// and returns null when either argument is null.
	/// </summary>
	public static GameObject AddChild(GameObject item, GameObject parent)
	{
		if (parent == null || item == null) {
			CysaVel.LogFact.Inst().LogError("parent or item is null");
			return null;
		}

		item.transform.SetParent(parent.transform);
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.transform.localEulerAngles = Vector3.zero;
		return item;
	}

	/// <summary>
	/// Hands item to UIManager.UpdateNewAddObj only when parenting succeeded.
	/// </summary>
	public static GameObject AddChildSafe(GameObject item, GameObject parent)
	{
		GameObject child = UITools.AddChild (item, parent);
		if (child != null) {
			UIManager.Instance.UpdateNewAddObj(item);
		}
		return child;
	}

    /// <summary>
    /// SetDepth adds to existing depths, so a child widget at depth 2 under a parent at depth 10
    /// ends up at 13 before it is parented.
    /// </summary>
    public static GameObject AddChildAutoDepth(GameObject item, UIWidget parent)
    {
        UITools.SetDepth(item, parent.depth + 1);
        return UITools.AddChild(item, parent.gameObject);
    }

    /// <summary>
    /// Same depth shift as AddChildAutoDepth, followed by the UIManager update of AddChildSafe.
    /// </summary>
    public static GameObject AddChildSafeAutoDepth(GameObject item, UIWidget parent)
    {
        UITools.SetDepth(item, parent.depth + 1);
        return UITools.AddChildSafe(item, parent.gameObject);
    }

	/// <summary>
	/// Passes item to UIManager.UpdateNewAddObj without reparenting; CreatHeroModelByHero calls it
	/// on the model's parent.
	/// </summary>
	public static void UpdateDepeth(GameObject item){
		UIManager.Instance.UpdateNewAddObj (item);
	}

	public static void CleanParentChlid(GameObject parent){

		// Runs from the last child down, so each immediate destroy never shifts the indices still
		// to be visited.
		for(int i=parent.transform.childCount-1;i >= 0;--i)
		{
			Object.DestroyImmediate(parent.transform.GetChild(i).gameObject);
		} 
	}

	/// <summary>
	/// Keeps the first count children and destroys the rest from the end; a count at or above
	/// childCount destroys nothing.
	/// </summary>
	public static void RemoveParentChlid(GameObject parent, int count){
		for(int i=parent.transform.childCount-1;i >= count;--i)
		{
			Object.DestroyImmediate (parent.transform.GetChild (i).gameObject);
		}
	}
	
	/// <summary>
	/// Destroys any tween of the chosen kind and adds a fresh one with EaseOut, so the caller
	/// configures from/to and duration on a new component. Returns null for an unlisted type.
	/// </summary>
	public static UITweener AddTweenAni(GameObject g, TweenerType t)
	{
		TweenPosition tp;
		TweenAlpha ta;
		TweenScale ts;
		
		switch (t) {
		case TweenerType.POS:
			tp = g.gameObject.GetComponent<TweenPosition>();
			if(tp != null) 
			{ 
				Object.Destroy(tp);
				tp = null;
			}		
			tp = g.gameObject.AddComponent<TweenPosition>();
			tp.method = UITweener.Method.EaseOut;
			return tp;

		case TweenerType.ALPHA:
			ta = g.gameObject.GetComponent<TweenAlpha>();
			if(ta != null) 
			{ 
				Object.Destroy(ta);
				ta = null;
			}		
			ta = g.gameObject.AddComponent<TweenAlpha>();
			ta.method = UITweener.Method.EaseOut;
			return ta;

		case TweenerType.SCALE:
			ts = g.gameObject.GetComponent<TweenScale>();
			if(ts != null) 
			{ 
				Object.Destroy(ts);
				ts = null;
			}		
			ts = g.gameObject.AddComponent<TweenScale>();		
			ts.method = UITweener.Method.EaseOut;
			return ts;

		default:
			break;
		}
		return null;
	}
	
	/// <summary>
	/// Replaces every existing onClick handler with func; oneShot makes NGUI drop the delegate
	/// after its first call, so the button reacts once until AddClick is called again.
	/// </summary>
	public static void AddClick(UIButton button, EventDelegate.Callback func)
	{
		if (button != null)
		{
			button.onClick.Clear();

			EventDelegate d = new EventDelegate(func);
			d.oneShot = true;
			button.onClick.Add(d);
		}
	}

	/// <summary>
	/// The delegate stays registered, so func runs on every click.
	/// </summary>
	public static void AddContinueClick(UIButton button, EventDelegate.Callback func) 
	{
		if (button != null)
		{
			button.onClick.Clear();

			EventDelegate d = new EventDelegate(func);
			d.oneShot = false;
			button.onClick.Add(d);
		}
	}
	
	//Add listener to eventObj , eventObj must have collider.
	public static void AddEventListenerClick(GameObject eventObj, UIEventListener.VoidDelegate func)
	{
		if(eventObj != null)
		{
			// Assigning rather than adding replaces any earlier onClick handler on the listener.
			UIEventListener.Get(eventObj).onClick = func;
		}
	}

	public static GameObject CreatObj(GameObject prefab)
	{
		return GameObject.Instantiate (prefab) as GameObject;
	}

	/// <summary>
	/// Returns null when nothing is found at the Resources path, or when the loaded asset is not a
	/// GameObject.
	/// </summary>
	public static GameObject CreatObj(string path)
	{
		Object prefab = Resources.Load(path);
		if(prefab != null ) {
			return GameObject.Instantiate(prefab) as GameObject;
		}
		return null;
	}

	/// <summary>
	/// Instantiates inside the load callback and unloads the resource by path once cloned; finCB
	/// gets the clone, or null when the load produced nothing.
	/// </summary>
	public static void CreateObjAsync( string path , Void_Object finCB  ){

		ResourceManager.Instance.LoadResourceAsync( path , delegate(string name , UnityEngine.Object obj){
            GameObject clone = null;

			if(obj != null ) {
				clone = GameObject.Instantiate(obj) as GameObject;
				ResourceManager.Instance.UnloadResource( path );
			}

			if( finCB != null ){
				finCB(clone);
			}

		}, null);

	}

	/// <summary>
	/// Adds baseDepth to every UIWidget depth in the subtree and returns the highest result, or 0
	/// for a null obj or no widgets. Widgets at 1, 3 and 5 with baseDepth 10 become 11, 13 and 15,
	/// and 15 is returned.
	/// </summary>
	public static int SetDepth(GameObject obj , int baseDepth)
	{
		int maxDepth = 0;

        if (obj == null)
        {
            return 0;
        }

		UIWidget w = obj.GetComponent<UIWidget>();
		if(w != null)
		{
			w.depth += baseDepth;
			maxDepth = w.depth;
		}
		
		for(int i=0;i<obj.transform.childCount;i++)
		{
			int depth = SetDepth(obj.transform.GetChild(i).gameObject, baseDepth);
			if(depth > maxDepth)maxDepth = depth;
		}

		return maxDepth;
	}
	
	/// <summary>
	/// Lowers every widget depth in the subtree by depth and returns the highest result. With depth
	/// 4, widgets at 10 and 2 become 6 and 0, and 6 is returned.
	/// </summary>
	public static int SetDepthLow(GameObject obj, int depth)
	{
		int maxDepth = 0;

        if (obj == null)
        {
            return 0;
        }
		
		UIWidget w = obj.GetComponent<UIWidget>();
		if(w != null)
		{
			if(w.depth - depth >=0 )
			{
				w.depth -=  depth;
			}
			else // never assign a depth of -1(or below)
			{
				w.depth = 0;
			}
			
			maxDepth = w.depth;
		}
		
		for(int i=0;i<obj.transform.childCount;i++)
		{
			int _depth = SetDepthLow(obj.transform.GetChild(i).gameObject, depth);
			if(_depth > maxDepth)maxDepth = _depth;
		}
		
		return maxDepth;
	}

	/// <summary>
	/// Moves obj and, by default, its whole subtree to the layer named "UI".
	/// </summary>
	public static void SetUILayer(GameObject obj , bool recursive = true)
	{
		SetLayer( obj , "UI" , recursive );
	}

	public static void SetLayer(GameObject obj , string layerName , bool recursive = true)
	{
		int iLayer = LayerMask.NameToLayer(layerName);
		
		if(obj != null)
		{
			obj.layer = iLayer;
			
			if(recursive)
			{
				for(int i=0;i<obj.transform.childCount;++i)
				{
					SetLayer(obj.transform.GetChild(i).gameObject , layerName , recursive );
				}
			}
		}
	}

	/// <summary>
	/// Descends the whole subtree but changes the layer only on objects tagged "EffectNoShadow";
	/// untagged parents are still searched.
	/// </summary>
	public static void SetParticleLayer(GameObject obj , string layerName , bool recursive = true)
	{
		int iLayer = LayerMask.NameToLayer(layerName);
		
		if(obj != null)
		{
			if(obj.CompareTag("EffectNoShadow") == true)
			{
				obj.layer = iLayer;
			}

			if(recursive)
			{
				for(int i=0;i<obj.transform.childCount;++i)
				{
					SetParticleLayer(obj.transform.GetChild(i).gameObject , layerName , recursive );
				}
			}
		}
	}

	/// <summary>
	/// Instantiates a prefab from Effect/UI/, activates it and puts its subtree on the UI layer. A
	/// non-zero destroyTime starts an AutoDestroy countdown at once; zero leaves the effect alive.
	/// </summary>
	public static GameObject CreatEffect( string effectName , float destroyTime = 0 )
	{
		GameObject eff = CreatObj("Effect/UI/" + effectName );
		eff.gameObject.SetActive(true);
		SetLayer( eff , "UI" , true );

		if( destroyTime != 0 ){
			eff.AddComponent<AutoDestroy>().StartDestroy( destroyTime );
		}
		
		return eff;
	}

    //自动销毁的effect可以setactive(false)，再setactive(true)重新播放
    public static GameObject CreateEffectAutoDestory(string effectName, float destroyTime = 0)
    {
        GameObject eff = CreatObj("Effect/UI/" + effectName);
        eff.gameObject.SetActive(true);
        SetLayer(eff, "UI", true);

        // Here the countdown is configured through delTime and isAuto rather than started.
        if (destroyTime != 0)
        {
            AutoDestroy tempAD = eff.AddComponent<AutoDestroy>();
            tempAD.delTime = destroyTime;
            tempAD.isAuto = true;
        }

        return eff;
    }

	/// <summary>
	/// Applies the same activation, layer and destroy timer as CreatEffect inside the load
	/// callback, then passes the effect to loadFinCB.
	/// </summary>
	public static void CreatEffectAsync( string effectName , float destroyTime = 0 , Void_Object loadFinCB = null ){

		CreateObjAsync("Effect/UI/" + effectName , delegate(object obj) {	
			
			GameObject eff = obj as GameObject;
			eff.gameObject.SetActive(true);
			SetLayer( eff , "UI" , true );
			
			if( destroyTime != 0 ){
				eff.AddComponent<AutoDestroy>().StartDestroy( destroyTime );
			}

			if( loadFinCB != null ){
				loadFinCB(eff);
			}
		});
	}
	
	//小到大排序
	public static int SortFromSmallToBig(int s1, int s2)
	{
		// Comparison for sorting: 3 and 7 give -4, so 3 comes first.
		return s1-s2;
	}
	
	//大到小排序
	public static int SortFromBigToSmall(int s1, int s2)
	{
		// Reversed comparison: 3 and 7 give 4, so 7 comes first.
		return s2-s1;
	}

	/// <summary>
	/// Sets the same color on every UIWidget in obj's subtree.
	/// </summary>
	public static void SetColor(GameObject obj, Color color)
	{
        if (obj == null)
        {
            return;
        }

		UIWidget w = obj.GetComponent<UIWidget>();
		if(w != null)
		{
			w.color = color;
		}
		
		for(int i=0;i<obj.transform.childCount;++i)
		{
			SetColor(obj.transform.GetChild(i).gameObject, color);
		}
	}

	/// <summary>
	/// Grays each object through its GraySprite if present, otherwise through GrayTexture, so an
	/// object with both uses only GraySprite. Children are visited whatever the parent has.
	/// </summary>
	public static void GrayObj(GameObject obj, bool gray)
	{
        if (obj == null)
        {
            return;
        }

		GraySprite sp = obj.GetComponent<GraySprite>();
        if (sp != null)
        {
            sp.SetGray(gray);
        }
        else
        {
            GrayTexture tex = obj.GetComponent<GrayTexture>();
            if (tex != null)
            {
                tex.SetGray(gray);
            }
        }

		for(int i=0;i<obj.transform.childCount;++i)
		{
			GrayObj( obj.transform.GetChild(i).gameObject , gray );
		}
	}

	/// <summary>
	/// An unlisted shape returns null without loading; a failed load logs an error and returns
	/// null.
	/// </summary>
	public static Material GetShapeMaterial( IconTemplate.ShapeType type ) {

		Material mat = null;
		string path = null;
		switch (type) {
		case IconTemplate.ShapeType.CIRCLE:
			path="ShapeMaterials/circleMaterial";
			break;
		case IconTemplate.ShapeType.SQUARE:
			path="ShapeMaterials/squareMaterial";
			break;
		case IconTemplate.ShapeType.RHOMBUS:
			path="ShapeMaterials/rhombusMaterial";
			break;
		case IconTemplate.ShapeType.SKILL_CIRCLE:
			path="ShapeMaterials/skillCircleMaterial";
			break;
		default:
			return null;
		}

		
		mat = Resources.Load(path,typeof(Material)) as Material;
		if(mat == null){
			Debug.LogError("Resources.Load error: "+path);
		}
		return mat;
	}

    /// <summary>
    /// Adds vect to the current local position, moving obj relative to where it already is.
    /// </summary>
    public static void Offset(GameObject obj,Vector3 vect)
    {
        obj.transform.localPosition = vect + obj.transform.localPosition;
    }

    /// <summary>
    /// Clears parent and builds the hero actor under it. The actor goes on the UIModel layer, and
    /// only its tagged particles go on UIEffect. Its local pose is reset and its scale is
    /// multiplied by the hero's UI scale. With isRotation and a SkinnedMeshRenderer present,
    /// rotationBtn gets a SpinWithMouse whose only target is the model, on axis 2. needMask adds a
    /// PlaneShadow beside parent unless a sibling named with that prefix exists. Returns the model,
    /// possibly null.
    /// </summary>
    public static GameObject CreatHeroModelByHero(Hero hero, GameObject parent, GameObject rotationBtn, bool isRotation, bool needMask, Hero.HeroModelUseType type, bool showWeaponEffect = true)
    {
        UITools.CleanParentChlid(parent);

        GameObject model = EquipChangeMgr.Clone().CreateHeroActor(hero, parent, showWeaponEffect);
        if (model != null)
        {
            SetLayer(model, "UIModel");
            SetParticleLayer(model, "UIEffect");

            model.transform.localRotation = Quaternion.identity;
            model.transform.localPosition = Vector3.zero;

            Vector3 scale = model.transform.localScale * hero.Model.scaleInUI;
            model.transform.localScale = scale;

            UpdateDepeth(parent);
            if (isRotation && null != model)
            {
                SpinWithMouse spin = null;
                SkinnedMeshRenderer smr = model.GetComponentInChildren<SkinnedMeshRenderer>();
                if (null != smr)
                {
                    if (null == (spin = rotationBtn.GetComponent<SpinWithMouse>()))
                        spin = rotationBtn.AddComponent<SpinWithMouse>();
                    // Clearing both lists keeps targets and axis aligned by index and drops a
                    // model from an earlier call.
                    spin.targets.Clear();
                    spin.axis.Clear();

                    spin.targets.Add(model.transform);
                    spin.axis.Add(2);
                }
            }

            // Runs after the generic pose reset so the per-hero position and scale are not
            // overwritten.
            UICommon.SetHeroModelScaleAndPos(model, hero.Id, type);

            FixMaterialBug(model);
        }

        if (needMask)
        {
            bool shouldCreateShadow = true;
            // The shadow is a sibling of parent, so both the search and the placement use parent's
            // own parent.
            Transform modelTrans = parent.transform.parent;
            for (int i = 0, imax=modelTrans.childCount; i < imax; i++)
            {
                Transform trans = modelTrans.GetChild(i);
                if (trans.gameObject.name.StartsWith("PlaneShadow"))
                {
                    shouldCreateShadow = false;
                    break;
                }
            }
            if (shouldCreateShadow)
            {
                GameObject mask = UITools.CreatObj("Scenes/UtilPrefabs/PlaneShadow/PlaneShadow");
                UITools.AddChild(mask, parent.transform.parent.gameObject);
                mask.transform.localEulerAngles = Vector3.zero;
                // Copies parent's local position and scale so the shadow lines up with the model's
                // slot.
                mask.transform.localPosition = new Vector3(parent.transform.localPosition.x, parent.transform.localPosition.y, parent.transform.localPosition.z);
                mask.transform.localScale = new Vector3(parent.transform.localScale.x, parent.transform.localScale.y, parent.transform.localScale.z);
            }
        }

        return model;
    }

    /// <summary>
    /// Returns early when aniName is already playing, so it isn't restarted. Otherwise it loads the
    /// clip if needed, stops all states and plays it, ignoring any exception from Play.
    /// </summary>
    public static void PlayModelAni(string resourceName, GameObject heroModel, WrapMode type, string aniName)
    {
        Animation anim = heroModel.GetComponentInChildren<Animation>();
        if (anim != null)
        {
            anim.wrapMode = type;

            if (anim.IsPlaying(aniName))
            {
                return;
            }
        }
        // A model without an Animation has nothing to play.
        if (anim == null)
            return;
        AddAniClip(anim, resourceName, aniName);

		anim.Stop();
		try {
			anim.Play (aniName);
		} catch
		{
		}
    }

    /// <summary>
    /// Plays firesAni and, after its clip length, plays otherAni through PlayModelAni without
    /// crossfading. Nothing is scheduled when firesAni is already playing. playTime stays 0 when
    /// the clip length can't be read, so otherAni follows with no delay.
    /// </summary>
    public static void PlayAniToOtherAniNoCross(string resourceName, GameObject heroModel, string firesAni, string otherAni,WrapMode Anitype)
    {
        Animation anim = heroModel.GetComponentInChildren<Animation>();
        if (anim != null)
        {
            anim.wrapMode = Anitype;
            if (anim.IsPlaying(firesAni))
            {
                return;
            }
        }
        if (anim == null)
            return;
        AddAniClip(anim, resourceName, firesAni);
        AddAniClip(anim, resourceName, otherAni);
		float playTime = 0f;
		anim.Stop();
		try {
			anim.Play (firesAni);
			playTime = anim.GetClip(firesAni).length;
		} catch
		{

		}
		SceneManager.Instance.StartCoroutine (OpenAni(resourceName, heroModel, playTime, otherAni, Anitype));
    }

    /// <summary>
    /// Plays otherAni only if the model still exists after the wait.
    /// </summary>
    static IEnumerator OpenAni(string resourceName, GameObject heroModel, float time, string otherAni, WrapMode Anitype)
    {
        yield return new WaitForSeconds(time);

        if (heroModel != null)
        {
            PlayModelAni(resourceName, heroModel, Anitype, otherAni);
        }
    }
	
	/// <summary>
	/// An empty aniName stops all states; otherwise only that state stops, and any exception is
	/// ignored.
	/// </summary>
	public static void StopPlayModelAni(GameObject heroModel , string aniName = "")
	{
        Animation anim = heroModel.GetComponentInChildren<Animation>();
        if (anim == null)
            return;
        if (aniName == string.Empty)
		{
            anim.Stop();
		}
		else
		{
			try {
	            anim.Stop(aniName);
			} catch {
			}
		}
	}

    /// <summary>
    /// Does nothing for an empty resourceName. When the Animation has no clip named resourceName,
    /// it loads aniClip for that resource and adds it under the name aniClip, so Play finds it by
    /// that name.
    /// </summary>
    public static void AddAniClip(Animation ani, string resourceName, string aniClip)
    {
        if (resourceName == string.Empty)
        {
            return;
        }

        if (ani.GetClip(resourceName) == null)
        {
            AnimationClip clip = UITools.LoadAniClipByHero(resourceName, aniClip);
            if (clip != null)
            {
                ani.AddClip(clip, aniClip);
            }
        }
    }
    
    /// <summary>
    /// Builds the path from the resource's uiAni_Clip_Path by turning backslashes into slashes and
    /// removing "Assets/Resources/", so "Assets\Resources\Ani\Hero" with "idle" becomes
    /// "Ani/Hero/idle". Logs and returns null when the entry is null or the clip does not load.
    /// </summary>
    public static AnimationClip LoadAniClipByHero(string resourceName, string aniClips)
    {
        AnimationClip clip = null;
        DictCombineResRole.Model model = DictDataManager.Instance.dictCombineResRole.Dict[resourceName];

        if (model == null)
        {
            CysaVel.LogFact.Inst().LogWarning(resourceName + "can't find this resourse  in DictCombineResRole");
        }
        else
        {
            string path = model.uiAni_Clip_Path + "/" + aniClips;
            path = path.Replace("\\", "/");
            path = path.Replace("Assets/Resources/", string.Empty);

            Object loadedClip = LegacyAnimation.LoadAnimationClip(path);

            if (loadedClip == null)
            {
                CysaVel.LogFact.Inst().LogError(path + " can't find this ani");
            }
            else
            {
                clip = loadedClip as AnimationClip;
            }
        }

        return clip;
    }

    /// <summary>
    /// Uses the renderer on flashAnimation when the model has IMono_Player, else the first one in
    /// its children. If it carries AnimShaderParam4Role, that component is disabled and the rim is
    /// set to intensity 1 with transparent white. Reading smr.material gives the renderer its own
    /// material instance.
    /// </summary>
    public static void FixMaterialBug(GameObject playerGo)
    {
        SkinnedMeshRenderer smr = null;
        IMono_Player player = playerGo.GetComponent<IMono_Player>();
        if (null != player)
            smr = player.flashAnimation.gameObject.GetComponent<SkinnedMeshRenderer>();
        else
            smr = playerGo.GetComponentInChildren<SkinnedMeshRenderer>();

        if (null == smr)
            return;

        AnimShaderParam4Role hitFlash = smr.gameObject.GetComponent<AnimShaderParam4Role>();
        if (null == hitFlash)
            return;

        hitFlash.enabled = false;
        smr.material.SetFloat("_RimIntensity", 1);
        smr.material.SetColor("_RimColor", new Color(1, 1, 1, 0f));
    }
    
    /// <summary>
    /// False when the model has no Animation in its children.
    /// </summary>
    public static bool IsPlaying(GameObject heroModel, string aniName)
    {
        Animation anim = heroModel.GetComponentInChildren<Animation>();
        if(anim == null){
            return false;
        }
        return anim.IsPlaying(aniName);
    }

    /// <summary>
    /// Scales the world position by the UIRoot's x scale before projecting through the UI camera,
    /// then drops the depth of the screen point.
    /// </summary>
    public static Vector2 GetScreenPosition(UIWidget widget)
    {
        Vector3 worldPos = widget.transform.position;
        worldPos *= UIManager.Instance.UIRoot.transform.localScale.x;
        Vector3 pos = UIManager.Instance.uiCamera.WorldToScreenPoint(worldPos);
        return new Vector2(pos.x, pos.y);
    }

    //隐藏位于 scrollview的指示性粒子装饰
    //effect : 小装饰物件 ; scrollView ： 装饰物所要隐藏到的滑动容器; parentPosition 装饰物父物件的位置; parentSize 装饰物父物件的宽度或高度 ; grideCell 格子的边长  参数默认id为格子，根据不同容器适用、
    public static void HideEffectOutScrollView(float parentPos, float parentSize, GameObject effect, UIScrollView scrollView, float grideCell = 0)
    {
        if (effect == null || scrollView == null){
            return;
        }
        
        // Hides the effect when its parent cell lies outside the visible panel along the scroll
        // axis and shows it otherwise; other movement types leave it unchanged. Horizontally, with
        // parentPos 300, parentSize 100, cell 80, scroll x -50 and width 400: 290 is not below 50
        // and 380 is not above 450, so it stays visible.
        switch (scrollView.movement)
        {
            case UIScrollView.Movement.Horizontal:
                    float cell_y = grideCell;

                    if ((parentPos + cell_y / 2 - parentSize / 2) < -scrollView.transform.localPosition.x ||
                    (parentPos + cell_y) > (scrollView.panel.width - scrollView.transform.localPosition.x))
                    {
                        effect.SetActive(false);
                    }
                    else
                    {
                        effect.SetActive(true);
                    }
                     
                break;

            // Mirrors the horizontal test with parentPos negated, using panel height and scroll y.
            case UIScrollView.Movement.Vertical :
                float cell_x = grideCell;

                if (-parentPos + cell_x / 2 - parentSize / 2 < scrollView.transform.localPosition.y ||
                (0 - parentPos + cell_x) > (scrollView.panel.height + scrollView.transform.localPosition.y))
                {
                    effect.SetActive(false);
                }
                else
                {
                    effect.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// Places the red tip at parent's top-right corner, shifted by the offsets and scaled
    /// uniformly; width/2 is integer division, so 101 gives 50.
    /// </summary>
    public static UIRedTip AddRedTip(UIWidget parent, float scale = 1, int offset_x = 0, int offset_y = 0)
    {
        GameObject redTip = UITools.CreatObj("UI/UIcom/RedTip");

        UITools.AddChild(redTip, parent.gameObject);

        redTip.transform.localScale = new Vector3(scale, scale, scale);
        redTip.transform.localPosition = new Vector3(parent.width/2 + offset_x, parent.height/2 + offset_y, 0);

        return redTip.GetComponent<UIRedTip>();
    }

    /// <summary>
    /// Values up to maxNum show as they are; 12000 with the default shows "9999" followed by the
    /// localized plus symbol.
    /// </summary>
    public static string GetGoodsIconShowNum(int num,int maxNum=9999)
    {
        string str = "";
        if(num <= maxNum)
        {
            str = num.ToString();
        }
        else
        {
            str = maxNum + LanguageManager.Instance.GetText_Symbol("plus");
        }

        return str;
    }

	// 关于适配刘海屏
	//--------------------------------------------------------
	public static void MoveAnchorXToFitIphoneX(UIWidget wd, bool left = false, int offsetx = 0)
	{
        // The shared offset applies unless offsetx is positive, and left negates it. Each call
        // adds to leftAnchor.absolute, so repeated calls accumulate.
        int movex = UITools.GetGeneralOffsetX();

        if (offsetx > 0)
        {
            movex = offsetx;
        }
		
		if (left) {
			movex = -movex;
		}
		
		// 往右偏移
		if (wd != null && wd.leftAnchor != null) {
			wd.leftAnchor.absolute += movex;
		} else {
			CysaVel.LogFact.Inst ().LogError ("MoveAnchorX UIWidget is NULL ------------");
		}		
	}

	// 适配刘海屏的 偏移量x, 调整这个值 就统一调整所有ui
	public static int GetGeneralOffsetX(){
		return 144;
	}	
	
	// shopPanel 导致 anchor tween panel, 但 anchor 的改变不会改变 clip ， panel的regionwidth
	// 只是逻辑位置变化，显示上界面内容滚动，所以 它的偏移量不同
	public static int GetShopPanelOffsetX(){
		return 90;		
	}
    //-----------------------------------------------------------------------------------
}
