/*
 * A protobuf-net message reporting champion state: an int step, two nested FightTime messages, two
 * long times and a ChampionsApplyType. All six fields are optional, and each is left out of the
 * output when it holds its declared default.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCMainChampions")]
	public class SCMainChampions : global::ProtoBuf.IExtensible
	{
		public SCMainChampions() {}
		
		private int _step = default(int);
		/// <summary>
		/// Step 0 is the default and is not sent, so a reply without the field reads back step 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}

		private FightTime _nextFightTime = null;
		/// <summary>
		/// Nested message fields start null and are left out while null. A reply missing either
		/// FightTime leaves that property null, so readers must check before use.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="nextFightTime", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public FightTime nextFightTime
		{
			get { return _nextFightTime; }
			set { _nextFightTime = value; }
		}

		private FightTime _curFightTime = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="curFightTime", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
		public FightTime curFightTime
		{
			get { return _curFightTime; }
			set { _curFightTime = value; }
		}

		private long _fightEndTime = default(long);
		/// <summary>
		/// Longs with TwosComplement encode as plain varints. Zero is omitted and reads back as 0,
		/// so 0 cannot be told apart from a value that was not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="fightEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long fightEndTime
		{
			get { return _fightEndTime; }
			set { _fightEndTime = value; }
		}

		private long _fightStartTime = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="fightStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long fightStartTime
		{
			get { return _fightStartTime; }
			set { _fightStartTime = value; }
		}

		private ChampionsApplyType _applyType;
		/// <summary>
		/// The declared default is CanApply, so a CanApply value writes no bytes for tag 6; other
		/// enum values are written as their integer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="applyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(ChampionsApplyType.CanApply)]
		public ChampionsApplyType applyType
		{
			get { return _applyType; }
			set { _applyType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
