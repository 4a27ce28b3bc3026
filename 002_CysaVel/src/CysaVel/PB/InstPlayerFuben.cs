/*
 * Protobuf-net message of two long and four int scalars, plus a repeated FubenTarget list under
 * tag 7. The scalars are optional varints dropped when zero. The list is created with the object
 * and exposed only through a getter, so protobuf-net adds each decoded FubenTarget to it rather
 * than replacing it.
 */
using System;
using System.Collections.Generic;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InstPlayerFuben")]
	public class InstPlayerFuben : global::ProtoBuf.IExtensible
	{
		public InstPlayerFuben() {}

		private long _instPlayerFubenId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instPlayerFubenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long instPlayerFubenId
		{
			get { return _instPlayerFubenId; }
			set { _instPlayerFubenId = value; }
		}

		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		private int _fubenId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fubenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fubenId
		{
			get { return _fubenId; }
			set { _fubenId = value; }
		}

		/// <summary>
		/// An unchecked int. Zero is both the default and the value that is not sent.
		/// </summary>
		private int _star = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		private int _dailyTimes = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dailyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dailyTimes
		{
			get { return _dailyTimes; }
			set { _dailyTimes = value; }
		}

		private int _dailyResetTimes = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dailyResetTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dailyResetTimes
		{
			get { return _dailyResetTimes; }
			set { _dailyResetTimes = value; }
		}
		/// <summary>
		/// A read-only reference: callers clear or add to the list instead of assigning a new one.
		/// Each element is written as its own tag 7 entry, so an empty list writes nothing and
		/// reads back empty, never null. Deserializing into an instance that already holds targets
		/// appends to them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<FubenTarget> _targets = new global::System.Collections.Generic.List<FubenTarget>();
		[global::ProtoBuf.ProtoMember(7, Name=@"targets", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<FubenTarget> targets
		{
			get { return _targets; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
