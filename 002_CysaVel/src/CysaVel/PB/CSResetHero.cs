/*
 * Defines a request with an optional integer and a repeated list, and a reply that bundles six
 * repeated lists and two optional nested messages, all as protobuf-net contracts. The reply
 * declares its fields out of tag order: the nested messages use tags 2 and 4 but come after the
 * lists at tags 1, 3, 5, 6, 7 and 8. The tags, not the declaration order, identify each field on
 * the wire. Unknown tags in either message are kept in a lazily created extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace CysaVel.PB{
	
	[ProtoContract(Name="CSResetHero")]
	[Serializable]
	public class CSResetHero : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  private int _heroId;
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  [ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = DataFormat.TwosComplement)]
		  public int heroId
		  {
		    get { return _heroId; }
		    set { _heroId = value; }
		  }
		
		  /// <summary>
		  /// Tag, type and format match the list in CSQueryResetHeroGet. The list is not packed, so
		  /// each element goes out as its own tagged entry.
		  /// </summary>
		  private readonly List<global::CysaVel.PB.ResetHeroType> _resetItems = new List<global::CysaVel.PB.ResetHeroType>();
		  [ProtoMember(2, Name="resetItems", DataFormat = DataFormat.TwosComplement)]
		  public List<global::CysaVel.PB.ResetHeroType> resetItems
		  {
		    get { return _resetItems; }
		  }
	}
	
	[ProtoContract(Name="SCResetHero")]
	[Serializable]
	public class SCResetHero : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// Getter-only and never null, so a reply without field 1 leaves it empty rather than
		  /// null.
		  /// </summary>
		  private readonly List<global::CysaVel.PB.SelectedItem> _getItems = new List<global::CysaVel.PB.SelectedItem>();
		  [ProtoMember(1, Name="getItems", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.SelectedItem> getItems
		  {
		    get { return _getItems; }
		  }
  
		  private readonly List<global::CysaVel.PB.InstXueInfo> _xueInfo = new List<global::CysaVel.PB.InstXueInfo>();
		  [ProtoMember(3, Name="xueInfo", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.InstXueInfo> xueInfo
		  {
		    get { return _xueInfo; }
		  }
  
		  private readonly List<global::CysaVel.PB.InstHeroSkill> _instHeroSkills = new List<global::CysaVel.PB.InstHeroSkill>();
		  [ProtoMember(5, Name="instHeroSkills", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.InstHeroSkill> instHeroSkills
		  {
		    get { return _instHeroSkills; }
		  }
  
		  /// <summary>
		  /// Tags 5 through 8 are lists of nested messages. Each entry is written as a
		  /// length-delimited sub-message under its tag.
		  /// </summary>
		  private readonly List<global::CysaVel.PB.InstHeroSkillPos> _instHeroSkillPos = new List<global::CysaVel.PB.InstHeroSkillPos>();
		  [ProtoMember(6, Name="instHeroSkillPos", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.InstHeroSkillPos> instHeroSkillPos
		  {
		    get { return _instHeroSkillPos; }
		  }
  
		  private readonly List<global::CysaVel.PB.XinJueInfo> _xinJueInfos = new List<global::CysaVel.PB.XinJueInfo>();
		  [ProtoMember(7, Name="xinJueInfos", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.XinJueInfo> xinJueInfos
		  {
		    get { return _xinJueInfos; }
		  }
  
		  private readonly List<global::CysaVel.PB.InstTongXuanInfo> _tongXuanInfos = new List<global::CysaVel.PB.InstTongXuanInfo>();
		  [ProtoMember(8, Name="tongXuanInfos", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.InstTongXuanInfo> tongXuanInfos
		  {
		    get { return _tongXuanInfos; }
		  }
		  /// <summary>
		  /// Null until set or read. It is declared after the lists but carried under tag 2,
		  /// between the first two list tags.
		  /// </summary>
		  private global::CysaVel.PB.InstPlayerHero _hero = null;
		  [global::System.ComponentModel.DefaultValueAttribute(null)]
		  [ProtoMember(2, IsRequired = false, Name="hero", DataFormat = DataFormat.Default)]
		  public global::CysaVel.PB.InstPlayerHero hero
		  {
		    get { return _hero; }
		    set { _hero = value; }
		  }
		  /// <summary>
		  /// Stays null when tag 4 is absent, so code that reads the reply has to handle a missing
		  /// value.
		  /// </summary>
		  private global::CysaVel.PB.InstHeroSkillPoint _skillPoint = null;
		  [global::System.ComponentModel.DefaultValueAttribute(null)]
		  [ProtoMember(4, IsRequired = false, Name="skillPoint", DataFormat = DataFormat.Default)]
		  public global::CysaVel.PB.InstHeroSkillPoint skillPoint
		  {
		    get { return _skillPoint; }
		    set { _skillPoint = value; }
		  }
		
	}
}
