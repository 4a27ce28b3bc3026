/*
 * Announces a player coming back to life, carrying a ScenePlayer under tag 1, a time under tag 2
 * and a SceneOtherPlayer under tag 3.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"PlayerReborn")]
	public class PlayerReborn : IExtensible
	{
		/// <summary>
		/// Either nested player message may be null; a null one is left out on write and reads back
		/// as null, so readers should check both.
		/// </summary>
		private ScenePlayer _scenePlayer;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"scenePlayer", DataFormat = DataFormat.Default)]
		public ScenePlayer scenePlayer
		{
			get { return _scenePlayer; }
			set { _scenePlayer = value; }
		}
		private long _time;
		[DefaultValue(default(long))]
		[ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		private SceneOtherPlayer _sceneOtherPlayer;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"sceneOtherPlayer", DataFormat = DataFormat.Default)]
		public SceneOtherPlayer sceneOtherPlayer
		{
			get { return _sceneOtherPlayer; }
			set { _sceneOtherPlayer = value; }
		}

		IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
