/*
 * Request type that adds no members beyond a ToString override returning "class
 * MissionActivesRequest {" and "}" on separate lines.
 */
using Realize.Net.Model;
using System.Text;

namespace Realize.Net.Model
{
	public class MissionActivesRequest : RequestModel
	{
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("class MissionActivesRequest {\n");
			stringBuilder.Append("}\n");
			return stringBuilder.ToString();
		}
	}
}
