/*
 * Sends a list of PlayerSimpleInfo records named recommends under tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCChangeOtherPlayers")]
	public class SCChangeOtherPlayers : IExtensible {
		/// <summary>
		/// Getter-only and initialized here, so the list is never null even when no recommends were
		/// received.
		/// </summary>
		private readonly List<PlayerSimpleInfo> _recommends = new List<PlayerSimpleInfo>();
		[ProtoMember(1, Name=@"recommends", DataFormat = DataFormat.Default)]
		public List<PlayerSimpleInfo> recommends {
			get { return _recommends; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
