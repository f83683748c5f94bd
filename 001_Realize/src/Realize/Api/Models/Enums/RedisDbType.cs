/*
 * Redis storage kinds: None 0, KeyValue 1, Hash 2. Being internal, the enum is visible only inside
 * this assembly.
 */
namespace Realize.Api.Models.Enums
{
	internal enum RedisDbType
	{
		None = 0,
		KeyValue,
		Hash
	}
}
