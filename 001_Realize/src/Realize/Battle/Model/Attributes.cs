using System;

namespace Realize.Battle.Model
{
	/// <summary>Display name of an enum member (editor label).</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class LabelAttribute : Attribute
	{
		public readonly string label;
		public LabelAttribute(string label) { this.label = label; }
	}

	/// <summary>Parameter field names of a timeline event type, as (field, label) pairs.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class EnumParameterFieldsAttribute : Attribute
	{
		public readonly string[] fields;
		public EnumParameterFieldsAttribute(params string[] fields) { this.fields = fields; }
	}
}
