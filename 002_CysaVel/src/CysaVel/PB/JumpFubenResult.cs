/*
 * Protobuf-net message of three int scalars and two repeated lists: FubenDropInfo entries under
 * tag 4 and SelectedItem entries under tag 5. The scalars are optional varints skipped at zero.
 * Each list is allocated with the object, has no setter, and is appended to as elements are
 * decoded, so both are empty rather than null when nothing arrives.
 */
using System;
using System.Collections.Generic;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JumpFubenResult")]
	public class JumpFubenResult : global::ProtoBuf.IExtensible
	{
		public JumpFubenResult() {}

		/// <summary>
		/// An unchecked int. Negative values are valid on the wire but cost ten bytes each.
		/// </summary>
		private int _battleOrder = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int battleOrder
		{
			get { return _battleOrder; }
			set { _battleOrder = value; }
		}

		private int _playerAddExp = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerAddExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerAddExp
		{
			get { return _playerAddExp; }
			set { _playerAddExp = value; }
		}

		private int _addMoney = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"addMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int addMoney
		{
			get { return _addMoney; }
			set { _addMoney = value; }
		}
		/// <summary>
		/// Each FubenDropInfo may itself carry a null dropItem, so code walking dropGoods must
		/// check every element's dropItem.
		/// </summary>
		private readonly global::System.Collections.Generic.List<FubenDropInfo> _dropGoods = new global::System.Collections.Generic.List<FubenDropInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"dropGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FubenDropInfo> dropGoods
		{
			get { return _dropGoods; }
		}
		/// <summary>
		/// Kept apart from dropGoods under its own tag; the two lists are never merged.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SelectedItem> _extraGoods = new global::System.Collections.Generic.List<SelectedItem>();
		[global::ProtoBuf.ProtoMember(5, Name=@"extraGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SelectedItem> extraGoods
		{
			get { return _extraGoods; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
