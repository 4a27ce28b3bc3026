/*
 * Floating name label for a dropped item. Init sets the text and the world point to follow. Every
 * frame that point, raised 0.5 units, goes through ViewTools.WorldToScreenPosition, and the result
 * is assigned to this transform's position.
 */
using UnityEngine;

namespace Battle
{ 
	//物品信息条目
	public class DropItemName : MonoBehaviour
	{
        public UILabel m_dropItemNameLab;
        private const float m_OffestVal = 0.5f;
        private Vector3 m_targetVec;

		public DropItemName ()
		{
        }

        public void Init(string content, Vector3 pos)
        {
            m_dropItemNameLab.text = content;
            m_targetVec = pos;

            UpdatePos();
        }

        public void Update()
        {
            UpdatePos();
        }

        private void UpdatePos()
        {
            var pos = m_targetVec + new Vector3(0, m_OffestVal, 0);
            transform.position = ViewTools.WorldToScreenPosition(pos);
        }

        public void Destroy()
        {
        }
    }
}
