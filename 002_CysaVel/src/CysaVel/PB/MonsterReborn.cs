/*
 * Announces a monster coming back to life, with the same layout as MonsterAppear: SceneMonster
 * data at tag 1 and a time at tag 2.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"MonsterReborn")]
	public class MonsterReborn : IExtensible
	{
		/// <summary>
		/// Null means no field 1 on the wire; a reader gets null back and must check it.
		/// </summary>
		private SceneMonster _monsterData;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"monsterData", DataFormat = DataFormat.Default)]
		public SceneMonster monsterData
		{
			get { return _monsterData; }
			set { _monsterData = value; }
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
