using UnityEngine;

namespace CysaVel.UI
{
    public class ChargeNum : MonoBehaviour
    {

        public UISprite m_numPic;
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// The sprite name is the prefix plus num, so a matching sprite must exist in the atlas for
        /// each value used.
        /// </summary>
        public void Init(int num)
        {
            m_numPic.spriteName = "huodong_img_xiaoebeijingtu_" + num;
            m_numPic.MakePixelPerfect();
        }
    }
}
