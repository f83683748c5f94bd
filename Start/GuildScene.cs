using System.Reflection;
using Assets.Game.Common;
using Assets.Game.Guild;
using Assets.UI.Button;
using Realize.UI.MainMenu.PlayerStatus;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Start
{
    /// <summary>
    /// What the guild scene's data places: the guild's data, the camera drag, the heroes, the guild top with the member
    /// view and the top for a player without a guild, another guild's view (hidden until a search row opens it), and
    /// the prefabs these screens instantiate.
    /// </summary>
    public static class GuildScene
    {
        public static void Build()
        {
            Scenes.Root<GuildBasicData>();
            var drag = Scenes.Root<GuildCameraDrag>();
            // The scene's field of view is the code's own default.
            Set(drag, "defaultScale", Get<float>(drag, "defaultFieldOfView"));
            var icon = Prefab<PlayerIconParts>();
            var profile = Prefab<UserProfilePopup>();
            var hero = Scenes.Root<GuildHero>();
            Set(hero, "heroPrefab", icon);
            Set(hero, "userProfilePrefab", profile);

            // The guild top's and the other guild's panels nest deeper than the default placeholders reach.
            EngineHost.PlaceholderDepth = 4;
            var top = Scenes.Root<GuildTop>();
            var other = Scenes.Root<GuildOtherTop>();
            EngineHost.PlaceholderDepth = 2;
            other.gameObject.SetActive(false);
            // The member view and the other guild's member list share the row, confirm and profile prefabs.
            var row = Prefab<GuildMemberListItem>();
            var confirm = Prefab<GuildConfirmPopup>();
            foreach (var members in new[] { Get<GuildMember>(top, "guildMember"), Get<GuildMember>(other, "guildMember") })
            {
                Set(members, "guildMemberListItem", row);
                Set(members, "confirmPrefab", confirm);
                Set(members, "userProfilePrefab", profile);
            }

            var nonJoin = Get<GuildNonJoinTop>(top, "guildNonJoinTop");
            Set(nonJoin, "guildMakePopup", Prefab<GuildMakePopup>());
            var chat = Scenes.Root<GuildChatListPopup>();
            Set(chat, "wantedChatItemPrefab", Scenes.Root<WantedChatItem>());
            Set(nonJoin, "chatPrefab", chat.gameObject);
            var item = Scenes.Root<GuildRecommendItem>();
            Set(item, "userIconButtonPrefab", icon);
            var recommend = Scenes.Root<GuildRecommendPopup>();
            Set(recommend, "guildRecommendListItemPrefab", item.gameObject);
            Set(nonJoin, "recommendPrefab", recommend.gameObject);

            // A search result row is a text to tap; it opens the other guild's view.
            var search = Get<GuildSearch>(nonJoin, "guildSearch");
            var result = Scenes.Root<Text>();
            result.gameObject.AddComponent<UIButton>();
            Set(search, "resultPrefab", result);
            Set(search, "guildOtherTop", other);
        }

        /// <summary>An object with the component, as a prefab to instantiate.</summary>
        static GameObject Prefab<T>() where T : Component
        {
            return Scenes.Root<T>().gameObject;
        }

        static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }
    }
}
