/*
 * CSBloodBattleWarPlayerReborn serializes one optional rebornType integer at tag 1; its two
 * constants carry operation ids and are not part of the encoding.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBloodBattleWarPlayerReborn")]
	public partial class CSBloodBattleWarPlayerReborn : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both constants come from OpDefine and can serve as switch labels; the second holds the
		/// SCBloodBattlePlayerReborn id, not this message's own.
		/// </summary>
		public const int PID = OpDefine.CSBloodBattleWarPlayerReborn;
		public const int PID_BackTownReborn = OpDefine.SCBloodBattlePlayerReborn;
		private int _rebornType = default(int);
		/// <summary>
		/// A rebornType of 0 is left out of the payload and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rebornType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rebornType
		{
			get { return _rebornType; }
			set { _rebornType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
