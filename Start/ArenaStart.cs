using System;
using System.Collections;
using System.IO;
using System.Linq;
using Assets.API.User;
using Assets.UI.MoveScene;
using Realize.Battle.Controller;
using Realize.Net.Api;
using Realize.Net.Model;
using UnityEngine;

namespace Realize.Start
{
    /// <summary>
    /// The arena menu's part, which the first commit does not have, for one match (--arena BATTLEID): once the main menu
    /// is set up, BattleInit for the battle, ArenaBattleSetup.Setup with its answer (the own player is the member with
    /// the user's name), then the arena scene. Prints the players by team, the countdown, the end and the result scene.
    /// BattleInit names no Photon server, plugin or ticket (the arena's gate answer would): the Photon stand-in's room is
    /// in-process and needs none; the room is the own team's room number. The room's server plugin nominates the MVP
    /// (event 50) once a match ends; the stand-in's room has no plugin, so that event is raised here.
    /// </summary>
    public class ArenaStart : MonoBehaviour
    {
        public static int? battleId;

        /// <summary>The app's built-in data for a match: the battle config (Resources) and the asset bundle manifest (StreamingAssets).</summary>
        public static readonly string AppData = Path.Combine(AppContext.BaseDirectory, "ArenaData");

        public static void Begin()
        {
            if (battleId == null) return;
            foreach (var file in Directory.GetFiles(AppData, "*", SearchOption.AllDirectories))
            {
                var to = Path.Combine(EngineHost.DataPath, Path.GetRelativePath(AppData, file));
                if (File.Exists(to)) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            var go = new GameObject("ArenaStart");
            DontDestroyOnLoad(go);
            go.AddComponent<ArenaStart>();
        }

        IEnumerator Start()
        {
            var changer = ChangeNextScene.Instance;
            yield return new WaitUntil(() => MainMenu.IsSetUp);
            var api = ArenaApi.ArenaBattleInit(new ArenaBattleInitRequest { BattleId = battleId });
            yield return api.WaitForDone();
            var info = api.response;
            if (api.IsError || info == null) yield break;
            string name = ApiUser.Instance.GetName();
            int a = info.AMembers.FindIndex(m => m.Name == name), b = info.BMembers.FindIndex(m => m.Name == name);
            Console.WriteLine("arena team A: " + Names(info.AMembers, a) + "; team B: " + Names(info.BMembers, b));
            if (a < 0 && b < 0)
            {
                Console.WriteLine("arena: no member is named " + name);
                yield break;
            }
            ArenaBattleSetup.Setup(info, a >= 0 ? a + 1 : info.AMembers.Count + b + 1, null, 0,
                a >= 0 ? info.ATeamRoomNumber : info.BTeamRoomNumber, null, null, info.BattleId ?? 0, a >= 0 ? info.AMembers : info.BMembers);
            changer.ChangeNext(ArenaScene.Name);

            string countDown = "";
            yield return new WaitUntil(() =>
            {
                var message = MessageShow.ExistsInstance() ? MessageShow.Instance.messageText : null;
                if (message != null && message.gameObject.activeSelf && message.text != "" && !countDown.EndsWith(" " + message.text)) countDown += " " + message.text;
                return LocalBattle.ExistsInstance() && LocalBattle.Instance.model.IsEnd;
            });
            var battle = LocalBattle.Instance;
            Console.WriteLine("arena countdown:" + countDown);
            Console.WriteLine("arena end after " + battle.model.time.elapsed.ToString("0.0") + " s of " + battle.model.time.limit + ": " + battle.model.GetWinningTeam()
                + " wins (" + battle.winningTeamType + " for the own team " + battle.ownTeam + "); own weapon rarity " + battle.ownCharacter.currentWeaponRarity);
            PhotonNetwork.RaiseEvent(BattleConnect.MvpEventCode, null, true, new RaiseEventOptions { Receivers = ReceiverGroup.All });
            var sequencer = ArenaController.Instance.sequencer;
            yield return new WaitUntil(() => changer.IsSetupEnd && changer.CurrentSceneName != ArenaScene.Name);
            Console.WriteLine("arena sequence played last: " + sequencer.lastPlayed + "; result scene: " + changer.CurrentSceneName);
        }

        static string Names(System.Collections.Generic.List<TArenaTeamMember> members, int own)
        {
            return string.Join(", ", members.Select((m, i) => m.Name + " (hero " + m.MHeroId + (i == own ? ", own" : "") + ")"));
        }
    }
}
