/*
 * Network roles: Master 0, which is the default, MasterCall 1, Slave 2.
 */
namespace Realize.Battle.Model
{
	public enum NetworkMode
	{
		Master,
		MasterCall,
		Slave
	}
}
