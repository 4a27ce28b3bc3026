/*
 * Defines protobuf-net message contracts: hero help-fight reset and info-change payloads, a hero
 * id request with its list reply, and an arena sweep request with its reply. Each class maps
 * properties to field tags through ProtoMember, and protobuf-net uses these tags to read and write
 * the wire format. Every class also implements IExtensible, so fields this code does not declare
 * are kept in extensionObject during parsing and written back on serialisation.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using CysaVel;


namespace CysaVel.PB
{
    
	/// <summary>
	/// Tag 1 holds a nested message, and tag 2 holds a cooldown value as a varint.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCResetHeroHelpFight")]
    public class SCResetHeroHelpFight : global::ProtoBuf.IExtensible
    {		
		private InstHeroHelpFightInfo _hero = default(InstHeroHelpFightInfo);
		/// <summary>
		/// Because of DefaultValue, protobuf-net omits the field when it still holds its default,
		/// here null. A missing field therefore reads back as null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(InstHeroHelpFightInfo))]
		public InstHeroHelpFightInfo hero
		{
			get { return _hero; }
			set { _hero = value; }
		}
		private long _helpfight_cd_time = default(long);
		/// <summary>
		/// TwosComplement writes the long as a plain varint, so negative values take ten bytes on
		/// the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"helpfight_cd_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long helpfight_cd_time
		{
			get { return _helpfight_cd_time; }
			set { _helpfight_cd_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation that protobuf-net calls to store and fetch unknown
		/// fields. createIfMissing lets it allocate the holder only when such fields appear.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Carries one nested info object at tag 1. It is null when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHelpFightXiaHunPuInfoChange")]
    public class SCHelpFightXiaHunPuInfoChange : global::ProtoBuf.IExtensible
    {		
		private HelpFightXiaHunPuInfo _helpFightXiaHunPu = default(HelpFightXiaHunPuInfo);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"helpFightXiaHunPu", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(HelpFightXiaHunPuInfo))]
		public HelpFightXiaHunPuInfo helpFightXiaHunPu
		{
			get { return _helpFightXiaHunPu; }
			set { _helpFightXiaHunPu = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Single int at tag 1. A heroId of 0 equals the default and is not written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetHeroHelpFightIdList")]
    public class CSGetHeroHelpFightIdList : global::ProtoBuf.IExtensible
    {	
		private int _heroId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Repeated int field at tag 1. The list is readonly with no setter, so protobuf-net adds
    /// parsed items to the existing list, and an absent field leaves it empty rather than null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetHeroHelpFightIdList")]
    public class SCGetHeroHelpFightIdList : global::ProtoBuf.IExtensible
    {	
		private readonly global::System.Collections.Generic.List<int> _heroIds = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"heroIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> heroIds
		{
			get { return _heroIds; }
		}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Single long target id at tag 1. It is omitted when it is 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSArenaSweep")]
    public class CSArenaSweep : global::ProtoBuf.IExtensible
    {
		private long _targetId = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Repeated nested messages at tag 1, followed by an int count at tag 2, which is omitted when
    /// it is 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCArenaSweep")]
    public class SCArenaSweep : global::ProtoBuf.IExtensible
    {
		private readonly global::System.Collections.Generic.List<ArenaSweepInfo> _sweepInfo = new global::System.Collections.Generic.List<ArenaSweepInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"sweepInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ArenaSweepInfo> sweepInfo
		{
			get { return _sweepInfo; }
		}
  
		private int _leftAttackNum = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leftAttackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int leftAttackNum
		{
			get { return _leftAttackNum; }
			set { _leftAttackNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
