/*
 * Holds a public queue number, 3020 by default, and does nothing when enabled.
 */
using UnityEngine;

public class EffectLayer : MonoBehaviour
{
	public	int				queue = 3020;

	private	void OnEnable()
	{
	}
}
