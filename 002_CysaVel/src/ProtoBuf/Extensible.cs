using System.IO;

namespace ProtoBuf
{
	/// <summary>
	/// Allows a type to be decorated as supporting message extensions
	/// </summary>
	public interface IExtensible
	{
		/// <summary>
		/// Retrieves the message-extension object, optionally creating it.
		/// </summary>
		/// <param name="createIfMissing">If true, a new extension object
		/// is created and returned, otherwise null is returned for
		/// new instances.</param>
		IExtension GetExtensionObject(bool createIfMissing);
	}
	public interface IExtension
	{
		Stream BeginAppend();
		/// <summary>
		/// Pairs with BeginAppend and receives the stream it returned.
		/// </summary>
		void EndAppend(Stream stream, bool commit);
		Stream BeginQuery();
		/// <summary>
		/// Pairs with BeginQuery and receives the stream it returned.
		/// </summary>
		void EndQuery(Stream stream);
		int GetLength();
	}


}
