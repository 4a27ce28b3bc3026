/*
 * Sets the scene's ambient light from ambientLightColor every frame, even in edit mode.
 */
using UnityEngine;


namespace JaltaVan
{
	[ExecuteInEditMode]
	public class AmbientLightAdjuster : MonoBehaviour
	{
		public Color ambientLightColor = Color.red;
	
		void Update()
		{
			RenderSettings.ambientLight = ambientLightColor;
		}
	}
}
