/*
 * Plays the sound configured under audioType through the shared audio manager whenever OnClick is
 * invoked.
 */
using UnityEngine;

namespace CysaVel
{
    public class PlayAudioOnClick : MonoBehaviour
    {
        public string audioType;
        public PlayAudioOnClick()
        {
        }

        public void OnClick()
        {
            GameAudioMgr.Inst.Play(audioType);
        }
    }
}
