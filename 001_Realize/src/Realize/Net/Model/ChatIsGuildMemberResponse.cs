/*
 * Response model that declares no fields, so ToString emits only the class name and empty braces,
 * with each of the two lines ending in a newline.
 */
using System.Text;
using Realize.Net.Model;

namespace Realize.Net.Model {
	/// <summary>
	/// Responses for Chat API /api/chat/is_guild_member
	/// </summary>
	public class ChatIsGuildMemberResponse : ResponseModel {
		public ChatIsGuildMemberResponse() {
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder ();
			sb.Append ("class ChatIsGuildMemberResponse {\n");
			sb.Append ("}\n");
			return sb.ToString ();
		}
	}
}
