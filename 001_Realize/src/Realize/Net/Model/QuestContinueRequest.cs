/*
 * Request type with no members beyond ToString, which returns "class QuestContinueRequest {" and
 * "}" as two lines.
 */
using Realize.Net.Model;
using System.Text;

namespace Realize.Net.Model
{
	public class QuestContinueRequest : RequestModel
	{
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("class QuestContinueRequest {\n");
			stringBuilder.Append("}\n");
			return stringBuilder.ToString();
		}
	}
}
