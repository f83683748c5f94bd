/*
 * Request model that adds no fields to RequestModel; its only override is ToString, which returns
 * a fixed label.
 */
using System.Text;
using Realize.Net.Model;

namespace Realize.Net.Model {
	public class BaseRequest : RequestModel {
		public BaseRequest() {
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder ();
			sb.Append ("class BaseRequest {\n");
			sb.Append ("}\n");
			return sb.ToString ();
		}
	}
}
