/*
 * Sends updated ScenePlayer data with a time under the same tags as PlayerAppear, plus an int
 * reasonProtoID under tag 3.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"RefreshPlayerData")]
	public class RefreshPlayerData : IExtensible
	{
		/// <summary>
		/// A null playerData leaves tag 1 off the wire.
		/// </summary>
		private ScenePlayer _playerData;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"playerData", DataFormat = DataFormat.Default)]
		public ScenePlayer playerData
		{
			get { return _playerData; }
			set { _playerData = value; }
		}
		private long _time;
		[DefaultValue(default(long))]
		[ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		/// <summary>
		/// reasonProtoID is an optional varint whose DefaultValue is zero, so a zero is not written
		/// and reads back the same as an unset reason.
		/// </summary>
		private int _reasonProtoID;
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"reasonProtoID", DataFormat = DataFormat.TwosComplement)]
		public int reasonProtoID
		{
			get { return _reasonProtoID; }
			set { _reasonProtoID = value; }
		}

		IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
