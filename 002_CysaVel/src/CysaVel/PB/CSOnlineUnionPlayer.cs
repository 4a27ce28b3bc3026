/*
 * A protobuf-net message with one int field, isForQiecuo, tagged 1.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSOnlineUnionPlayer")]
	public class CSOnlineUnionPlayer : global::ProtoBuf.IExtensible
	{
		public CSOnlineUnionPlayer() {}
		
		private int _isForQiecuo;
		/// <summary>
		/// The value is an int and nothing here limits it to 0 or 1. Zero is the default and is not
		/// written, so an absent field reads back as 0; other values travel as varints.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="isForQiecuo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isForQiecuo
		{
			get { return _isForQiecuo; }
			set { _isForQiecuo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
