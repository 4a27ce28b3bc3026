/*
 * Protobuf-net contracts for an empty CSCaptainTryBegin message and an SCCaptainTryBegin message
 * that carries one int, copyId, under tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSCaptainTryBegin")]
	public class CSCaptainTryBegin : IExtensible {
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="SCCaptainTryBegin")]
	public class SCCaptainTryBegin : IExtensible {
		/// <summary>
		/// Encoded as varint field 1, so copyId 5 becomes the bytes 0x08 0x05; the default 0 is not
		/// written at all.
		/// </summary>
		private int _copyId = (int)0;
		[ProtoMember(1, IsRequired=false, Name="copyId", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int copyId {
			get { return _copyId; }
			set { _copyId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
