/*
 * Chain operations: Sum 0, which is the default, and Mult 1.
 */
namespace Realize.Battle.Controller.AI
{
	public enum EvaluationChainOperation
	{
		Sum,
		Mult
	}
}
