/*
 * Defines two protobuf-net message contracts: an empty request and a reply that carries two reward
 * lists and one integer flag. Both keep wire fields they do not declare in a lazily created
 * extension object, so those fields survive a read-then-write cycle.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace CysaVel.PB{
	
	[ProtoContract(Name="CSAdditionalDrop")]
	[Serializable]
	public class CSAdditionalDrop : IExtensible
	{
		/// <summary>
		/// Holds fields read from the wire that match no declared member. It stays null until
		/// protobuf-net asks for it with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
	}

	[ProtoContract(Name="SCAdditionalDrop")]
	[Serializable]
	public class SCAdditionalDrop : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		  /// <summary>
		  /// This list is getter-only and created up front, so it is never null. Deserializing
		  /// appends each repeated entry to it rather than replacing it.
		  /// </summary>
		  private readonly List<global::CysaVel.PB.SelectedItem> _myRewards = new List<global::CysaVel.PB.SelectedItem>();
		  [ProtoMember(1, Name="myRewards", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.SelectedItem> myRewards
		  {
		    get { return _myRewards; }
		  }
  
		  private readonly List<global::CysaVel.PB.SelectedItem> _othersRewards = new List<global::CysaVel.PB.SelectedItem>();
		  [ProtoMember(2, Name="othersRewards", DataFormat = DataFormat.Default)]
		  public List<global::CysaVel.PB.SelectedItem> othersRewards
		  {
		    get { return _othersRewards; }
		  }
  
		  /// <summary>
		  /// Zero is the declared default, so protobuf-net skips the field when it is zero. A
		  /// reader that finds the field absent also gets zero.
		  /// </summary>
		  private int _hasGoldRewardOrNot;
		  [global::System.ComponentModel.DefaultValueAttribute(default(int))]
		  [ProtoMember(3, IsRequired = false, Name="hasGoldRewardOrNot", DataFormat = DataFormat.TwosComplement)]
		  public int hasGoldRewardOrNot
		  {
		    get { return _hasGoldRewardOrNot; }
		    set { _hasGoldRewardOrNot = value; }
		  }
		
	}
}
