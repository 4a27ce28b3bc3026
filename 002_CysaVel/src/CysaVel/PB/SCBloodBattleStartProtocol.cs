/*
 * SCBloodBattleStart has the same layout as SCBloodBattlePlayerReborn: a single optional
 * CountryWarSceneInfo at tag 1 plus an extension store.
 */
namespace CysaVel.PB{

	using global::System;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBloodBattleStart")]
	public partial class SCBloodBattleStart : global::ProtoBuf.IExtensible
	{
		private CountryWarSceneInfo _sceneInfo = null;
		/// <summary>
		/// Stays null unless set or decoded; a null value is skipped on write, so callers must
		/// null-check after reading a payload without tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sceneInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CountryWarSceneInfo sceneInfo
		{
			get { return _sceneInfo; }
			set { _sceneInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
