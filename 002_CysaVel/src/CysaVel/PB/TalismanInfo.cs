/*
 * Describes one talisman as a protobuf-net message with members at tags 1 through 42. It covers
 * identity and display data, durability, several TalismanAttrValue lists, power and score figures,
 * and SelectedItem materials and costs for rebuild, reset, replace and advance. The reset and
 * replace groups each hold a from-power, candidate fixed and random attribute lists, and a
 * to-power, so one message carries both the current and the proposed figures. Every member is
 * plain storage read and written by protobuf-net from its attributes. The extension hook at the
 * end keeps tags the contract does not declare.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalismanInfo")]
  public class TalismanInfo : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// This id is a long, still varint-encoded, so small ids stay short on the wire while the full
    /// 64-bit range remains available.
    /// </summary>
    private long _talismanId;
    /// <summary>
    /// The string fields start as "" to match their DefaultValue(""), so an empty string is never
    /// written and an absent one reads back as "".
    /// </summary>
    private string _name = "";
    private int _goodsId;
    private int _quality;
    private int _level;
    /// <summary>
    /// This list and the other readonly lists are created once per instance and never reassigned.
    /// Deserializing into a reused instance appends to them, so clear them first if a fresh read is
    /// wanted.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _type = new global::System.Collections.Generic.List<int>();
    private int _durabilityMax;
    private int _durability;
    private int _xiLianScore;
    private int _skinId;
    private string _desc = "";
    /// <summary>
    /// Each TalismanAttrValue list is written as one length-delimited entry per element in list
    /// order, and reading restores that order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> _basicAttrList = new global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue>();
    private int _basicPower;
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> _fixedAttrList = new global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue>();
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> _randomAttrList = new global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue>();
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> _advancedAttr = new global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue>();
    private int _score;
    private int _equippedHero;
    private int _toBasicAttrResetScore;
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> _toBasicAttrResetList = new global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue>();
    private int _fromResetPower;
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> _toFixedAttrResetList = new global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue>();
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> _toRandomAttrResetList = new global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue>();
    private int _toResetPower;
    private int _fromReplacePower;
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> _toFixedAttrReplaceList = new global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue>();
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> _toRandomAttrReplaceList = new global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue>();
    private int _toReplacePower;
    /// <summary>
    /// The SelectedItem and NextAdvanceAttr fields start as null, matching their
    /// DefaultValue(null). A missing sub-message therefore stays null after reading, and code using
    /// any of them must handle null.
    /// </summary>
    private global::CysaVel.PB.SelectedItem _reBuildMaterial = null;
    private global::CysaVel.PB.SelectedItem _reBuildCost = null;
    private global::CysaVel.PB.SelectedItem _resetMaterial = null;
    private global::CysaVel.PB.SelectedItem _resetCost = null;
    private global::CysaVel.PB.SelectedItem _replaceMaterial = null;
    private global::CysaVel.PB.SelectedItem _replaceCost = null;
    private global::CysaVel.PB.SelectedItem _advanceCost = null;
    private string _scoreSkinId = "";
    /// <summary>
    /// Holds booleans as a repeated field at tag 39; it is separate from the other lists and has no
    /// length tie to them in this code.
    /// </summary>
    private readonly global::System.Collections.Generic.List<bool> _isNB = new global::System.Collections.Generic.List<bool>();
    /// <summary>
    /// default(float) is 0f, the same value the attribute declares, so a zero scale is omitted from
    /// the wire.
    /// </summary>
    private float _scale = default(float);
    private global::CysaVel.PB.NextAdvanceAttr _nextAdvanceAttr = null;
    private float _basicAttrAddedChange = default(float);
    private int _replaceIndex = default(int);
    private global::CysaVel.PB.SelectedItem _advanceMaterial = null;
    /// <summary>
    /// Backing store for unknown fields, created only when protobuf-net asks with createIfMissing
    /// set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Tag numbers, not property names, identify members on the wire. Changing a tag here stops
    /// this class from reading data written under the old number.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"talismanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long talismanId
    {
      get { return _talismanId; }
      set { _talismanId = value; }
    }

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// type is written unpacked: each int gets its own tag-6 entry, and an empty list emits
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> type
    {
      get { return _type; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"durabilityMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int durabilityMax
    {
      get { return _durabilityMax; }
      set { _durabilityMax = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"durability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int durability
    {
      get { return _durability; }
      set { _durability = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"xiLianScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int xiLianScore
    {
      get { return _xiLianScore; }
      set { _xiLianScore = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"skinId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skinId
    {
      get { return _skinId; }
      set { _skinId = value; }
    }

    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }

    /// <summary>
    /// Basic attributes sit at tag 12, and basicPower follows at tag 13 as a separate int. Nothing
    /// in this class recomputes one from the other, so they change independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, Name=@"basicAttrList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> basicAttrList
    {
      get { return _basicAttrList; }
    }

    /// <summary>
    /// A basicPower of 0 equals the default and is not written, so a reader cannot tell a zero
    /// power from an absent one.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"basicPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int basicPower
    {
      get { return _basicPower; }
      set { _basicPower = value; }
    }

    [global::ProtoBuf.ProtoMember(14, Name=@"fixedAttrList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> fixedAttrList
    {
      get { return _fixedAttrList; }
    }

    [global::ProtoBuf.ProtoMember(15, Name=@"randomAttrList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> randomAttrList
    {
      get { return _randomAttrList; }
    }

    /// <summary>
    /// advancedAttr is a list despite its singular name; it is written as repeated entries under
    /// tag 16 like the other attribute lists.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, Name=@"advancedAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> advancedAttr
    {
      get { return _advancedAttr; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"equippedHero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int equippedHero
    {
      get { return _equippedHero; }
      set { _equippedHero = value; }
    }

    /// <summary>
    /// toBasicAttrResetScore and toBasicAttrResetList, at tags 19 and 20, form the reset preview
    /// for basic attributes, stored beside the current basicAttrList rather than replacing it.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"toBasicAttrResetScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int toBasicAttrResetScore
    {
      get { return _toBasicAttrResetScore; }
      set { _toBasicAttrResetScore = value; }
    }

    [global::ProtoBuf.ProtoMember(20, Name=@"toBasicAttrResetList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> toBasicAttrResetList
    {
      get { return _toBasicAttrResetList; }
    }

    /// <summary>
    /// fromResetPower, toFixedAttrResetList, toRandomAttrResetList and toResetPower, at tags 21 to
    /// 24, hold the reset figures. Each is independent storage, so updating one does not touch the
    /// others.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"fromResetPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fromResetPower
    {
      get { return _fromResetPower; }
      set { _fromResetPower = value; }
    }

    [global::ProtoBuf.ProtoMember(22, Name=@"toFixedAttrResetList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> toFixedAttrResetList
    {
      get { return _toFixedAttrResetList; }
    }

    [global::ProtoBuf.ProtoMember(23, Name=@"toRandomAttrResetList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> toRandomAttrResetList
    {
      get { return _toRandomAttrResetList; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"toResetPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int toResetPower
    {
      get { return _toResetPower; }
      set { _toResetPower = value; }
    }

    /// <summary>
    /// The replace group at tags 25 to 28 mirrors the reset group: a from-power, fixed and random
    /// candidate lists, and a to-power.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"fromReplacePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fromReplacePower
    {
      get { return _fromReplacePower; }
      set { _fromReplacePower = value; }
    }

    [global::ProtoBuf.ProtoMember(26, Name=@"toFixedAttrReplaceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> toFixedAttrReplaceList
    {
      get { return _toFixedAttrReplaceList; }
    }

    [global::ProtoBuf.ProtoMember(27, Name=@"toRandomAttrReplaceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TalismanAttrValue> toRandomAttrReplaceList
    {
      get { return _toRandomAttrReplaceList; }
    }

    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"toReplacePower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int toReplacePower
    {
      get { return _toReplacePower; }
      set { _toReplacePower = value; }
    }

    /// <summary>
    /// Materials and costs at tags 29 to 35 and 42 are optional SelectedItem sub-messages. Each one
    /// is written only when non-null.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"reBuildMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.SelectedItem reBuildMaterial
    {
      get { return _reBuildMaterial; }
      set { _reBuildMaterial = value; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"reBuildCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.SelectedItem reBuildCost
    {
      get { return _reBuildCost; }
      set { _reBuildCost = value; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"resetMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.SelectedItem resetMaterial
    {
      get { return _resetMaterial; }
      set { _resetMaterial = value; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"resetCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.SelectedItem resetCost
    {
      get { return _resetCost; }
      set { _resetCost = value; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"replaceMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.SelectedItem replaceMaterial
    {
      get { return _replaceMaterial; }
      set { _replaceMaterial = value; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"replaceCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.SelectedItem replaceCost
    {
      get { return _replaceCost; }
      set { _replaceCost = value; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"advanceCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.SelectedItem advanceCost
    {
      get { return _advanceCost; }
      set { _advanceCost = value; }
    }

    /// <summary>
    /// FixedSize writes the float as four bytes whatever its value, so 0.5f and 1e30f cost the
    /// same. 0f is omitted as the default.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float scale
    {
      get { return _scale; }
      set { _scale = value; }
    }

    /// <summary>
    /// Nests a NextAdvanceAttr message at tag 37. A null value is not written, and an absent one
    /// reads back as null.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"nextAdvanceAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.NextAdvanceAttr nextAdvanceAttr
    {
      get { return _nextAdvanceAttr; }
      set { _nextAdvanceAttr = value; }
    }

    /// <summary>
    /// Unlike the int skinId at tag 10, scoreSkinId is a string, and its "" default is left off the
    /// wire.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"scoreSkinId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string scoreSkinId
    {
      get { return _scoreSkinId; }
      set { _scoreSkinId = value; }
    }

    /// <summary>
    /// Each bool goes out as a one-byte varint under its own tag-39 entry because the list is not
    /// packed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(39, Name=@"isNB", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<bool> isNB
    {
      get { return _isNB; }
    }

    /// <summary>
    /// Uses the same four-byte fixed encoding as scale, and 0f is omitted.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"basicAttrAddedChange", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float basicAttrAddedChange
    {
      get { return _basicAttrAddedChange; }
      set { _basicAttrAddedChange = value; }
    }

    /// <summary>
    /// Defaults to 0, so a replaceIndex of 0 and an absent field both read back as 0 and cannot be
    /// told apart on the wire.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"replaceIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int replaceIndex
    {
      get { return _replaceIndex; }
      set { _replaceIndex = value; }
    }

    /// <summary>
    /// The source order of fields differs from tag order, for example _scoreSkinId is declared
    /// before _scale. protobuf-net orders output by tag, so moving members in the source does not
    /// change the encoding.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"advanceMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.SelectedItem advanceMaterial
    {
      get { return _advanceMaterial; }
      set { _advanceMaterial = value; }
    }
    /// <summary>
    /// Returns the unknown-field store through Extensible, creating it only on request, so tags
    /// beyond this contract are preserved when the message is re-serialized.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
