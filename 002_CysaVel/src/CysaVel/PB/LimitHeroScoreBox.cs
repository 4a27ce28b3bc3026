/*
 * Carries a score, a repeated list of SingleObject entries and a status as a protocol buffer
 * message. Tags 1 to 3 come from the ProtoMember attributes and must stay fixed for existing
 * readers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"LimitHeroScoreBox")]
	public class LimitHeroScoreBox : IExtensible {
		private int _score = default(int);
		/// <summary>
		/// Optional with a default of 0, so a zero score is not written and reads back as 0.
		/// TwosComplement writes a plain varint, so a negative score takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"score", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int score {
			get { return _score; }
			set { _score = value; }
		}
		private readonly List<SingleObject> _singleObject = new List<SingleObject>();
		/// <summary>
		/// Repeated field with no setter, so the reader fills this same list in place.
		/// </summary>
		[ProtoMember(2, Name=@"singleObject", DataFormat = DataFormat.Default)]
		public List<SingleObject> singleObject {
			get { return _singleObject; }
		}
		private int _status = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"status", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int status {
			get { return _status; }
			set { _status = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
