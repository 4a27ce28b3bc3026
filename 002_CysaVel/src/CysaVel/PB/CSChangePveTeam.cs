/*
 * Sends a list of BattleHero entries as pveTeam under tag 1 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSChangePveTeam")]
	public class CSChangePveTeam : IExtensible {
		private readonly List<BattleHero> _pveTeam = new List<BattleHero>();
		[ProtoMember(1, Name=@"pveTeam", DataFormat = DataFormat.Default)]
		public List<BattleHero> pveTeam {
			get { return _pveTeam; }
		}
		/// <summary>
		/// A const without ProtoMember, so it is never serialized. Its value is fixed at compile
		/// time from OpDefine.CSChangePveTeam.
		/// </summary>
		public const int PID = OpDefine.CSChangePveTeam;
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
