/*
 * Lazily created shared holder for a team id that starts at -1 and two boolean page flags that
 * start false.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel {
	public class TeamFubenManager {
		public long teamId = -1;
		static TeamFubenManager s_instance;
		public bool goToOtherPage = false;
		public bool needReenterRoom = false;
		
		public static TeamFubenManager Inst {
			get {
				if (s_instance == null) {
					s_instance = new TeamFubenManager ();
				}
				return s_instance;
			}
		}
	}	
}
