using System.Collections.Generic;
using Realize.Net.Model;
using Realize.UI.MainMenu.PlayerStatus;
using UnityEngine;

namespace Assets.Game.Guild
{
    /// <summary>
    /// The guild members' heroes standing in the guild scene; a tapped hero opens its player's profile while
    /// taps are accepted.
    /// </summary>
    public class GuildHero : SingletonMonoBehaviour<GuildHero>
    {
        [SerializeField] private GameObject heroPrefab = null;
        [SerializeField] private GameObject userProfilePrefab = null;

        private readonly List<GameObject> heroes = new List<GameObject>();
        private bool isHeroTapAccept = true;

        /// <summary>One hero per member (named by its public id, showing the member's arena hero), replacing the old ones.</summary>
        public void LoadMyGuildData(TGuild tGuild)
        {
            foreach (var hero in heroes) Destroy(hero);
            heroes.Clear();
            foreach (var member in tGuild.TGuildMembers)
            {
                var obj = Instantiate(heroPrefab, transform);
                obj.name = member.TPublicInfo.PublicId;
                obj.SetActive(true);
                var arena = member.TPublicInfo.TPublicArenaInfo;
                var icon = obj.GetComponent<Assets.Game.Common.PlayerIconParts>();
                if (icon != null && arena != null) icon.Init(arena.MHeroId.GetValueOrDefault());
                heroes.Add(obj);
            }
        }

        public void SetHeroTapAccept(bool accept)
        {
            isHeroTapAccept = accept;
        }

        public void TapHero(string publicId)
        {
            if (!isHeroTapAccept) return;
            Instantiate(userProfilePrefab).GetComponent<UserProfilePopup>().Setup(publicId);
        }
    }
}
