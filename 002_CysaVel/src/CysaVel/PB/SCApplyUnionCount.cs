/*
 * A protobuf-net message returning a single int, count, under tag 1.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCApplyUnionCount")]
	public class SCApplyUnionCount : global::ProtoBuf.IExtensible
	{
        public SCApplyUnionCount() {}
		
		private int _count;
		/// <summary>
		/// A count of 0 equals the default and is not emitted, so an empty reply body decodes to
		/// count 0; negative counts would encode as ten-byte varints.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
