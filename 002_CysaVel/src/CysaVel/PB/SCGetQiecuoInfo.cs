/*
 * Protobuf-net message with a long fromPlayerId at tag 1 and two repeated PlayerSimpleInfo lists,
 * invitee at tag 2 and inviter at tag 3. The class does not tie the id to either list; any link
 * between them is left to the code that fills or reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetQiecuoInfo")]
	public class SCGetQiecuoInfo : IExtensible {
		private long _fromPlayerId = default(long);
		/// <summary>
		/// Omitted when 0 because that is the DefaultValue, so a receiver cannot tell an id of 0
		/// from an absent field.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"fromPlayerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long fromPlayerId {
			get { return _fromPlayerId; }
			set { _fromPlayerId = value; }
		}
		private readonly List<PlayerSimpleInfo> _invitee = new List<PlayerSimpleInfo>();
		/// <summary>
		/// Readonly and getter-only, so it is never null; decoded entries are appended here,
		/// separately from inviter.
		/// </summary>
		[ProtoMember(2, Name=@"invitee", DataFormat = DataFormat.Default)]
		public List<PlayerSimpleInfo> invitee {
			get { return _invitee; }
		}
		private readonly List<PlayerSimpleInfo> _inviter = new List<PlayerSimpleInfo>();
		/// <summary>
		/// Filled independently of invitee under its own tag; a message without tag 3 leaves it
		/// empty.
		/// </summary>
		[ProtoMember(3, Name=@"inviter", DataFormat = DataFormat.Default)]
		public List<PlayerSimpleInfo> inviter {
			get { return _inviter; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
