/*
 * NONE is 0, the two battle kinds are 1 and 2, and COUNT is 3.
 */
using CysaVel.PB;
using UnityEngine;
namespace CysaVel
{
	public enum ArenaBattleInfoEnum
	{
		NONE,
		ARENA,
		TIANTI,
		COUNT
	}
}
