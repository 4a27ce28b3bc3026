/*
 * Groups HP updates and the ids of dead entities for one moment in time; the wire tags are hps 1,
 * deadGUIDS 2 and time 3, whatever the order of the members.
 */
using System.ComponentModel;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace CysaVel.PB
{
	
	[Serializable, ProtoContract(Name=@"AttributeEventData")]
	public class AttributeEventData : IExtensible
	{
		private long _time;
		[DefaultValue(default(long))]
		[ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}

		/// <summary>
		/// Both lists are readonly with no setter, so deserializing appends into them rather than
		/// replacing them; an empty list writes nothing.
		/// </summary>
		private readonly List<HpExportEventData> _hps = new List<HpExportEventData>();
		[ProtoMember(1, Name=@"hps", DataFormat = DataFormat.Default)]
		public List<HpExportEventData> hps
		{
			get { return _hps; }
		}

		private readonly List<long> _deadGUIDS = new List<long>();
		[ProtoMember(2, Name=@"deadGUIDS", DataFormat = DataFormat.TwosComplement)]
		public List<long> deadGUIDS
		{
			get { return _deadGUIDS; }
		}

		IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
