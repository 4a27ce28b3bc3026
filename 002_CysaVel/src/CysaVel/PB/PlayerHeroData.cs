namespace CysaVel.PB
{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PlayerHeroData")]
	public class PlayerHeroData : global::ProtoBuf.IExtensible
	{
		public PlayerHeroData()
		{
		}
		
		/// <summary>
		/// guid and playerId are 64-bit while heroID is 32-bit. All three use plain varints, so a
		/// negative id costs ten bytes on the wire.
		/// </summary>
		private long _guid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		private int _heroID = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroID
		{
			get { return _heroID; }
			set { _heroID = value; }
		}
		private long _playerId;
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private HeroProp _heroProp = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="heroProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public HeroProp heroProp
		{
			get { return _heroProp; }
			set { _heroProp = value; }
		}
		/// <summary>
		/// This is null when not sent. A reader cannot assume it is set just because heroProp is.
		/// </summary>
		private FinishedHeroData _finishedHeroData = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="finishedHeroData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public FinishedHeroData finishedHeroData
		{
			get { return _finishedHeroData; }
			set { _finishedHeroData = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
