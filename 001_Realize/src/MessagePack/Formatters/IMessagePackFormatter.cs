/*
 * Per-type MessagePack formatter contract. Serialize takes the buffer by ref so it can replace it,
 * and Deserialize reports the bytes it read through readSize.
 */
using UnityEngine;

namespace MessagePack.Formatters
{
	public interface IMessagePackFormatter<T>
	{
		int Serialize(ref byte[] bytes, int offset, T value, IFormatterResolver formatterResolver);
		T Deserialize(byte[] bytes, int offset, IFormatterResolver formatterResolver, out int readSize);
	}
}
