/*
 * Pairs a list of ApplyPlayersInfo entries with an integer limitDesc in a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenCheckPage")]
	public class SCOpenCheckPage : IExtensible {
		/// <summary>
		/// The list instance is fixed, and deserialization adds items to it rather than replacing
		/// it.
		/// </summary>
		private readonly List<ApplyPlayersInfo> _players = new List<ApplyPlayersInfo>();
		[ProtoMember(1, Name=@"players", DataFormat = DataFormat.Default)]
		public List<ApplyPlayersInfo> players {
			get { return _players; }
		}
		private int _limitDesc = default(int);
		/// <summary>
		/// Written only when non-zero. An absent field reads as 0.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"limitDesc", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int limitDesc {
			get { return _limitDesc; }
			set { _limitDesc = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
