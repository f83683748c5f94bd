/*
 * Request model with no fields for the boxindex call; ToString always returns the same two-line
 * text naming the class with empty braces.
 */
using System.Text;
using Realize.Net.Model;

namespace Realize.Net.Model {
	/// <summary>
	/// Requests for Antl API /api/antl/boxindex
	/// </summary>
	public class BoxIndexRequest : RequestModel {
		public BoxIndexRequest() {
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder ();
			sb.Append ("class BoxIndexRequest {\n");
			sb.Append ("}\n");
			return sb.ToString ();
		}
	}
}
