/*
 * Request type with no fields of its own; ToString gives "class MyRoomTimeIntervalBonusInfoRequest
 * {" followed by "}", each ending in a newline.
 */
using Realize.Net.Model;
using System.Text;

namespace Realize.Net.Model
{
	public class MyRoomTimeIntervalBonusInfoRequest : RequestModel
	{
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("class MyRoomTimeIntervalBonusInfoRequest {\n");
			stringBuilder.Append("}\n");
			return stringBuilder.ToString();
		}
	}
}
