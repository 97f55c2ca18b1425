/*
 * Converts objects to and from protobuf bytes held in a MemoryStream.
 */
using System.IO;
using ProtoBuf;

public class BuildMessage_bw
{
	public static MemoryStream PbSerialize<T>(T data)
	{
		MemoryStream memoryStream = new MemoryStream();
		Serializer.Serialize<T>(memoryStream, data);
		return memoryStream;
	}

	public static T PbDeSerialize<T>(MemoryStream dataMsg)
	{
		// The stream is left at its end after writing, so it must be rewound before reading.
		dataMsg.Position = 0L;
		return Serializer.Deserialize<T>(dataMsg);
	}
}
