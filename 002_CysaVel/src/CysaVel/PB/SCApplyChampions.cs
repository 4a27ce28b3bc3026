/*
 * A protobuf-net message returning one ChampionsApplyType value, canApply, as field 1.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCApplyChampions")]
	public class SCApplyChampions : global::ProtoBuf.IExtensible
	{
		public SCApplyChampions() {}
		
		private ChampionsApplyType _canApply;
		/// <summary>
		/// The enum is encoded as its integer value in a varint. Because the declared default is
		/// CanApply, a serialized CanApply produces no bytes for this field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="canApply", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(ChampionsApplyType.CanApply)]
		public ChampionsApplyType canApply
		{
			get { return _canApply; }
			set { _canApply = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
