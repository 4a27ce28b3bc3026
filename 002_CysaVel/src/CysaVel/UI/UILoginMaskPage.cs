/*
 * Login mask page that adds no members to UIPage.
 */
using CysaVel;
using CysaVel.UI;
using UnityEngine;

namespace CysaVel.UI
{
	public class UILoginMaskPage : UIPage
	{
	}
}
