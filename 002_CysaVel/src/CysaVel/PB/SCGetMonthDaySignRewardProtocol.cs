/*
 * SCGetMonthDaySignReward has the same single-list layout as SCGetDaySignReward, a repeated
 * SingleObject at tag 1, so either type can decode the other's bytes.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetMonthDaySignReward")]
	public partial class SCGetMonthDaySignReward : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts non-null; each decoded element is appended, and no elements means nothing is
		/// written.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SingleObject> _singleObject = new global::System.Collections.Generic.List<SingleObject>();
		[global::ProtoBuf.ProtoMember(1, Name=@"singleObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SingleObject> singleObject
		{
			get { return _singleObject; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
