/*
 * SCBloodBattleEnd holds four optional varint integers at tags 1 to 4 and a repeated SelectedItem
 * list at tag 5; SCBloodBattleOneKey has the same names, types and tags, so bytes from one decode
 * field for field into the other.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBloodBattleEnd")]
	public partial class SCBloodBattleEnd : global::ProtoBuf.IExtensible
	{
		private int _killNum = default(int);
		/// <summary>
		/// killNum 0 is not written; killNum 12 becomes key 0x08 then varint 0x0C.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int killNum
		{
			get { return _killNum; }
			set { _killNum = value; }
		}

		private int _beKilledTimes = default(int);
		/// <summary>
		/// beKilledTimes follows the same rule at tag 2, key 0x10.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"beKilledTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int beKilledTimes
		{
			get { return _beKilledTimes; }
			set { _beKilledTimes = value; }
		}

		private int _killJunGong = default(int);
		/// <summary>
		/// killJunGong uses the same varint rule at tag 3, key 0x18.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killJunGong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int killJunGong
		{
			get { return _killJunGong; }
			set { _killJunGong = value; }
		}

		private int _resultStar = default(int);
		/// <summary>
		/// resultStar at tag 4 has key 0x20; an absent field reads as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"resultStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int resultStar
		{
			get { return _resultStar; }
			set { _resultStar = value; }
		}
		/// <summary>
		/// The list is readonly and created with the instance, so it starts non-null; decoding
		/// appends each tag 5 record to it, and an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SelectedItem> _rewards = new global::System.Collections.Generic.List<SelectedItem>();
		/// <summary>
		/// Each SelectedItem is written as its own key 0x2A followed by a length-prefixed body.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SelectedItem> rewards
		{
			get { return _rewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
