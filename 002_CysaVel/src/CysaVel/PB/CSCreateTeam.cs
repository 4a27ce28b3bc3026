/*
 * Protobuf-net contract CSCreateTeam with a single int fubenId under tag 1, plus extensionObject
 * for fields with undeclared tags.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSCreateTeam")]
	public class CSCreateTeam : IExtensible {
		/// <summary>
		/// A fubenId left at 0 is omitted from the encoded message.
		/// </summary>
		private int _fubenId = (int)0;
		[ProtoMember(1, IsRequired=false, Name="fubenId", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int fubenId {
			get { return _fubenId; }
			set { _fubenId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
