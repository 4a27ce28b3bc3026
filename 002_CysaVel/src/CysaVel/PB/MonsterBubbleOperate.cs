/*
 * Carries a bubble operation for a monster: the monster's id, a bubble id and a time, each an
 * optional varint under tags 1 to 3.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"MonsterBubbleOperate")]
	public class MonsterBubbleOperate : IExtensible
	{
		private long _guid;
		[DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = DataFormat.TwosComplement)]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		/// <summary>
		/// bubbleId is a long like guid; a zero value equals its DefaultValue, so it is left off
		/// the wire and reads back as zero.
		/// </summary>
		private long _bubbleId;
		[DefaultValue(default(long))]
		[ProtoMember(2, IsRequired = false, Name=@"bubbleId", DataFormat = DataFormat.TwosComplement)]
		public long bubbleId
		{
			get { return _bubbleId; }
			set { _bubbleId = value; }
		}
		private long _time;
		[DefaultValue(default(long))]
		[ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}

		IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
