/*
 * Protobuf-net message pairing two int ids with an optional nested SelectedItem. Both ints are
 * varints that are omitted when zero, and unknown tags are kept in the extension object for
 * round-trips.
 */
using System;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FubenDropInfo")]
	public class FubenDropInfo : global::ProtoBuf.IExtensible
	{
		public FubenDropInfo() {}

		private int _fubenId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fubenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fubenId
		{
			get { return _fubenId; }
			set { _fubenId = value; }
		}

		private int _fubenEnemyId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fubenEnemyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fubenEnemyId
		{
			get { return _fubenEnemyId; }
			set { _fubenEnemyId = value; }
		}

		/// <summary>
		/// Null until set. A null dropItem writes no tag 3. A received tag 3 makes protobuf-net
		/// create and fill a SelectedItem, so readers must null-check.
		/// </summary>
		private SelectedItem _dropItem = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dropItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SelectedItem dropItem
		{
			get { return _dropItem; }
			set { _dropItem = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
