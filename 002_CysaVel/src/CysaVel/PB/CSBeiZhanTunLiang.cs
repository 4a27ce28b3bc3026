/*
 * Declares a protobuf-net message contract with one optional signed integer,
 * tunliangBuffBeginTime, at tag 1. It also has an extension slot that keeps any incoming fields
 * this contract does not declare.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 请求备战囤粮
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSBeiZhanTunLiang")]
    public class CSBeiZhanTunLiang : IExtensible
    {
        #region Property tunliangBuffBeginTime
        private int _tunliangBuffBeginTime;
        /// <summary>
        /// Tag 1 must match the peer's schema. A value of 0 equals the declared default and is left
        /// off the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"tunliangBuffBeginTime", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int tunliangBuffBeginTime
        {
            get { return _tunliangBuffBeginTime; }
            set { _tunliangBuffBeginTime = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
