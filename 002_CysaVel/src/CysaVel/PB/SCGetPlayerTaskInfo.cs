/*
 * Protobuf-net message with two repeated fields: TaskInfo sub-messages on field 1 and integer task
 * ids on field 2. Both lists are read-only properties filled in place during decoding.
 */
namespace CysaVel.PB
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="SCGetPlayerTaskInfo")]
    public class SCGetPlayerTaskInfo : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<TaskInfo> _taskInfo = new List<TaskInfo>();
        /// <summary>
        /// The list is written unpacked, with one tag and varint per id. Duplicates and order are
        /// preserved as received, and an empty list writes nothing.
        /// </summary>
        private readonly List<int> _finishedTaskId = new List<int>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="taskInfo", DataFormat=DataFormat.Default)]
        public List<TaskInfo> taskInfo
        {
            get
            {
                return this._taskInfo;
            }
        }

        [ProtoMember(2, Name="finishedTaskId", DataFormat=DataFormat.TwosComplement)]
        public List<int> finishedTaskId
        {
            get
            {
                return this._finishedTaskId;
            }
        }
    }
}
