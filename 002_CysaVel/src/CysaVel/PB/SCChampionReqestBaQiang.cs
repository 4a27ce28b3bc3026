/*
 * A protobuf-net message holding two repeated fields: ChampionsBaQiangPlayerInfo entries under tag
 * 1 and ChampionsBaQiangReplayerInfo entries under tag 2.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCChampionReqestBaQiang")]
	public class SCChampionReqestBaQiang : global::ProtoBuf.IExtensible
	{
		public SCChampionReqestBaQiang() {}
		
		/// <summary>
		/// A get-only readonly list created at construction, so it is never null. Protobuf-net
		/// fills it by adding items, so deserializing into a reused instance appends to what is
		/// already there.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ChampionsBaQiangPlayerInfo> _playerInfos = new global::System.Collections.Generic.List<ChampionsBaQiangPlayerInfo>();
		[global::ProtoBuf.ProtoMember(1, Name="playerInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ChampionsBaQiangPlayerInfo> playerInfos
		{
			get { return _playerInfos; }
		}

		/// <summary>
		/// Entries keep their wire order. An empty list writes nothing, so an absent field and zero
		/// entries look the same to the receiver.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ChampionsBaQiangReplayerInfo> _replayerInfo = new global::System.Collections.Generic.List<ChampionsBaQiangReplayerInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="replayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ChampionsBaQiangReplayerInfo> replayerInfo
		{
			get { return _replayerInfo; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
