/*
 * Defines a protobuf-net message carrying an app version string and an integer resource version.
 */
using System;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"GameVersion")]
  public class GameVersion : IExtensible
  {
    /// <summary>
    /// Starts as string.Empty, which matches the "" DefaultValue, so an unset version is left out
    /// of the output.
    /// </summary>
    private string _appVersion = string.Empty;
    private int _resVersion;
    private IExtension extensionObject;
		
    [System.ComponentModel.DefaultValue("")]
    [ProtoMember(1, IsRequired = false, Name=@"appVersion", DataFormat = DataFormat.Default)]
    public string appVersion
    {
      get { return _appVersion; }
      set { _appVersion = value; }
    }
    /// <summary>
    /// No member uses tag 2, so a field 2 arriving on the wire is kept in the extension object
    /// instead of being dropped.
    /// </summary>
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"resVersion", DataFormat = DataFormat.TwosComplement)]
    public int resVersion
    {
      get { return _resVersion; }
      set { _resVersion = value; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
}
