/*
 * Announces another player entering the scene, carrying SceneOtherPlayer data under tag 1 and a
 * time under tag 2, where PlayerAppear uses ScenePlayer.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"SceneOtherPlayerAppear")]
	public class SceneOtherPlayerAppear : IExtensible
	{
		/// <summary>
		/// A null playerData is left off the wire and reads back as null, so handlers must check
		/// it.
		/// </summary>
		private SceneOtherPlayer _playerData;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"playerData", DataFormat = DataFormat.Default)]
		public SceneOtherPlayer playerData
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
