/*
 * Defines a protobuf-net message for one battle input: the main hero id and an ordered list of
 * InputCell entries.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"BattleUserInput")]
  public class BattleUserInput : IExtensible
  {
    private int _mainHeroId;
    /// <summary>
    /// The list is created once and exposed read-only. On read, protobuf-net appends cells into it,
    /// and callers add to it rather than replace it.
    /// </summary>
    private readonly System.Collections.Generic.List<InputCell> _inputCells = new System.Collections.Generic.List<InputCell>();
    private IExtension extensionObject;
		
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"mainHeroId", DataFormat = DataFormat.TwosComplement)]
    public int mainHeroId
    {
      get { return _mainHeroId; }
      set { _mainHeroId = value; }
    }
    [ProtoMember(2, Name=@"inputCells", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<InputCell> inputCells
    {
      get { return _inputCells; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }

}
