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
    /// Guild search by name (/api/Guild/SearchGuild): one result row per guild found; a tapped row opens that
    /// guild's view, whose back button closes it.
    /// </summary>
    public class GuildSearch : MonoBehaviour
    {
        [SerializeField] private InputField nameInput = null;
        [SerializeField] private UIButton searchButton = null;
        [SerializeField] private Transform resultRoot = null;
        [SerializeField] private Text resultPrefab = null;
        [SerializeField] private GuildOtherTop guildOtherTop = null;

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
                var guild = tGuild;
                SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(row.GetComponent<UIButton>(), () => OpenGuild(guild));
                results.Add(row);
            }
        }

        /// <summary>The search answer carries no investment info, so the view shows no coins.</summary>
        void OpenGuild(TGuild tGuild)
        {
            guildOtherTop.gameObject.SetActive(true);
            guildOtherTop.onTapBackButton = () => guildOtherTop.gameObject.SetActive(false);
            guildOtherTop.Init(tGuild, null);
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
