/*
 * Request model for the chat gate call with no fields of its own; ToString returns a fixed class
 * header followed by a closing brace.
 */
using System.Text;
using Realize.Net.Model;

namespace Realize.Net.Model {
	/// <summary>
	/// Requests for Chat API /api/chat/gate
	/// </summary>
	public class ChatGateRequest : RequestModel {
		public ChatGateRequest() {
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder ();
			sb.Append ("class ChatGateRequest {\n");
			sb.Append ("}\n");
			return sb.ToString ();
		}
	}
}
