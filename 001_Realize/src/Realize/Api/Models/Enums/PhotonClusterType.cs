/*
 * Photon cluster kinds: None is implicitly 0, Guild 1, Battle 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum PhotonClusterType
	{
		None,
		Guild,
		Battle
	}
}
