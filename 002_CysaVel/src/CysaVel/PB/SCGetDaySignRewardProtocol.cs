/*
 * SCGetDaySignReward holds a single repeated SingleObject list at tag 1 and nothing else besides
 * its extension store.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetDaySignReward")]
	public partial class SCGetDaySignReward : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and allocated with the instance, so it starts non-null; decoding appends one
		/// element per tag 1 record, key 0x0A, and an empty list produces an empty payload.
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
