/*
 * Declares protobuf-net contracts for the BreakThrough sweep, team change and rank exchanges, in
 * CS and SC pairs. Each repeated field is a readonly list that deserialization appends to. int
 * fields default to 0 and are not written at 0. Some CS messages have no fields at all; their
 * bytes are empty, and the message type alone tells them apart. Every class keeps unknown fields
 * through IExtensible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
    [Serializable, ProtoContract(Name=@"SCBreakThroughSweepState")]
    public class SCBreakThroughSweepState : IExtensible
    {
        /// <summary>
        /// sweepState is written as a varint at tag 1 only when it is not 0. A state of 0 therefore
        /// looks the same as no state on the wire.
        /// </summary>
        private int _sweepState;
        /// <summary>
        /// rewards, buffInfos and randRewardInfos use tags 2, 3 and 4. Each element is a separate
        /// nested message, and empty lists write nothing.
        /// </summary>
        private readonly List<SingleObject> _rewards = new List<SingleObject>();
        private readonly List<BreakThroughBuffBuyInfo> _buffInfos = new List<BreakThroughBuffBuyInfo>();
        private readonly List<BreakThroughRandRewardInfo> _randRewardInfos = new List<BreakThroughRandRewardInfo>();
        /// <summary>
        /// protobuf-net uses this public parameterless constructor to create an instance before
        /// filling it. If it is removed while another constructor is added, deserialization of this
        /// type fails.
        /// </summary>
        public SCBreakThroughSweepState() {}
        
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"sweepState", DataFormat = DataFormat.TwosComplement)]
        public int sweepState
        {
            get { return _sweepState; }
            set { _sweepState = value; }
        }
        [ProtoMember(2, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<SingleObject> rewards
        {
            get { return _rewards; }
        }
            
        [ProtoMember(3, Name=@"buffInfos", DataFormat = DataFormat.Default)]
        public List<BreakThroughBuffBuyInfo> buffInfos
        {
            get { return _buffInfos; }
        }
            
        [ProtoMember(4, Name=@"randRewardInfos", DataFormat = DataFormat.Default)]
        public List<BreakThroughRandRewardInfo> randRewardInfos
        {
            get { return _randRewardInfos; }
        }
            
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"CSBreakThroughSweepNextStep")]
    public class CSBreakThroughSweepNextStep : IExtensible
    {
        /// <summary>
        /// With no declared fields, an instance serializes to zero bytes unless its extension
        /// object holds unknown fields read earlier.
        /// </summary>
        public CSBreakThroughSweepNextStep() {}
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"SCBreakThroughSweepNextStep")]
    public class SCBreakThroughSweepNextStep : IExtensible
    {
        /// <summary>
        /// Same as SCBreakThroughSweepState minus rewards, so buffInfos and randRewardInfos move
        /// down to tags 2 and 3.
        /// </summary>
        private int _sweepState;
        private readonly List<BreakThroughBuffBuyInfo> _buffInfos = new List<BreakThroughBuffBuyInfo>();
        private readonly List<BreakThroughRandRewardInfo> _randRewardInfos = new List<BreakThroughRandRewardInfo>();
        public SCBreakThroughSweepNextStep() {}
        
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"sweepState", DataFormat = DataFormat.TwosComplement)]
        public int sweepState
        {
            get { return _sweepState; }
            set { _sweepState = value; }
        }
        [ProtoMember(2, Name=@"buffInfos", DataFormat = DataFormat.Default)]
        public List<BreakThroughBuffBuyInfo> buffInfos
        {
            get { return _buffInfos; }
        }
            
        [ProtoMember(3, Name=@"randRewardInfos", DataFormat = DataFormat.Default)]
        public List<BreakThroughRandRewardInfo> randRewardInfos
        {
            get { return _randRewardInfos; }
        }
            
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"CSBreakThroughChangeTeam")]
    public class CSBreakThroughChangeTeam : IExtensible
    {
        /// <summary>
        /// myTeam at tag 1 is the only field. The SC counterpart has the identical layout, so bytes
        /// of either decode cleanly as the other.
        /// </summary>
        private readonly List<BattleHero> _myTeam = new List<BattleHero>();
        public CSBreakThroughChangeTeam() {}
        
        [ProtoMember(1, Name=@"myTeam", DataFormat = DataFormat.Default)]
        public List<BattleHero> myTeam
        {
            get { return _myTeam; }
        }
            
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"SCBreakThroughChangeTeam")]
    public class SCBreakThroughChangeTeam : IExtensible
    {
        private readonly List<BattleHero> _myTeam = new List<BattleHero>();
        public SCBreakThroughChangeTeam() {}
        
        [ProtoMember(1, Name=@"myTeam", DataFormat = DataFormat.Default)]
        public List<BattleHero> myTeam
        {
            get { return _myTeam; }
        }
            
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"CSGetMyBreakThroughRankInfo")]
    public class CSGetMyBreakThroughRankInfo : IExtensible
    {
        public CSGetMyBreakThroughRankInfo() {}
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [Serializable, ProtoContract(Name=@"SCGetMyBreakThroughRankInfo")]
    public class SCGetMyBreakThroughRankInfo : IExtensible
    {
        /// <summary>
        /// Despite its name, myRankInfo is a single int at tag 1. A value of 0 is not sent and
        /// reads back as 0.
        /// </summary>
        private int _myRankInfo;
        /// <summary>
        /// Returned alongside myRankInfo at tag 2. The list is appended to on deserialization and
        /// omitted when empty.
        /// </summary>
        private readonly List<SingleObject> _singleObject = new List<SingleObject>();
        public SCGetMyBreakThroughRankInfo() {}
        
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"myRankInfo", DataFormat = DataFormat.TwosComplement)]
        public int myRankInfo
        {
            get { return _myRankInfo; }
            set { _myRankInfo = value; }
        }
        [ProtoMember(2, Name=@"singleObject", DataFormat = DataFormat.Default)]
        public List<SingleObject> singleObject
        {
            get { return _singleObject; }
        }
            
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
