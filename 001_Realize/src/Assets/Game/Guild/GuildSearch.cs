using System.Collections;
using System.Collections.Generic;
using Assets.UI.Button;
using Realize.Net.Api;
using Realize.Net.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Guild
{
    /// <summary>
    /// Guild search by name (/api/Guild/SearchGuild): one result row per guild found.
    /// </summary>
    public class GuildSearch : MonoBehaviour
    {
        [SerializeField] private InputField nameInput = null;
        [SerializeField] private UIButton searchButton = null;
        [SerializeField] private Transform resultRoot = null;
        [SerializeField] private Text resultPrefab = null;

        private readonly List<Text> results = new List<Text>();

        public void Setup()
        {
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(searchButton, () => StartCoroutine(Search(nameInput.text.Trim())));
        }

        IEnumerator Search(string name)
        {
            var api = GuildApi.GuildSearchGuild(new GuildSearchGuildRequest { Name = name });
            yield return api.WaitForDone();
            if (!GuildTop.CheckApi(api, () => StartCoroutine(Search(name)))) yield break;
            ResetResult();
            foreach (var tGuild in api.response.TGuilds ?? new List<TGuild>())
            {
                var row = Instantiate(resultPrefab, resultRoot);
                row.text = tGuild.Name + "  Lv" + tGuild.Level.GetValueOrDefault() + "  " + GuildStringConstants.GetGuildStyleText(tGuild.GuildStyleType.GetValueOrDefault());
                results.Add(row);
            }
        }

        /// <summary>Removes the result rows and the entered name.</summary>
        public void ResetResult()
        {
            foreach (var row in results) Destroy(row.gameObject);
            results.Clear();
            nameInput.text = string.Empty;
        }
    }
}
