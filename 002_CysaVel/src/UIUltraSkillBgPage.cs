/*
 * A background page for an ultra skill. SetSkillBg loads the skill's image into the texture.
 * DoOpen fades the page in and starts a loop that keeps it on the UIUltraBg layer. FadeBeforeClose
 * fades it out but does not close it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIUltraSkillBgPage : CysaVel.UI.UIPage
{
	public UITextureWrap m_textureWrap;

	public UIUltraSkillBgPage ()
	{
	}

	/// <summary>
	/// The word table must have a row for skillId; its img value is used as the texture path.
	/// </summary>
	public void SetSkillBg (int skillId)
	{
		DictUltraSkillWord.Model ultraModel = DictDataManager.Instance.dictUltraSkillWord.GetModel (skillId);

		//特效修改为图片
		m_textureWrap.ResourcePath = ultraModel.img;
	}

	protected override void DoOpen ()
	{
		base.DoOpen ();

		//图片播放的动画效果
		TweenAlpha ta = gameObject.GetComponent<TweenAlpha> ();
		// Any earlier tween is destroyed and a fresh one added, so each fade starts from its own
		// from value.
		if (ta != null) {
			Destroy (ta); 
		}

		ta = gameObject.AddComponent<TweenAlpha> ();
		ta.from = 0f;
		ta.to = 1f;
		ta.duration = 0.5f;
		ta.PlayForward ();

		StartCoroutine(FixLayerBug());
	}


	//播消失动画
	public void FadeBeforeClose()
	{
		//图片播放的动画效果
		TweenAlpha ta = gameObject.GetComponent<TweenAlpha>();
		if (ta != null)
		{
			Destroy(ta);
		}

		ta = gameObject.AddComponent<TweenAlpha>();
		ta.from = 1f;
		ta.to = 0f;
		// Shorter than the 0.5 s fade-in; the caller still has to close the page after the fade.
		ta.duration = 0.3f;
		ta.PlayForward();
	}

	//UILayer对相机的layer设置可能会遗漏。所以加一个协程来兜底处理
	IEnumerator FixLayerBug() {	
		// Checks every 0.1 s for as long as the coroutine lives, which Unity ends when the object
		// is disabled or destroyed. NGUITools.SetLayer applies the layer to the whole hierarchy.
		while (true) {
			if (gameObject.layer != LayerMask.NameToLayer("UIUltraBg")) {
				NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("UIUltraBg"));
			}
			yield return new WaitForSeconds(0.1f);//0.1s
		}
	}

}
