/*
 * Carries the start of a player hero's skill: the hero's id, the skill id, a target scene position
 * and several timing values, under tags 1 to 8. Scalars at zero and a null position are not
 * written, and a message with none of them reads back with all members at those defaults.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"PlayerHeroStartSkillOperation")]
	public class PlayerHeroStartSkillOperation : IExtensible
	{
		private long _guid;
		[DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = DataFormat.TwosComplement)]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private int _skillId;
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = DataFormat.TwosComplement)]
		public int skillId
		{
			get { return _skillId; }
			set { _skillId = value; }
		}
		/// <summary>
		/// Nested ScenePosition message; null leaves tag 3 off the wire and reads back as null.
		/// </summary>
		private ScenePosition _scenePosition;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"scenePosition", DataFormat = DataFormat.Default)]
		public ScenePosition scenePosition
		{
			get { return _scenePosition; }
			set { _scenePosition = value; }
		}
		private long _time;
		[DefaultValue(default(long))]
		[ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		/// <summary>
		/// seedTime, time and skillStartTime are separate optional varint longs at tags 5, 4 and 8,
		/// so each can be set or left at zero on its own.
		/// </summary>
		private long _seedTime;
		[DefaultValue(default(long))]
		[ProtoMember(5, IsRequired = false, Name=@"seedTime", DataFormat = DataFormat.TwosComplement)]
		public long seedTime
		{
			get { return _seedTime; }
			set { _seedTime = value; }
		}
		/// <summary>
		/// releasedTime is the only float in this message and is written as four fixed bytes, while
		/// the other time members are varint longs.
		/// </summary>
		private float _releasedTime;
		[DefaultValue(default(float))]
		[ProtoMember(6, IsRequired = false, Name=@"releasedTime", DataFormat = DataFormat.FixedSize)]
		public float releasedTime
		{
			get { return _releasedTime; }
			set { _releasedTime = value; }
		}
		/// <summary>
		/// A zero lockEnemyGuid is skipped on the wire, so zero is what a reader sees when no enemy
		/// id was set.
		/// </summary>
		private long _lockEnemyGuid;
		[DefaultValue(default(long))]
		[ProtoMember(7, IsRequired = false, Name=@"lockEnemyGuid", DataFormat = DataFormat.TwosComplement)]
		public long lockEnemyGuid
		{
			get { return _lockEnemyGuid; }
			set { _lockEnemyGuid = value; }
		}
		private long _skillStartTime;
		[DefaultValue(default(long))]
		[ProtoMember(8, IsRequired = false, Name=@"skillStartTime", DataFormat = DataFormat.TwosComplement)]
		public long skillStartTime
		{
			get { return _skillStartTime; }
			set { _skillStartTime = value; }
		}

		IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
