/*
 * Announces an NPC entering the scene, carrying its SceneNpc data under tag 1 and a time under tag
 * 2.
 */
using System.ComponentModel;
using ProtoBuf;
using System;

namespace CysaVel.PB
{
	[Serializable, ProtoContract(Name=@"NpcAppear")]
	public class NpcAppear : IExtensible
	{
		/// <summary>
		/// When null, field 1 is not written and a reader gets null, so handlers must check it.
		/// </summary>
		private SceneNpc _npcData;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"npcData", DataFormat = DataFormat.Default)]
		public SceneNpc npcData
		{
			get { return _npcData; }
			set { _npcData = value; }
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
