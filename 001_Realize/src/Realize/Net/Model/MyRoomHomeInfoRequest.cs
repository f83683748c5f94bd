/*
 * Request type that adds only a ToString override, which prints the class name header and a
 * closing brace.
 */
using Realize.Net.Model;
using System.Text;

namespace Realize.Net.Model
{
	public class MyRoomHomeInfoRequest : RequestModel
	{
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("class MyRoomHomeInfoRequest {\n");
			stringBuilder.Append("}\n");
			return stringBuilder.ToString();
		}
	}
}
