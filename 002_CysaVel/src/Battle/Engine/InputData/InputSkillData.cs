/*
 * Input for one skill: id, level, castRadio, weight, last cast UTC time, unlock flag and string
 * key/value settings.
 */
using System.Collections.Generic;
namespace Battle.Engine.InputData
{
	public class InputSkillData
	{
		public int skillId;
		public int skillLev;
		public double castRadio;
		public int weight;
		public long lastCastUTCTime;
		public bool isUnLock;

		public Dictionary<string, string> vals = new Dictionary<string, string>();
		public InputSkillData() { }
	}
}
