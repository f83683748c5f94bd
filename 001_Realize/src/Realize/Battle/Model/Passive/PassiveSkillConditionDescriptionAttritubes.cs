using System;

namespace Realize.Battle.Model.Passive
{
	/// <summary>
	/// Names the condition's parameters (1 to 3, in column order); a null or empty name is an unused slot.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class PassiveSkillConditionDescriptionAttritubes : Attribute
	{
		public readonly string[] parameterNames;

		public PassiveSkillConditionDescriptionAttritubes(params string[] parameterNames)
		{
			this.parameterNames = parameterNames;
		}
	}
}
