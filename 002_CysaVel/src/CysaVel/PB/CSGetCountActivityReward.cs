/*
 * A protobuf-net message that sends one int, index, as field 1.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSGetCountActivityReward")]
	public class CSGetCountActivityReward : global::ProtoBuf.IExtensible
	{
        public CSGetCountActivityReward() {}
		
		private int _index;
		/// <summary>
		/// Written as a varint without zigzag, so index -1 costs ten bytes. Index 0 is the default
		/// and is left off the wire, so the receiver cannot tell index 0 from a missing field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
