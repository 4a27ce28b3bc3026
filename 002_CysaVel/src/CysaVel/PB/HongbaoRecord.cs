namespace CysaVel.PB
{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HongbaoRecord")]
	public class HongbaoRecord : global::ProtoBuf.IExtensible
	{
		public HongbaoRecord()
		{
		}
		
		private string _playerName = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private int _goodsNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="goodsNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goodsNum
		{
			get { return _goodsNum; }
			set { _goodsNum = value; }
		}
		/// <summary>
		/// The default is BEST (1), not the usual 0. protobuf-net therefore skips writing BEST, and
		/// a record decoded without tag 3 comes back as BEST. A NORMAL record writes tag 3 with
		/// value 2.
		/// </summary>
		private HongbaoRecord.LukyType _luckType = HongbaoRecord.LukyType.BEST;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="luckType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(HongbaoRecord.LukyType.BEST)]
		public HongbaoRecord.LukyType luckType
		{
			get { return _luckType; }
			set { _luckType = value; }
		}
		private long _time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		/// <summary>
		/// Chat channel a red packet is sent in; the values are the chat channel numbers.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"ChannelType")]
		public enum ChannelType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"WORLD", Value=2)]
			WORLD = 2,
			[global::ProtoBuf.ProtoEnum(Name=@"GUILD", Value=3)]
			GUILD = 3
		}

		[global::ProtoBuf.ProtoContract(Name=@"HongbaoType")]
		public enum HongbaoType
		{
			[global::ProtoBuf.ProtoEnum(Name=@"COIN", Value=0)]
			COIN = 0,
			[global::ProtoBuf.ProtoEnum(Name=@"RUBY", Value=1)]
			RUBY = 1
		}

		/// <summary>
		/// Numbering starts at 1, so default(LukyType) is 0, which matches no member. The field
		/// above is initialized to BEST, so a new record starts with a named value.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"LukyType")]
		public enum LukyType
		{
            
			[global::ProtoBuf.ProtoEnum(Name=@"BEST", Value=1)]
			BEST = 1,
            
			[global::ProtoBuf.ProtoEnum(Name=@"NORMAL", Value=2)]
			NORMAL = 2,
            
			[global::ProtoBuf.ProtoEnum(Name=@"WORST", Value=3)]
			WORST = 3
		}
		
	}
	
}
