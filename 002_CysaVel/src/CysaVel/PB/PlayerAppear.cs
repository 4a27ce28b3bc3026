/*
 * Announces a player entering the scene with its ScenePlayer data under tag 1 and a time under tag
 * 2; RefreshPlayerData uses the same two tags and types.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"PlayerAppear")]
	public class PlayerAppear : IExtensible
	{
		/// <summary>
		/// A null playerData is omitted from the output and reads back as null.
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

		IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
