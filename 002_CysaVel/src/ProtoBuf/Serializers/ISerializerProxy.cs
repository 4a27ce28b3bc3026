/*
 * Internal contract for a type that exposes an underlying protobuf serializer.
 */
using System.Security;


namespace ProtoBuf.Serializers
{
	internal interface ISerializerProxy
	{
		IProtoSerializer Serializer { get; }
	}
}
