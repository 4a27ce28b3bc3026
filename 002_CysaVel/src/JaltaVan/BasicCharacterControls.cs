/*
 * Moves a Rigidbody with the WASD keys by adding frame-scaled forces in its local space, and
 * ignores all input while the assigned cutscene is playing.
 */
using UnityEngine;

namespace JaltaVan
{
    public class BasicCharacterControls : MonoBehaviour
    {
        public USSequencer cutscene;
        public float strength = 10.0f;

        void Update()
        {
            if (cutscene && cutscene.IsPlaying)
            {
                return;
            }

            // Scaling by frame time keeps the push per second roughly steady, e.g. a strength of
            // 10 at 0.02 s per frame gives 0.2 per frame.
            float deltastrength = strength * Time.deltaTime;

            // W and S push along local negative and positive X, and A and D along local negative
            // and positive Z. Opposite keys held together cancel out. A Rigidbody on this same
            // object is required.
            if (Input.GetKey(KeyCode.W))
            {
                GetComponent<Rigidbody>().AddRelativeForce(-deltastrength, 0, 0);
            }

            if (Input.GetKey(KeyCode.S))
            {
                GetComponent<Rigidbody>().AddRelativeForce(+deltastrength, 0, 0);
            }

            if (Input.GetKey(KeyCode.A))
            {
                GetComponent<Rigidbody>().AddRelativeForce(0, 0, -deltastrength);
            }

            if (Input.GetKey(KeyCode.D))
            {
                GetComponent<Rigidbody>().AddRelativeForce(0, 0, +deltastrength);
            }
        }
    }
}
