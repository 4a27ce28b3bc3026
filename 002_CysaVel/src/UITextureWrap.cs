/*
 * Loads a texture by path through Texture2DManager into the attached UITexture, and on destroy
 * clears the manager's cache for it.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class UITextureWrap : MonoBehaviour
{

	public UITexture m_UITexture;
	public bool m_alpha;
	string m_resourcePath;
	public int m_textureSize = 2048;
	public bool m_isMakePixelPerfect = true;

	public string ResourcePath
	{
		get { return m_resourcePath; }
		set {
			m_resourcePath = value;
			bool b = false;
			Texture2D t2d = Texture2DManager.Instance.CreateTextureAuto(m_UITexture,"NoAtlasPicture/" + m_resourcePath, out b, m_alpha,m_textureSize);
			// The texture is reassigned and resized only when the manager returns a different one.
			if (t2d != m_UITexture.mainTexture)
			{
				m_UITexture.mainTexture = t2d;
				if(m_isMakePixelPerfect){
					m_UITexture.MakePixelPerfect();
				}
			}
		}
	}

	void OnDestroy()
	{
		Texture2DManager.Instance.ClearCache(m_UITexture,true);
	}
}
