/*
 * Declares three protobuf-net contracts built around a PlayerHeroStartSkillOperation value.
 * CSWarGuanYuanSkillOperation and SCWarGuanYuanSkillBroadcast have the same single field at tag 1,
 * so they share one wire layout. SCWarGuanYuanSkillOperation instead carries a long,
 * skillOperationTime, and a GuanYuanSkillInfo. Nested message fields start at their type's default
 * and are written only when set.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 关羽技能操作
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSWarGuanYuanSkillOperation")]
    public class CSWarGuanYuanSkillOperation : IExtensible
    {
        #region Property skillOperation
        private PlayerHeroStartSkillOperation _skillOperation = default(PlayerHeroStartSkillOperation);
        /// <summary>
        /// Written as a length-delimited block under key 0x0A. When no value was sent the field
        /// keeps its default, which is null for a class type, so readers must check it before
        /// dereferencing.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"skillOperation", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PlayerHeroStartSkillOperation skillOperation
        {
            get { return _skillOperation; }
            set { _skillOperation = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// 关羽技能操作
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCWarGuanYuanSkillOperation")]
    public class SCWarGuanYuanSkillOperation : IExtensible
    {
        #region Property skillOperationTime
        private long _skillOperationTime;
        /// <summary>
        /// A long varint under key 0x08, followed by the value in as few bytes as it needs, up to
        /// ten for negatives. A value of 0 is omitted.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"skillOperationTime", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long skillOperationTime
        {
            get { return _skillOperationTime; }
            set { _skillOperationTime = value; }
        }
        #endregion
        #region Property guanYuanSkillInfo
        private GuanYuanSkillInfo _guanYuanSkillInfo = default(GuanYuanSkillInfo);
        /// <summary>
        /// Tag 2 is a length-delimited block under key 0x12. The field starts at its type's default
        /// and stays there when the peer sends nothing.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"guanYuanSkillInfo", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public GuanYuanSkillInfo guanYuanSkillInfo
        {
            get { return _guanYuanSkillInfo; }
            set { _guanYuanSkillInfo = value; }
        }
        #endregion
        /// <summary>
        /// Unknown fields read into this message are parked here. The explicit interface method
        /// creates the store only when asked to.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// 关羽技能操作
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCWarGuanYuanSkillBroadcast")]
    public class SCWarGuanYuanSkillBroadcast : IExtensible
    {
        #region Property skillOperation
        private PlayerHeroStartSkillOperation _skillOperation = default(PlayerHeroStartSkillOperation);
        /// <summary>
        /// Same tag, type and encoding as CSWarGuanYuanSkillOperation.skillOperation, so the bytes
        /// of one deserialize as the other.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"skillOperation", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public PlayerHeroStartSkillOperation skillOperation
        {
            get { return _skillOperation; }
            set { _skillOperation = value; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
