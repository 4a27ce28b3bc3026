/*
 * Sends a single taskId as protobuf-net field 1; its layout matches CSFinishCountryTaskByMoney and
 * CSTestFinishTask field for field.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSFinishCountryTask")]
	public class CSFinishCountryTask : global::ProtoBuf.IExtensible
	{
		private int _taskId;
		/// <summary>
		/// A zero taskId equals the declared default and is not written, so the receiver sees field
		/// 1 as absent and reads zero.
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
