/*
 * A protobuf-net message sending two ints: xinJueId as field 1 and useWildcard as field 2.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSXinJuePromote")]
	public class CSXinJuePromote : global::ProtoBuf.IExtensible
	{
        public CSXinJuePromote() {}
		
		private int _xinJueId;
		/// <summary>
		/// Zero is the default for xinJueId and is not written, so an id of 0 cannot be told apart
		/// from an omitted one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="xinJueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int xinJueId
		{
			get { return _xinJueId; }
			set { _xinJueId = value; }
		}

		private int _useWildcard;
		/// <summary>
		/// useWildcard is an int, not a bool, so any value passes through. Only 0 is left off the
		/// wire, and a missing field reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="useWildcard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int useWildcard
		{
			get { return _useWildcard; }
			set { _useWildcard = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
