/*
 * Protobuf-net contract SCTeamPlayerOperate made only of repeated lists: moves, appearing players,
 * monsters and summons, disappearances, attack results and other players' appearances. Every list
 * is read-only and created with the object, so none is ever null, and an instance with all lists
 * empty encodes to zero bytes apart from preserved unknown fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="SCTeamPlayerOperate")]
	public class SCTeamPlayerOperate : IExtensible {
		private readonly List<MoveOperate> _move = new List<MoveOperate>();
		[ProtoMember(1, Name="move", DataFormat = DataFormat.Default)]
		public List<MoveOperate> move {
			get { return _move; }
		}
		private readonly List<PlayerAppear> _appearPlayers = new List<PlayerAppear>();
		[ProtoMember(2, Name="appearPlayers", DataFormat = DataFormat.Default)]
		public List<PlayerAppear> appearPlayers {
			get { return _appearPlayers; }
		}
		private readonly List<CopyMonsterAppear> _appearMonsters = new List<CopyMonsterAppear>();
		[ProtoMember(3, Name="appearMonsters", DataFormat = DataFormat.Default)]
		public List<CopyMonsterAppear> appearMonsters {
			get { return _appearMonsters; }
		}
		/// <summary>
		/// Tags run 1, 2, 3, then 5 through 8. Tag 4 is not declared, so a tag 4 field on the wire
		/// goes to extensionObject rather than to any list.
		/// </summary>
		private readonly List<PlayerDisAppear> _disappear = new List<PlayerDisAppear>();
		[ProtoMember(5, Name="disappear", DataFormat = DataFormat.Default)]
		public List<PlayerDisAppear> disappear {
			get { return _disappear; }
		}
		/// <summary>
		/// Decoding appends each entry in wire order, so list order matches the order in which the
		/// encoder wrote the entries; every item is a separate length-delimited entry under its
		/// tag.
		/// </summary>
		private readonly List<PlayerHeroStartSkillOperation> _realAttackResult = new List<PlayerHeroStartSkillOperation>();
		[ProtoMember(6, Name="realAttackResult", DataFormat = DataFormat.Default)]
		public List<PlayerHeroStartSkillOperation> realAttackResult {
			get { return _realAttackResult; }
		}
		private readonly List<SummonAppear> _appearSummons = new List<SummonAppear>();
		[ProtoMember(7, Name="appearSummons", DataFormat = DataFormat.Default)]
		public List<SummonAppear> appearSummons {
			get { return _appearSummons; }
		}
		private readonly List<SceneOtherPlayerAppear> _otherAppearPlayers = new List<SceneOtherPlayerAppear>();
		[ProtoMember(8, Name="otherAppearPlayers", DataFormat = DataFormat.Default)]
		public List<SceneOtherPlayerAppear> otherAppearPlayers {
			get { return _otherAppearPlayers; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
