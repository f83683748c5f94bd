/*
 * Maintenance scope codes: None 0, Whole 1, through PhotonGameServer 5.
 */
namespace Realize.Api.Models.Enums
{
	public enum MaintenanceType
	{
		None = 0,
		Whole,
		ApiServer,
		Photon,
		PhotonClasster,
		PhotonGameServer
	}
}
