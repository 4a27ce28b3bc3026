using System.Security;

using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
	/// <summary>
	/// Represents a wider range of serialization/deserialization capability than the
	/// basic external IProtoSerializer
	/// </summary>
	internal interface IProtoTypeSerializer : IProtoSerializer
	{
		bool HasCallbacks(TypeModel.CallbackType callbackType);
		bool CanCreateInstance();
		object CreateInstance(ProtoReader source);
		/// <summary>
		/// value is the object the callback runs on, for the stage named by callbackType.
		/// </summary>
		void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
	}
}
