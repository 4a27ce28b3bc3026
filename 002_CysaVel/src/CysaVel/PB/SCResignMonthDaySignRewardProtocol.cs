/*
 * SCResignMonthDaySignReward carries an optional resignNeed integer at tag 1 followed by a
 * repeated SingleObject list at tag 2; unknown fields go to the extension store.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCResignMonthDaySignReward")]
	public partial class SCResignMonthDaySignReward : global::ProtoBuf.IExtensible
	{
		private int _resignNeed = default(int);
		/// <summary>
		/// Unlike SCGetMonthDaySign, where resignNeed is tag 2, here it is tag 1 (key 0x08); 0 is
		/// not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resignNeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int resignNeed
		{
			get { return _resignNeed; }
			set { _resignNeed = value; }
		}
		/// <summary>
		/// The list is readonly and starts empty; decoding appends each tag 2 record, key 0x12, and
		/// an empty list adds no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SingleObject> _singleObject = new global::System.Collections.Generic.List<SingleObject>();
		[global::ProtoBuf.ProtoMember(2, Name=@"singleObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SingleObject> singleObject
		{
			get { return _singleObject; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
