using UnityEngine;

namespace Realize.Net.Api
{
	/// <summary>
	/// Server is 0, so a Connection left at its default connects to the server.
	/// </summary>
	public enum Connection
	{
		/// <summary>
		/// サーバーに繋げる
		/// </summary>
		Server,
		/// <summary>
		/// LocalのJSONを返す
		/// </summary>
		FakeResponse,
	}
}
