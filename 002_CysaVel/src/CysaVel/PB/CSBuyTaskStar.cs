/*
 * Carries one 32-bit integer, taskId, as protobuf-net field 1, with nothing else besides the store
 * for unknown fields.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBuyTaskStar")]
	public class CSBuyTaskStar : global::ProtoBuf.IExtensible
	{
		private int _taskId;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative id would take ten bytes, and a zero
		/// id is skipped on write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int taskId
		{
			get { return _taskId; }
			set { _taskId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
