/*
 * Announces a player leaving the scene; unlike PlayerAppear it carries only the player's id, not
 * its full data, plus a time.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"PlayerDisAppear")]
	public class PlayerDisAppear : IExtensible
	{
		/// <summary>
		/// A guid of zero matches its DefaultValue and is not written, so on reading a zero id
		/// cannot be told apart from an absent one.
		/// </summary>
		private long _guid;
		[DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = DataFormat.TwosComplement)]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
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
