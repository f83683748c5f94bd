/*
 * AI domain value kinds from Distance 0 to TimeAfterAttacked 5; the default is Distance.
 */
namespace Realize.Battle.Controller.AI
{
	public enum DomainValueTypes
	{
		Distance,
		TeamAlly,
		TeamEnemy,
		HpRatio,
		CanCapture,
		TimeAfterAttacked
	}
}
