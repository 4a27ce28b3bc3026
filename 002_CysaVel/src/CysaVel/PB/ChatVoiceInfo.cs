namespace CysaVel.PB
{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ChatVoiceInfo")]
	public class ChatVoiceInfo : global::ProtoBuf.IExtensible
	{
		public ChatVoiceInfo()
		{
		}
		
		private string _chatVoiceId = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="chatVoiceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chatVoiceId
		{
			get { return _chatVoiceId; }
			set { _chatVoiceId = value; }
		}
		/// <summary>
		/// Negative lengths are still accepted and, as a TwosComplement varint, take ten bytes.
		/// </summary>
		private int _chatVoiceLength = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="chatVoiceLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chatVoiceLength
		{
			get { return _chatVoiceLength; }
			set { _chatVoiceLength = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
