/*
 * A protobuf-net message returning a repeated PlayerSimpleInfo field under tag 1.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCOnlineUnionPlayer")]
	public class SCOnlineUnionPlayer : global::ProtoBuf.IExtensible
	{
		public SCOnlineUnionPlayer() {}
		
		/// <summary>
		/// A get-only list created up front, so it is never null and an empty reply yields an empty
		/// list; deserializing into a reused instance appends players.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PlayerSimpleInfo> _player = new global::System.Collections.Generic.List<PlayerSimpleInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PlayerSimpleInfo> player
		{
			get { return _player; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
