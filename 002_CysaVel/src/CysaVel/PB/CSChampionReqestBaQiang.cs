/*
 * A protobuf-net message carrying one int, step, as field 1.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSChampionReqestBaQiang")]
	public class CSChampionReqestBaQiang : global::ProtoBuf.IExtensible
	{
		public CSChampionReqestBaQiang() {}
		
		private int _step;
		/// <summary>
		/// Encoded as a plain varint. A zero step equals the declared default and is not written,
		/// so a reader that finds the field absent gets 0; under TwosComplement a negative value
		/// takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
