/*
 * Delegate with the same signature as a formatter's Serialize method.
 */
using UnityEngine;

namespace MessagePack.Internal
{
    internal delegate int SerializeDelegate<T>(ref byte[] bytes, int offset, T value, IFormatterResolver formatterResolver);
}
