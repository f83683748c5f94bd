/*
 * Drives the party screen: SetupTreasureHuntPartyData takes the team list and picks the first team
 * at home, the next button cycles to the next team at home, and start sends the chosen team's id
 * with the helper's public id. The caller's list object is kept, so UpdateMemberData writes into
 * it, and UpdateInfo redraws a team only while it is the chosen one. The button closures read
 * teamIndex and helper at tap time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Game.TreasureHunt.Common.Data;
using Assets.UI.Button;
using Assets.UI.Icon;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.TreasureHunt.Top.Party
{
    /// <summary>
    /// The party screen: the team to send (the next button steps through the teams at home), its members,
    /// the helper, and start.
    /// </summary>
    public class TreasureHuntParty : SingletonMonoBehaviour<TreasureHuntParty>
    {
        [SerializeField] private WindowController windowCtrl;
        [SerializeField] private Text teamText;
        [SerializeField] private Text memberText;
        [SerializeField] private Text helperText;
        [SerializeField] private Image helperIcon;
        [SerializeField] private UIButton nextTeamButton;
        [SerializeField] private UIButton formationButton;
        [SerializeField] private UIButton helperButton;
        [SerializeField] private UIButton startButton;
        [SerializeField] private UIButton backButton;

        /// <summary>Arg: the team's index.</summary>
        public Action<object> OnClickFormation;
        public Action<object> OnClickHelper;
        /// <summary>Arg: a TreasureHuntPartyStartData.</summary>
        public Action<object> OnClickStart;
        public Action OnClickBack;

        List<TTreasureHuntTeam> teams = new List<TTreasureHuntTeam>();
        TPublicInfo helper;
        int teamIndex;

        public int GetTeamIndex { get { return teamIndex; } }
        /// <summary>True while the screen is closing.</summary>
        public bool IsClose { get; private set; }

        public IEnumerator Setup()
        {
            var ctrl = SingletonMonoBehaviour<UIButtonController>.Instance;
            ctrl.SetupButton(nextTeamButton, NextTeam);
            ctrl.SetupButton(formationButton, () => OnClickFormation(teamIndex));
            ctrl.SetupButton(helperButton, () => OnClickHelper(teamIndex));
            // With no teams, index 0 is out of range and teamId goes out null; with no helper
            // chosen, publicId is null.
            ctrl.SetupButton(startButton, () => OnClickStart(new TreasureHuntPartyStartData
            {
                publicId = helper != null ? helper.PublicId : null,
                teamId = teamIndex < teams.Count ? teams[teamIndex].Id : null
            }));
            ctrl.SetupButton(backButton, () => OnClickBack());
            yield return null;
        }

        /// <summary>Starts on the first team at home.</summary>
        public void SetupTreasureHuntPartyData(ref List<TTreasureHuntTeam> tTreasureHuntTeams, ref List<TTreasureHuntLogGroup> tTreasureHuntLogGroups)
        {
            teams = tTreasureHuntTeams;
            // FindIndex gives -1 when every team is out hunting, so the screen falls back to the
            // first team.
            teamIndex = Math.Max(0, teams.FindIndex(t => TreasureHuntData.GetHunting(t) == null));
            UpdateInfo(teamIndex);
        }

        void NextTeam()
        {
            // Tries each other team once in order, wrapping round and ending on the current one:
            // with three teams, teamIndex 1 and team 2 out hunting, it checks 2 then 0 and picks
            // 0. If no team is at home teamIndex stays; with no teams the loop never runs.
            for (int i = 1; i <= teams.Count; i++)
            {
                int next = (teamIndex + i) % teams.Count;
                if (TreasureHuntData.GetHunting(teams[next]) == null)
                {
                    teamIndex = next;
                    break;
                }
            }
            UpdateInfo(teamIndex);
        }

        public void UpdateMemberData(int index, ref TTreasureHuntTeam team)
        {
            // This also changes the caller's list, since teams is that list object; call
            // UpdateInfo(index) afterwards to refresh the texts.
            teams[index] = team;
        }

        /// <summary>Shows the team at index when it is the one chosen.</summary>
        public void UpdateInfo(int index)
        {
            // Other teams and out-of-range indices are ignored, so callers can refresh any team
            // after a change.
            if (index != teamIndex || index >= teams.Count) return;
            var team = teams[index];
            teamText.text = team.TeamNo.ToString();
            memberText.text = (team.TTreasureHuntTeamHeros != null ? team.TTreasureHuntTeamHeros.Count : 0).ToString();
        }

        public void UpdateHelper(TPublicInfo tPublicInfo)
        {
            helper = tPublicInfo;
            // Stored for the start button and UpdateHelperIcon to read later.
            helperText.text = helper.Name;
        }

        /// <summary>The helper's leader hero as icon (named as its model).</summary>
        public IEnumerator UpdateHelperIcon(int index)
        {
            // The icon comes from the helper's arena team member's hero; without one, or with an
            // unknown master id, the icon is left as it was.
            var id = helper != null && helper.TArenaTeamMember != null ? helper.TArenaTeamMember.MHeroId : null;
            var hero = MasterDataCache.Instance.Get<MHeroes>(id);
            if (hero != null)
            {
                SingletonMonoBehaviour<UIIconController>.Instance.UpdateIcon(helperIcon, hero.ModelName);
            }
            yield return null;
        }

        public void Open()
        {
            UpdateInfo(teamIndex);
            windowCtrl.StartOpenWindow();
        }

        public void Close()
        {
            // IsClose stays true until the window controller runs the close callback.
            IsClose = true;
            windowCtrl.SetCloseWindowCallBack(() => IsClose = false, true);
            windowCtrl.StartCloseWindow();
        }
    }
}
