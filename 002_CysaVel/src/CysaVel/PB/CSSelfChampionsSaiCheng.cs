/*
 * A protobuf-net message that carries a single int named step, with field number 1.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="CSSelfChampionsSaiCheng")]
	public class CSSelfChampionsSaiCheng : global::ProtoBuf.IExtensible
	{
		public CSSelfChampionsSaiCheng() {}
		
		private int _step;
		/// <summary>
		/// Sent as a varint of the two's complement value. Step 0 is the declared default, so it is
		/// omitted and decodes as 0 when absent.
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
