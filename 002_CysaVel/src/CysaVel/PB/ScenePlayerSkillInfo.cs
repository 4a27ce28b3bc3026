/*
 * Protobuf-net message pairing a skill id with a release time; HeroInfo carries a list of these.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name=@"ScenePlayerSkillInfo")]
    public class ScenePlayerSkillInfo : IExtensible
    {
        public ScenePlayerSkillInfo() {}
        
        private int _skillId;
        private long _releaseTime;
        private IExtension extensionObject;

        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"skillId", DataFormat = DataFormat.TwosComplement)]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        /// <summary>
        /// releaseTime is a raw long sent as a varint with default 0. This class applies no unit or
        /// clock to it, and a time of 0 is not written.
        /// </summary>
        [DefaultValue(default(long))]
        [ProtoMember(2, IsRequired = false, Name=@"releaseTime", DataFormat = DataFormat.TwosComplement)]
        public long releaseTime
        {
            get { return _releaseTime; }
            set { _releaseTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
