/*
 * Declares a field-less CSWarSituation contract and an SCWarSituation contract with seven optional
 * scalars at tags 1 to 7. The integers use varints and the two floats use four-byte fixed
 * encoding. Any field equal to zero is skipped on write, so an absent field and a zero read back
 * identically.
 */
using System;
using ProtoBuf;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 获取战况
    /// </summary>
    [Serializable, ProtoContract(Name=@"CSWarSituation")]
    public class CSWarSituation : IExtensible
    {
        /// <summary>
        /// Empty contract: its serialized form is zero bytes long.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// 战场总体情况
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCWarSituation")]
    public class SCWarSituation : IExtensible
    {
        #region Property offCountry
        private int _offCountry;
        /// <summary>
        /// Tags 1 to 7 here are the wire contract. Renumbering or reusing one breaks decoding by
        /// any peer built from the old numbers, while the Name strings do not affect the bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"offCountry", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int offCountry
        {
            get { return _offCountry; }
            set { _offCountry = value; }
        }
        #endregion
        #region Property defCountry
        private int _defCountry;
        [ProtoMember(2, IsRequired = false, Name=@"defCountry", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int defCountry
        {
            get { return _defCountry; }
            set { _defCountry = value; }
        }
        #endregion
        #region Property mainFlagBeLong
        private int _mainFlagBeLong;
        [ProtoMember(3, IsRequired = false, Name=@"mainFlagBeLong", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int mainFlagBeLong
        {
            get { return _mainFlagBeLong; }
            set { _mainFlagBeLong = value; }
        }
        #endregion
        #region Property mainFlagCurHP
        private float _mainFlagCurHP;
        /// <summary>
        /// Fixed32 under key 0x25, always four bytes after the key whatever the value. A value of 0
        /// is not written at all.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"mainFlagCurHP", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float mainFlagCurHP
        {
            get { return _mainFlagCurHP; }
            set { _mainFlagCurHP = value; }
        }
        #endregion
        #region Property offFlagNum
        private int _offFlagNum;
        /// <summary>
        /// offFlagNum and defFlagNum are separate varint fields at tags 5 and 6, and each is
        /// omitted when 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"offFlagNum", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int offFlagNum
        {
            get { return _offFlagNum; }
            set { _offFlagNum = value; }
        }
        #endregion
        #region Property defFlagNum
        private int _defFlagNum;
        [ProtoMember(6, IsRequired = false, Name=@"defFlagNum", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int defFlagNum
        {
            get { return _defFlagNum; }
            set { _defFlagNum = value; }
        }
        #endregion
        #region Property mainFlagFullHP
        private float _mainFlagFullHP;
        /// <summary>
        /// Last by tag number, but it may arrive in any order, because protobuf-net matches fields
        /// by tag rather than by position. It is a fixed32 under key 0x3D.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name=@"mainFlagFullHP", DataFormat = DataFormat.FixedSize)]
        [System.ComponentModel.DefaultValue(default(float))]
        public float mainFlagFullHP
        {
            get { return _mainFlagFullHP; }
            set { _mainFlagFullHP = value; }
        }
        #endregion
        /// <summary>
        /// Retains fields from a newer schema that this class lacks, so reading and then re-writing
        /// a message does not drop them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
