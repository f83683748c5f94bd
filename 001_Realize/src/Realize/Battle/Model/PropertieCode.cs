/*
 * A byte property code with one member, PlayerData, at 150.
 */
namespace Realize.Battle.Model
{
	public enum PropertieCode : byte
	{
		PlayerData = 150
	}
}
