/*
 * A protobuf-net message with seven fields: a ChampionsApplyType, an application end time, a
 * repeated ChampionsPlayerInfo list, the int pair applyMax and curApplyNum, and the longs
 * StartGamleTime and EndGamleTime. Each scalar is omitted when it equals its declared default, and
 * the list is omitted when empty.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCMainChampionsNoStart")]
	public class SCMainChampionsNoStart : global::ProtoBuf.IExtensible
	{
		public SCMainChampionsNoStart() {}
		
		private ChampionsApplyType _canApply;
		/// <summary>
		/// CanApply is the declared default, so it produces no bytes for tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="canApply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(ChampionsApplyType.CanApply)]
		public ChampionsApplyType canApply
		{
			get { return _canApply; }
			set { _canApply = value; }
		}

		private long _applyEndTime = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="applyEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long applyEndTime
		{
			get { return _applyEndTime; }
			set { _applyEndTime = value; }
		}
		
		/// <summary>
		/// A readonly list created with the object, so it is never null. Decoding adds entries in
		/// wire order and appends if the instance already holds some.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ChampionsPlayerInfo> _championsPlayers = new global::System.Collections.Generic.List<ChampionsPlayerInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="championsPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ChampionsPlayerInfo> championsPlayers
		{
			get { return _championsPlayers; }
		}

		private int _applyMax = default(int);
		/// <summary>
		/// Nothing here ties applyMax to curApplyNum or to championsPlayers.Count; each is sent on
		/// its own, and 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="applyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int applyMax
		{
			get { return _applyMax; }
			set { _applyMax = value; }
		}

		private int _curApplyNum = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="curApplyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int curApplyNum
		{
			get { return _curApplyNum; }
			set { _curApplyNum = value; }
		}

		private long _StartGamleTime = default(long);
		/// <summary>
		/// The protobuf binary format matches these by tags 6 and 7, not by the names
		/// StartGamleTime and EndGamleTime; zero values are skipped on write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="StartGamleTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long StartGamleTime
		{
			get { return _StartGamleTime; }
			set { _StartGamleTime = value; }
		}

		private long _EndGamleTime = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="EndGamleTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long EndGamleTime
		{
			get { return _EndGamleTime; }
			set { _EndGamleTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
