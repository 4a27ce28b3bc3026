/*
 * A protobuf-net message with a long start time (tag 1), a repeated OneFightInfo list (tag 2),
 * four ints (tags 3, 4, 5 and 7) and a bool isOut (tag 6). Scalars equal to their declared default
 * are not serialized, so absent fields decode to 0 or false.
 */
namespace CysaVel.PB
{
	[System.Serializable, global::ProtoBuf.ProtoContract(Name="SCSelfChampionsSaiCheng")]
	public class SCSelfChampionsSaiCheng : global::ProtoBuf.IExtensible
	{
		public SCSelfChampionsSaiCheng() {}
		
		private long _startTime = default(long);
		/// <summary>
		/// A start time of 0 is omitted on write and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
		public long startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		
		/// <summary>
		/// A readonly list that starts empty; entries are appended in wire order during
		/// deserialization.
		/// </summary>
		private readonly global::System.Collections.Generic.List<OneFightInfo> _saiChengInfos = new global::System.Collections.Generic.List<OneFightInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="saiChengInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<OneFightInfo> saiChengInfos
		{
			get { return _saiChengInfos; }
		}

		private int _iVoctoryTimes = default(int);
		/// <summary>
		/// iVoctoryTimes, iFailedTimes and iIntegral are separate fields; nothing here keeps them
		/// consistent with each other or with saiChengInfos.Count.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="iVoctoryTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iVoctoryTimes
		{
			get { return _iVoctoryTimes; }
			set { _iVoctoryTimes = value; }
		}

		private int _iFailedTimes = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="iFailedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iFailedTimes
		{
			get { return _iFailedTimes; }
			set { _iFailedTimes = value; }
		}

		private int _iIntegral = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="iIntegral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iIntegral
		{
			get { return _iIntegral; }
			set { _iIntegral = value; }
		}

		private bool _isOut = default(bool);
		/// <summary>
		/// Protobuf-net sends a bool as a varint 0 or 1. False is the default and is not written,
		/// so a missing field reads the same as false.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="isOut", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isOut
		{
			get { return _isOut; }
			set { _isOut = value; }
		}

		private int _iRank = default(int);
		/// <summary>
		/// An iRank of 0 is omitted and decodes as 0, so the receiver sees a zero rank and no rank
		/// the same way.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="iRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
		public int iRank
		{
			get { return _iRank; }
			set { _iRank = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
