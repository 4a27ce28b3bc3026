namespace CysaVel.PB
{
	using System;
	using System.ComponentModel;
	using ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="BattleCellPositionSync")]
	public class BattleCellPositionSync : global::ProtoBuf.IExtensible
	{
		public BattleCellPositionSync()
		{
		}
		
		private long _guid = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		/// <summary>
		/// A decoded message without tag 2 leaves this null, so consumers have to handle a missing
		/// position before reading coordinates.
		/// </summary>
		private ScenePosition _syncPos = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="syncPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ScenePosition syncPos
		{
			get { return _syncPos; }
			set { _syncPos = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
