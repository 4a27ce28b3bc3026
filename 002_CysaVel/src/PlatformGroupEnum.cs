/*
 * Platform groups are numbered 0 to 4, with Test as the default zero and Unkown last.
 */
using CysaVel.PB;
using UnityEngine;
public enum PlatformGroupEnum
{
	Test,
	Android,
	AppStore,
	JailBreak,
	Unkown
}
