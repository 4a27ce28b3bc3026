/*
 * Reports fubenId, curWave and totalWave as int varint fields 1 to 3. Each is skipped on write
 * when zero and reads back as zero when missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCTeamFubenWaveInfo")]
	public class SCTeamFubenWaveInfo : IExtensible {
		private int _fubenId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"fubenId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int fubenId {
			get { return _fubenId; }
			set { _fubenId = value; }
		}
		/// <summary>
		/// No relation between curWave and totalWave is enforced here; for example, curWave 3 and
		/// totalWave 5 encode as 10 03 18 05 without any check.
		/// </summary>
		private int _curWave = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"curWave", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int curWave {
			get { return _curWave; }
			set { _curWave = value; }
		}
		private int _totalWave = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"totalWave", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int totalWave {
			get { return _totalWave; }
			set { _totalWave = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
