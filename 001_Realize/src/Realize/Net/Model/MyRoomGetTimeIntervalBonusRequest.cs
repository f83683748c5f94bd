/*
 * Request type carrying no fields; ToString returns a two-line text, "class
 * MyRoomGetTimeIntervalBonusRequest {" then "}", each newline-terminated.
 */
using Realize.Net.Model;
using System.Text;

namespace Realize.Net.Model
{
	public class MyRoomGetTimeIntervalBonusRequest : RequestModel
	{
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("class MyRoomGetTimeIntervalBonusRequest {\n");
			stringBuilder.Append("}\n");
			return stringBuilder.ToString();
		}
	}
}
