/*
 * Protobuf-net message of six optional fields: an integer stepID, three strings (deviceKey, ip,
 * platformId) and two nested messages, GameVersion and DeviceInfo. Each property reads or writes
 * its backing field directly with no checks, so the numbers 1 to 6 in the ProtoMember attributes
 * are all a peer relies on. Renumbering any of them breaks decoding of data written with the old
 * numbers. Fields the reader does not know are held in the extension object and written back on
 * re-serialization.
 */
namespace CysaVel.PB
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="CSGuideStepChangeBeforeLogin")]
    public class CSGuideStepChangeBeforeLogin : IExtensible
    {
        private int _stepID;
        /// <summary>
        /// The three strings start as string.Empty, not null. A freshly built or decoded message
        /// therefore hands callers a non-null string unless a caller assigns null itself. A value
        /// equal to DefaultValue("") is not written to the wire.
        /// </summary>
        private string _deviceKey = string.Empty;
        private string _ip = string.Empty;
        private string _platformId = string.Empty;
        private GameVersion _gameVersion;
        private DeviceInfo _deviceInfo;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The value is encoded as a varint. A step of 0 is omitted, a small positive id such as 12
        /// takes one byte, and any negative value takes ten bytes.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="stepID", DataFormat=DataFormat.TwosComplement)]
        public int stepID
        {
            get
            {
                return this._stepID;
            }
            set
            {
                this._stepID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="deviceKey", DataFormat=DataFormat.Default), DefaultValue("")]
        public string deviceKey
        {
            get
            {
                return this._deviceKey;
            }
            set
            {
                this._deviceKey = value;
            }
        }

        [DefaultValue(""), ProtoMember(3, IsRequired=false, Name="ip", DataFormat=DataFormat.Default)]
        public string ip
        {
            get
            {
                return this._ip;
            }
            set
            {
                this._ip = value;
            }
        }

        [DefaultValue(""), ProtoMember(4, IsRequired=false, Name="platformId", DataFormat=DataFormat.Default)]
        public string platformId
        {
            get
            {
                return this._platformId;
            }
            set
            {
                this._platformId = value;
            }
        }

        /// <summary>
        /// The value is written as a nested, length-prefixed message. When it is null, field 5 is
        /// skipped, and the property stays null after decoding input that lacks the field.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="gameVersion", DataFormat=DataFormat.Default), DefaultValue(null)]
        public GameVersion gameVersion
        {
            get
            {
                return this._gameVersion;
            }
            set
            {
                this._gameVersion = value;
            }
        }

        /// <summary>
        /// This is the same nested-message handling as gameVersion, on field 6. An absent field
        /// leaves deviceInfo null.
        /// </summary>
        [DefaultValue(null), ProtoMember(6, IsRequired=false, Name="deviceInfo", DataFormat=DataFormat.Default)]
        public DeviceInfo deviceInfo
        {
            get
            {
                return this._deviceInfo;
            }
            set
            {
                this._deviceInfo = value;
            }
        }
    }
}
