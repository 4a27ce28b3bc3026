/*
 * Empty MonoBehaviour: Start and Update have no body, so the component has no runtime effect.
 */
using UnityEngine;

public class UIResultGetStar : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
