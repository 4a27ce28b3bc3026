/*
 * Bundles a list of int ids in field 1 with thirteen optional nested info messages in fields 2
 * through 14. Each nested field has its own type, except fields 13 and 14, which share
 * PlayMethodKuafuBattleInfo. Every nested member starts null and stays null unless its field
 * arrives, so a reader sees only the sections that were sent. A null member is not written, so a
 * sender includes a section just by assigning an object to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace CysaVel.PB {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetPlayMethodBaseInfo")]
	public class SCGetPlayMethodBaseInfo : global::ProtoBuf.IExtensible
	{
	  /// <summary>
	  /// A repeated int field without IsPacked, so each id gets its own tag byte 8 and varint; the
	  /// ids 1, 2 and 3 take six bytes. Decoded ids are appended to this readonly list, and
	  /// duplicates are kept.
	  /// </summary>
	  private readonly global::System.Collections.Generic.List<int> _openMethods = new global::System.Collections.Generic.List<int>();
	  [global::ProtoBuf.ProtoMember(1, Name=@"openMethods", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	  public global::System.Collections.Generic.List<int> openMethods
	  {
	    get { return _openMethods; }
	  }
	  /// <summary>
	  /// Field 2, tag byte 18 ((2 &lt;&lt; 3) | 2). A DefaultValue of null means an unassigned
	  /// arenaInfo is skipped on write.
	  /// </summary>
	  private CysaVel.PB.PlayMethodArenaInfo _arenaInfo = null;
	  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"arenaInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodArenaInfo arenaInfo
	  {
	    get { return _arenaInfo; }
	    set { _arenaInfo = value; }
	  }
	  /// <summary>
	  /// Field 3, tag byte 26. A missing field leaves this null, so callers check for null before
	  /// reading into it.
	  /// </summary>
	  private CysaVel.PB.PlayMethodDestroyEnemyInfo _destroyEnemyInfo = null;
	  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"destroyEnemyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodDestroyEnemyInfo destroyEnemyInfo
	  {
	    get { return _destroyEnemyInfo; }
	    set { _destroyEnemyInfo = value; }
	  }
	  /// <summary>
	  /// Field 4, tag byte 34. The sections are independent of one another, so any combination of
	  /// fields 2 to 14 may be present.
	  /// </summary>
	  private CysaVel.PB.PlayMethodOutskirtsBossInfo _outBossInfo = null;
	  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"outBossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodOutskirtsBossInfo outBossInfo
	  {
	    get { return _outBossInfo; }
	    set { _outBossInfo = value; }
	  }
	  /// <summary>
	  /// Field 5, tag byte 42. An assigned object whose own fields are all default is still
	  /// written, as the tag and a length of 0, so it differs from null.
	  /// </summary>
	  private CysaVel.PB.PlayMethodBREAKTHROUGHInfo _BreakInfo = null;
	  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"BreakInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodBREAKTHROUGHInfo BreakInfo
	  {
	    get { return _BreakInfo; }
	    set { _BreakInfo = value; }
	  }
	  /// <summary>
	  /// Field 6, tag byte 50; decoded as a length-delimited nested message like the other
	  /// sections.
	  /// </summary>
	  private CysaVel.PB.PlayMethodTeamCopyInfo _teamCopyInfo = null;
	  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"teamCopyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodTeamCopyInfo teamCopyInfo
	  {
	    get { return _teamCopyInfo; }
	    set { _teamCopyInfo = value; }
	  }
	  /// <summary>
	  /// Field 7, tag byte 58; only a non-null value is emitted.
	  /// </summary>
	  private CysaVel.PB.PlayMethodWorldBOSSInfo _worldBossInfo = null;
	  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"worldBossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodWorldBOSSInfo worldBossInfo
	  {
	    get { return _worldBossInfo; }
	    set { _worldBossInfo = value; }
	  }
	  /// <summary>
	  /// Field 8, tag byte 66; absence on the wire leaves the null initializer in place.
	  /// </summary>
	  private CysaVel.PB.PlayMethodConvoyInfo _convoyInfo = null;
	  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"convoyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodConvoyInfo convoyInfo
	  {
	    get { return _convoyInfo; }
	    set { _convoyInfo = value; }
	  }
	  /// <summary>
	  /// Field 9, tag byte 74; the type is matched by the contract type declared here, not by any
	  /// name on the wire.
	  /// </summary>
	  private CysaVel.PB.playMethodBiographyInfo _biographyInfo = null;
	  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"biographyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.playMethodBiographyInfo biographyInfo
	  {
	    get { return _biographyInfo; }
	    set { _biographyInfo = value; }
	  }
	  /// <summary>
	  /// Field 10, tag byte 82; null is both the initial value and the declared default, so null is
	  /// never written.
	  /// </summary>
	  private CysaVel.PB.PlayMethodBloodBattle _BloodBattle = null;
	  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"BloodBattle", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodBloodBattle BloodBattle
	  {
	    get { return _BloodBattle; }
	    set { _BloodBattle = value; }
	  }
	  /// <summary>
	  /// Field 11, tag byte 90, computed as (11 &lt;&lt; 3) | 2.
	  /// </summary>
	  private CysaVel.PB.PlayMethodCirculationTaskInfo _circulationTaskInfo = null;
	  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"circulationTaskInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodCirculationTaskInfo circulationTaskInfo
	  {
	    get { return _circulationTaskInfo; }
	    set { _circulationTaskInfo = value; }
	  }
	  /// <summary>
	  /// Field 12, tag byte 98; like every section, it is set through a plain setter with no
	  /// validation.
	  /// </summary>
	  private CysaVel.PB.PlayMethodDragonTreasureInfo _dragonTreasureInfo = null;
	  [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"dragonTreasureInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodDragonTreasureInfo dragonTreasureInfo
	  {
	    get { return _dragonTreasureInfo; }
	    set { _dragonTreasureInfo = value; }
	  }
	  /// <summary>
	  /// Field 13, tag byte 106. It shares its type with kuafuGlobalInfo, so only the field number,
	  /// 13 here and 14 there, decides which member a decoded message lands in.
	  /// </summary>
	  private CysaVel.PB.PlayMethodKuafuBattleInfo _kuafuRegionInfo = null;
	  [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"kuafuRegionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodKuafuBattleInfo kuafuRegionInfo
	  {
	    get { return _kuafuRegionInfo; }
	    set { _kuafuRegionInfo = value; }
	  }
	  /// <summary>
	  /// Field 14, tag byte 114; swapping the numbers of the two Kuafu fields would silently swap
	  /// their contents between sender and receiver.
	  /// </summary>
	  private CysaVel.PB.PlayMethodKuafuBattleInfo _kuafuGlobalInfo = null;
	  [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"kuafuGlobalInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
	  [global::System.ComponentModel.DefaultValueAttribute(null)]
	  public CysaVel.PB.PlayMethodKuafuBattleInfo kuafuGlobalInfo
	  {
	    get { return _kuafuGlobalInfo; }
	    set { _kuafuGlobalInfo = value; }
	  }
	  /// <summary>
	  /// Fields this contract does not declare, such as numbers above 14, are kept here so
	  /// re-serializing the object writes them back.
	  /// </summary>
	  private ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
