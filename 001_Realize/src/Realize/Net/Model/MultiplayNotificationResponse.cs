/*
 * Response type with no members of its own; its ToString writes only the class header line and a
 * closing brace line.
 */
using Realize.Net.Model;
using System.Text;

namespace Realize.Net.Model
{
	public class MultiplayNotificationResponse : ResponseModel
	{
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("class MultiplayNotificationResponse {\n");
			stringBuilder.Append("}\n");
			return stringBuilder.ToString();
		}
	}
}
