/*
 * Holds a grid cell's indices and its four corner positions, which OnDrawGizmos uses to outline
 * the cell.
 */
using UnityEngine;

namespace Battle
{
    public class StaticAreaCell
    {
        public int xIndex;

        public int zIndex;

        public Vector3 leftDownPos
        {
            get;
            private set;
        }

        public Vector3 leftTopPos
        {
            get;
            private set;
        }

        public Vector3 rightDownPos
        {
            get;
            private set;
        }

        public Vector3 rightTopPos
        {
            get;
            private set;
        }

        public StaticAreaCell(int x, int z)
        {
            this.xIndex = x;
            this.zIndex = z;
        }

        public void Init(Vector3 leftDownPos, Vector3 rightTopPos)
        {
            // Corners are raised 5.5 units on y; SceneAreaManager passes points at height 0.
            this.leftDownPos = leftDownPos + new Vector3(0f, 5.5f, 0f);
            this.rightTopPos = rightTopPos + new Vector3(0f, 5.5f, 0f);
            // The two other corners are derived with Z_Length, so they match the cell when the z
            // span between the two inputs equals Z_Length, as InitStaticCell passes. Example:
            // leftDown (0,0,0), rightTop (20,0,20) and Z 20 give leftTop (0,5.5,20) and rightDown
            // (20,5.5,0).
            this.leftTopPos = leftDownPos + new Vector3(0f, 5.5f, SceneAreaManager.Z_Length);
            this.rightDownPos = rightTopPos + new Vector3(0f, 5.5f, -SceneAreaManager.Z_Length);
        }

        internal void OnDrawGizmos()
        {
            // Draws the four edges of the rectangle.
            Gizmos.DrawLine(this.rightDownPos, this.leftDownPos);
            Gizmos.DrawLine(this.leftTopPos, this.leftDownPos);
            Gizmos.DrawLine(this.rightTopPos, this.leftTopPos);
            Gizmos.DrawLine(this.rightTopPos, this.rightDownPos);
        }
    }
}
