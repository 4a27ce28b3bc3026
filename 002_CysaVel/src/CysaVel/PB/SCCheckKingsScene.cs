/*
 * Returns a KingCallResult code and a playerTooLessLimit integer under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCCheckKingsScene")]
	public class SCCheckKingsScene : IExtensible {
		/// <summary>
		/// Nested enum with wire values 0 to 2. The numbers, not the names, are what is sent, so
		/// they must not be renumbered.
		/// </summary>
		[ProtoContract(Name=@"KingCallResult")]
		public enum KingCallResult {
			[ProtoEnum(Name=@"SUCCESS", Value=0)]
			SUCCESS = 0,
			[ProtoEnum(Name=@"SCENE_FULL", Value=1)]
			SCENE_FULL = 1,
			[ProtoEnum(Name=@"PLAYER_TOO_LESS", Value=2)]
			PLAYER_TOO_LESS = 2,
		}
		/// <summary>
		/// SUCCESS is both the initial value and the DefaultValue, so a success result writes no
		/// tag 1 and an empty message reads as SUCCESS.
		/// </summary>
		private KingCallResult _result = KingCallResult.SUCCESS;
		[ProtoMember(1, IsRequired=false, Name=@"result", DataFormat = DataFormat.TwosComplement), DefaultValue(KingCallResult.SUCCESS)]
		public KingCallResult result {
			get { return _result; }
			set { _result = value; }
		}
		private int _playerTooLessLimit = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"playerTooLessLimit", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int playerTooLessLimit {
			get { return _playerTooLessLimit; }
			set { _playerTooLessLimit = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
