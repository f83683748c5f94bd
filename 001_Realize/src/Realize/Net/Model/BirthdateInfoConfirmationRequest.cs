/*
 * Request model for the birthdate info call that declares no fields of its own, so ToString prints
 * only the class name inside empty braces.
 */
using System.Text;
using Realize.Net.Model;

namespace Realize.Net.Model {
	/// <summary>
	/// Requests for Account API /api/account/birthdate_info
	/// </summary>
	public class BirthdateInfoConfirmationRequest : RequestModel {
		public BirthdateInfoConfirmationRequest() {
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder ();
			sb.Append ("class BirthdateInfoConfirmationRequest {\n");
			sb.Append ("}\n");
			return sb.ToString ();
		}
	}
}
