/*
 * A protobuf-net message pairing a repeated JiFenSaiZhanBao list (tag 1) with an int fightNum (tag
 * 2).
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCChampionRequestZhanBao")]
	public class SCChampionRequestZhanBao : global::ProtoBuf.IExtensible
	{
		public SCChampionRequestZhanBao() {}
		
		/// <summary>
		/// The list has no setter and starts empty, so callers add to it rather than replace it; a
		/// second deserialize into the same object appends.
		/// </summary>
		private readonly global::System.Collections.Generic.List<JiFenSaiZhanBao> _reportInfos = new global::System.Collections.Generic.List<JiFenSaiZhanBao>();
		[global::ProtoBuf.ProtoMember(1, Name="reportInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<JiFenSaiZhanBao> reportInfos
		{
			get { return _reportInfos; }
		}

		private int _fightNum = default(int);
		/// <summary>
		/// fightNum is sent separately from reportInfos, and nothing here ties it to the list's
		/// Count; a value of 0 is skipped on write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="fightNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int fightNum
		{
			get { return _fightNum; }
			set { _fightNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
