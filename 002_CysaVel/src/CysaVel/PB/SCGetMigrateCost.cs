/*
 * Declares a protobuf-net contract with two repeated SelectedItem lists, cost at tag 1 and
 * destinyAward at tag 2, plus an extension slot.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using CysaVel;
namespace CysaVel.PB {    
    /// <summary>
    /// 移民页面数据反馈
    /// </summary>
    [Serializable, ProtoContract(Name=@"SCGetMigrateCost")]
    public class SCGetMigrateCost : IExtensible
    {
        #region Property cost
        /// <summary>
        /// Getter-only and readonly, so callers fill the list in place. protobuf-net appends
        /// decoded items to it, so reading into a reused instance adds to what is already there.
        /// </summary>
        private readonly List<SelectedItem> _cost = new List<SelectedItem>();
        [ProtoMember(1, Name=@"cost", DataFormat = DataFormat.Default)]
        public List<SelectedItem> cost
        {
            get { return _cost; }
        }
        #endregion
        #region Property destinyAward
        private readonly List<SelectedItem> _destinyAward = new List<SelectedItem>();
        [ProtoMember(2, Name=@"destinyAward", DataFormat = DataFormat.Default)]
        public List<SelectedItem> destinyAward
        {
            get { return _destinyAward; }
        }
        #endregion
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
