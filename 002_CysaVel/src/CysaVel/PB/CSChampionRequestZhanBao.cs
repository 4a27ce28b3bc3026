/*
 * A protobuf-net message with a single int field, step, under tag 1.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSChampionRequestZhanBao")]
	public class CSChampionRequestZhanBao : global::ProtoBuf.IExtensible
	{
		public CSChampionRequestZhanBao() {}
		
		private int _step;
		/// <summary>
		/// Zero matches the DefaultValue and is skipped on write, so sending 0 and sending nothing
		/// decode the same; TwosComplement writes a negative step as a ten-byte varint.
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
