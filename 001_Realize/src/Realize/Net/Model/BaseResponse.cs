using System.Text;
using Realize.Net.Model;

namespace Realize.Net.Model {
	/// <summary>
	///  General Responses for API /api/general/lut/{size} /api/general/analytics /api/general/gems
	/// </summary>
	public class BaseResponse : ResponseModel {
		public BaseResponse() {
		}

		/// <summary>
		/// Shared by several general endpoints, so printed output cannot show which endpoint
		/// produced it.
		/// </summary>
		public override string ToString() {
			StringBuilder sb = new StringBuilder ();
			sb.Append ("class BaseResponse {\n");
			sb.Append ("}\n");
			return sb.ToString ();
		}
	}
}
