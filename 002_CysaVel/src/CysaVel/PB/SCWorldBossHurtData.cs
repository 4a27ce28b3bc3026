/*
 * Holds a left and a total hit-point value as two floats under tags 1 and 2; the serializer fills
 * them and nothing ties the two values together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCWorldBossHurtData")]
	public class SCWorldBossHurtData : IExtensible {
		private float _bossLeftHp = default(float);
		/// <summary>
		/// FixedSize writes the float as four raw bytes, so 1500.5 costs five bytes with its tag; 0
		/// matches the default and is left off.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"bossLeftHp", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
		public float bossLeftHp {
			get { return _bossLeftHp; }
			set { _bossLeftHp = value; }
		}
		private float _bossTotalHp = default(float);
		[ProtoMember(2, IsRequired=false, Name=@"bossTotalHp", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
		public float bossTotalHp {
			get { return _bossTotalHp; }
			set { _bossTotalHp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
