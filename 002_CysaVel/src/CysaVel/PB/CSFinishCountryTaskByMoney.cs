/*
 * Encodes one taskId as field 1, the same wire shape as CSFinishCountryTask, so the bytes alone do
 * not tell the two apart.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFinishCountryTaskByMoney")]
	public class CSFinishCountryTaskByMoney : global::ProtoBuf.IExtensible
	{
		private int _taskId;
		/// <summary>
		/// Field 1 is a varint; its number and format must stay in step with the peer's schema or
		/// decoding misreads it.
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
