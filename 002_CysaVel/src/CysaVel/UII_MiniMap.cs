/*
 * Keeps the scene minimap title showing the scene name and the followed target's coordinates, and
 * opens the world map page from the map button in MMO scenes.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
     public class UII_MiniMap : MonoBehaviour
    {
        public UILabel titleTxt;
        public string sceneName = string.Empty;
        public BoxCollider buttonc;
		private string mContent = string.Empty;

		public GameObject m_map;
		public GameObject m_posBtn;

        // Update is called once per frame
        public void Update()
        {            
            if (null == UIMiniMap.instance)
            {
                return;
            }

            // When the minimap has no target, it takes `MiniMapMgr`'s target, if one exists.
            if (null == UIMiniMap.instance.target && null != MiniMapMgr.Inst.targetGo)
			{
				UIMiniMap.instance.target = MiniMapMgr.Inst.targetGo.transform;
			}
			
			if (UIMiniMap.instance.target)
			{
                int x = (int)(UIMiniMap.instance.target.position.x);
				// Uses the z position, or y when the map orientation is not 0. Both values are
				// cast to int, which truncates toward zero. Example: x 12.7 and z -3.2 give 12 and
				// -3, shown as "112,97".
				int z = (int)((int)NJGMap.instance.orientation == 0 ? (UIMiniMap.instance.target.position.z) : (UIMiniMap.instance.target.position.y));
				//getCoord 100,100
				mContent = string.Format("[d5c18b]" + sceneName + " [61d190]{0},{1}", 100 + x, 100 + z);
				// The label is written only when the text changes, so it is not rebuilt every
				// frame.
				if (null != titleTxt && titleTxt.text != mContent)
				{
					titleTxt.text = mContent;
				}
			}
        }

        public void OnClickMapBtn()
        {
            if (SceneManager.Instance.sceneType == SceneType.MMO)
            {
                UIPageManager.Instance.OpenPage("WorldMap/UICurMapPageNew", string.Empty, true);
            }
        }

    }
   
}
