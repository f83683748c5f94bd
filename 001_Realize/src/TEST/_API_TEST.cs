/*
 * Subscribes to the shared ApiClient's connection and server error events. Connection failures
 * resubmit the failed request one frame later through its own Retry coroutine; server errors only
 * log the request path.
 */
using UnityEngine;
using System.Collections;
using Realize.Net.Api;

namespace TEST
{
    public class _API_TEST : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {
            SingletonMonoBehaviour<ApiClient>.Instance.connectionError.AddListener(ConnectionError);
            SingletonMonoBehaviour<ApiClient>.Instance.serverError.AddListener(ServerError);

        }

        private void ConnectionError(ApiRequest request)
        {
            StartCoroutine(Retry(request));
        }

        private void ServerError(ApiRequest request)
        {
            Debug.Log(request.path);
        }

        private IEnumerator Retry(ApiRequest request)
        {
            // Yielding null delays the resubmission by one frame.
            yield return null;
            StartCoroutine(request.Retry());
        }
    }
}
