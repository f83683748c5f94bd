/*
 * Response model for the room removal call with no fields of its own; ToString builds a constant
 * two-line string through a StringBuilder.
 */
using System.Text;
using Realize.Net.Model;

namespace Realize.Net.Model {
	/// <summary>
	/// Responses for Chat API /api/chat/remove_room
	/// </summary>
	public class ChatRemoveRoomResponse : ResponseModel {

		public ChatRemoveRoomResponse() {
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder ();
			sb.Append ("class ChatRemoveRoomResponse {\n");
			sb.Append ("}\n");
			return sb.ToString ();
		}
	}
}
