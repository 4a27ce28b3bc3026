/*
 * Declares two protobuf-net contracts paired by name, CSWarFixWeapon and SCWarFixWeapon, and
 * neither has fields. Each serializes to zero bytes, so only which type is sent can carry meaning.
 * Each keeps unknown incoming fields in its extension slot.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 拆除路障请求
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSWarFixWeapon")]
    public class CSWarFixWeapon : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// 拆除路障请求
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCWarFixWeapon")]
    public class SCWarFixWeapon : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
