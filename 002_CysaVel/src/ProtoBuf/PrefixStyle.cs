using System.Runtime.CompilerServices;


namespace ProtoBuf
{
	/// <summary>
	/// Indicates the type of length prefix written before a message
	/// </summary>
	public enum PrefixStyle
	{
		/// <summary>
		/// No length prefix
		/// </summary>
		None,
		/// <summary>
		/// Uses base-128 encoding ("Base 128 Varints" - https://developers.google.com/protocol-buffers/docs/encoding#varints)
		/// </summary>
		Base128,
		/// <summary>
		/// Uses fixed-length encoding, little-endian (4 bytes)
		/// </summary>
		Fixed32,
		/// <summary>
		/// Uses fixed-length encoding, big-endian (4 bytes)
		/// </summary>
		Fixed32BigEndian
	}
}
