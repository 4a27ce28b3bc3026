/*
 * Returns one 32-bit count, buySkillPointTimes, as protobuf-net field 1.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetHeroSkillPointBuyTimes")]
	public class SCGetHeroSkillPointBuyTimes : global::ProtoBuf.IExtensible
	{
		private int _buySkillPointTimes;
		/// <summary>
		/// Zero is the default and is not written, so a count of 0 reaches the reader as an absent
		/// field and decodes back to 0; the value is copied as received, with no bounds check.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buySkillPointTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buySkillPointTimes
		{
			get { return _buySkillPointTimes; }
			set { _buySkillPointTimes = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
