namespace CysaVel.PB
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HongbaoInfo")]
	public class HongbaoInfo : global::ProtoBuf.IExtensible
	{
		public HongbaoInfo()
		{
		}
		
		private long _hongbaoId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="hongbaoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long hongbaoId
		{
			get { return _hongbaoId; }
			set { _hongbaoId = value; }
		}
		/// <summary>
		/// An int rather than HongbaoRecord.ChannelType, so a channel outside 2 and 3 still
		/// round-trips without any check.
		/// </summary>
		private int _sendChannel;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="sendChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sendChannel
		{
			get { return _sendChannel; }
			set { _sendChannel = value; }
		}
		private string _senderName = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="senderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string senderName
		{
			get { return _senderName; }
			set { _senderName = value; }
		}
		private long _senderId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="senderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long senderId
		{
			get { return _senderId; }
			set { _senderId = value; }
		}
		private string _sendContent = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="sendContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sendContent
		{
			get { return _sendContent; }
			set { _sendContent = value; }
		}
		private long _sendTime;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="sendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long sendTime
		{
			get { return _sendTime; }
			set { _sendTime = value; }
		}
		/// <summary>
		/// No rule here keeps leftCount within 0 to totalCount or ties it to recordList. With
		/// totalCount 10 and three records, for example, leftCount holds whatever was set, not a
		/// computed 7.
		/// </summary>
		private int _leftCount;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="leftCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int leftCount
		{
			get { return _leftCount; }
			set { _leftCount = value; }
		}
		private int _totalCount;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="totalCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int totalCount
		{
			get { return _totalCount; }
			set { _totalCount = value; }
		}
		/// <summary>
		/// A varint int, so totals above int.MaxValue cannot be represented, and 0 is not written.
		/// </summary>
		private int _totalCoin;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="totalCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int totalCoin
		{
			get { return _totalCoin; }
			set { _totalCoin = value; }
		}
		/// <summary>
		/// Decoding appends HongbaoRecord entries to this existing list in wire order. Reusing an
		/// instance for a second decode therefore mixes both sets of records.
		/// </summary>
		private readonly global::System.Collections.Generic.List<HongbaoRecord> _recordList = new global::System.Collections.Generic.List<HongbaoRecord>();
		[global::ProtoBuf.ProtoMember(10, Name="recordList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HongbaoRecord> recordList
		{
			get { return _recordList; }
		}
	
		/// <summary>
		/// A plain int, not HongbaoRecord.HongbaoType. That enum's values 0 and 1 can be stored by
		/// casting, and 0 is never written because it is the default.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
