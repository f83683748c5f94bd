/*
 * Request type adding no data members; its ToString returns just the class header line and a
 * closing brace line.
 */
using Realize.Net.Model;
using System.Text;

namespace Realize.Net.Model
{
	public class PublicKeyIndexRequest : RequestModel
	{
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("class PublicKeyIndexRequest {\n");
			stringBuilder.Append("}\n");
			return stringBuilder.ToString();
		}
	}
}
