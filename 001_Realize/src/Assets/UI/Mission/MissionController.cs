using System.Collections;
using System.Collections.Generic;
using Realize.Net.Api;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.UI.Mission
{
    /// <summary>
    /// The user's active missions, fetched after login.
    /// </summary>
    public class MissionController : SingletonMonoBehaviour<MissionController>
    {
        public List<TMission> TMissions { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        public void Setup()
        {
            StartCoroutine(LoadMissions());
        }

        IEnumerator LoadMissions()
        {
            var api = MissionApi.MissionActives(new MissionActivesRequest());
            yield return api.WaitForDone();
            // A failure keeps the list of before; the mission screen fetches again when opened.
            if (api.IsError)
            {
                Debug.LogWarning("MissionController: missions not loaded (" + (api.error != null ? api.error.ErrorCode : null) + ")");
                yield break;
            }
            TMissions = api.response.TMissions;
        }
    }
}
