using System;

namespace Realize.Battle.Model.Passive
{
	/// <summary>
	/// Names the effect's parameters (1 to 5, in column order); a null or empty name is an unused slot.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class PassiveSkillEffectDescriptionAttritubes : Attribute
	{
		public readonly string[] parameterNames;

		public PassiveSkillEffectDescriptionAttritubes(params string[] parameterNames)
		{
			this.parameterNames = parameterNames;
		}
	}
}
