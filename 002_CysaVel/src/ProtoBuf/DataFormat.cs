using System;
namespace ProtoBuf
{
	/// <summary>
	/// Datatypes for representring model values
	/// </summary>
	public enum DataFormat
	{
		/// <summary>
		/// The most appropriate datatype will be inferred from the model;
		/// for example a [<c>ProtoMember(..., DataFormat = <see cref="DataFormat.ZigZag"/>)</c>] attribute
		/// will use <c>SignedVariant</c>, where-as an unadorned <see cref="Int32"/> will use <c>Variant</c>
		/// </summary>
        Default = 0,
        /// <summary>
        /// Additional negative-number encoding; var-int encoding is used for <see cref="Int32"/> and <see cref="Int64"/> values
        /// </summary>
        ZigZag = 1,
        /// <summary>
        /// Fixed size encoding; fixed-length encoding is used for <see cref="Int32"/> and <see cref="Int64"/> values
        /// </summary>
        FixedSize = 3,
        /// <summary>
        /// Two's-complement integer encoding
        /// </summary>
        TwosComplement = 2,
        /// <summary>
        /// Uses "group" encoding; only valid for sub-objects
        /// </summary>
        Group = 4,
    }
}
