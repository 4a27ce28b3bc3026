namespace ProtoBuf
{
	/// <summary>
	/// Configures which members of an object should be implicitly treated as a data members if no explicit
	/// members are specified.
	/// </summary>
    public enum ImplicitFields
    {
		/// <summary>
		/// No members are treated as data-members except if explicitly specified
		/// </summary>
        None,
		/// <summary>
		/// Public properties and fields are treated as data-members
		/// </summary>
        AllPublic,
		/// <summary>
		/// Public and non-public fields are treated as data-members
		/// </summary>
        AllFields
    }
}
