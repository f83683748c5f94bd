/*
 * Ushort client sync states for IGameOutput.SyncClient; only OnAmbush, value 1, exists.
 */
namespace Realize.Battle.Model
{
	public enum SyncClientStateType : ushort
	{
		OnAmbush = 1
	}
}
