/*
 * Declares a field-less protobuf-net contract, CSEnterCountryWar, which serializes to zero bytes
 * and keeps any unrecognised incoming fields in its extension slot.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 进入国战地图请求
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSEnterCountryWar")]
    public class CSEnterCountryWar : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
