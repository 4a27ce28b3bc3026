/*
 * Shows a buff's stack count as text in the head bar.
 */
using UnityEngine;

/// <summary>
/// 头上的血条Buff层数
/// </summary>
public class BufferLayer3D : MonoBehaviour 
{
    public UIText3D bufferText;
	
	public void SetBufferLayer(int layerNum)
    {
        // Counts of 1 or less leave the previous text unchanged.
        if (layerNum > 1)
        {
            this.bufferText.text = layerNum.ToString();
        }
	}
}
