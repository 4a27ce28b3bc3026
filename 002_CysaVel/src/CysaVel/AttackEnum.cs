/*
 * Two attack kinds: Physics is 0 and the default, and Magic is 1.
 */
using CysaVel.PB;
using UnityEngine;
namespace CysaVel
{
	public enum AttackEnum
	{
		Physics,
		Magic
	}
}
