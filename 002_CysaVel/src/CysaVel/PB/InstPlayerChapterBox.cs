/*
 * Protobuf-net message mixing two long ids with four int fields at tags 1 to 6. All are optional
 * varints skipped when zero, so a box with starNum 0 and rewardState 0 travels as only its
 * non-zero ids. Deserialization sets each field through its setter as its tag arrives. Fields
 * whose tags are absent keep the constructor defaults.
 */
using System;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InstPlayerChapterBox")]
	public class InstPlayerChapterBox : global::ProtoBuf.IExtensible
	{
		public InstPlayerChapterBox() {}

		/// <summary>
		/// The long fields use the same varint encoding as the ints. A positive value below 2^35
		/// fits in five bytes, larger ids need up to nine, and negatives take ten.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		private long _playerId = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}

		private int _chapterId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chapterId
		{
			get { return _chapterId; }
			set { _chapterId = value; }
		}

		private int _chapterBoxId = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chapterBoxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chapterBoxId
		{
			get { return _chapterBoxId; }
			set { _chapterBoxId = value; }
		}

		private int _starNum = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"starNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int starNum
		{
			get { return _starNum; }
			set { _starNum = value; }
		}

		/// <summary>
		/// A plain int with no range check. Any value the sender sets, including a negative one, is
		/// accepted and stored as is.
		/// </summary>
		private int _rewardState = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rewardState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rewardState
		{
			get { return _rewardState; }
			set { _rewardState = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
