namespace CysaVel.PB
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ChatInfo")]
	public class ChatInfo : global::ProtoBuf.IExtensible
	{
		public ChatInfo()
		{
		}
		
		/// <summary>
		/// Stored as a bare int, so any channel number round-trips without being checked against an
		/// enum.
		/// </summary>
		private int _sendChannel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sendChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sendChannel
		{
			get { return _sendChannel; }
			set { _sendChannel = value; }
		}
		private PlayerSimpleInfo _senderInfo = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="senderInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PlayerSimpleInfo senderInfo
		{
			get { return _senderInfo; }
			set { _senderInfo = value; }
		}
		private string _sendContent = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="sendContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sendContent
		{
			get { return _sendContent; }
			set { _sendContent = value; }
		}
		/// <summary>
		/// Sent as a long varint. 0 is the default and is not serialized, so an unset time and a
		/// time of 0 decode the same.
		/// </summary>
		private long _sendTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="sendTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long sendTime
		{
			get { return _sendTime; }
			set { _sendTime = value; }
		}
		/// <summary>
		/// isPrompt and the other is-prefixed int members are flags carried as varints. Only
		/// nonzero values reach the wire, and a value of 1 costs a single byte after the tag.
		/// </summary>
		private int _isPrompt;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="isPrompt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isPrompt
		{
			get { return _isPrompt; }
			set { _isPrompt = value; }
		}
		private SceneTeamInfo _teamInfo = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="teamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SceneTeamInfo teamInfo
		{
			get { return _teamInfo; }
			set { _teamInfo = value; }
		}
		private SceneFactionRecruitInfo _factionRecruitInfo = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="factionRecruitInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SceneFactionRecruitInfo factionRecruitInfo
		{
			get { return _factionRecruitInfo; }
			set { _factionRecruitInfo = value; }
		}
		/// <summary>
		/// The declared default is the empty string, so a chat without an id sends no tag 8. It
		/// decodes with chatId as string.Empty, not null.
		/// </summary>
		private string _chatId = string.Empty;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="chatId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chatId
		{
			get { return _chatId; }
			set { _chatId = value; }
		}
		private int _isHongbao;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="isHongbao", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isHongbao
		{
			get { return _isHongbao; }
			set { _isHongbao = value; }
		}
		private int _isGainShow;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="isGainShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isGainShow
		{
			get { return _isGainShow; }
			set { _isGainShow = value; }
		}
		/// <summary>
		/// Get-only and never null. protobuf-net appends decoded SelectedItem entries to this
		/// instance, and an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SelectedItem> _itemList = new global::System.Collections.Generic.List<SelectedItem>();
		[global::ProtoBuf.ProtoMember(11, Name="itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SelectedItem> itemList
		{
			get { return _itemList; }
		}
	
		/// <summary>
		/// isVoice and chatVoiceInfo are set independently. Nothing in this type requires
		/// chatVoiceInfo to be non-null when isVoice is true.
		/// </summary>
		private bool _isVoice = default(bool);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="isVoice", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isVoice
		{
			get { return _isVoice; }
			set { _isVoice = value; }
		}
		private ChatVoiceInfo _chatVoiceInfo = null;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="chatVoiceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ChatVoiceInfo chatVoiceInfo
		{
			get { return _chatVoiceInfo; }
			set { _chatVoiceInfo = value; }
		}
		private int _isQiecuo;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="isQiecuo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isQiecuo
		{
			get { return _isQiecuo; }
			set { _isQiecuo = value; }
		}
		private int _isGM;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="isGM", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isGM
		{
			get { return _isGM; }
			set { _isGM = value; }
		}
		/// <summary>
		/// Tag 16 is the first tag here that needs a two-byte field key. The key is tag times 8
		/// plus the wire type, so 16 × 8 = 128 no longer fits in one varint byte, while tags 1 to
		/// 15 do.
		/// </summary>
		private string _GSName = string.Empty;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="GSName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string GSName
		{
			get { return _GSName; }
			set { _GSName = value; }
		}
		/// <summary>
		/// Fields whose tags this class does not declare are kept here, so re-serializing a
		/// received ChatInfo writes them back out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
