using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Game.TreasureHunt.Common;
using Assets.Game.TreasureHunt.Common.Data;
using Assets.UI.Button;
using Realize.Net.Api;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.Game.TreasureHunt.Top.Area
{
    /// <summary>
    /// The area screen: one panel per open area and one per team. A team at home can be formed; one out
    /// hunting can come back at once (for jewels) and shows its log; one whose time is up can return.
    /// </summary>
    public class TreasureHuntArea : SingletonMonoBehaviour<TreasureHuntArea>
    {
        [SerializeField] private Transform areaRoot;
        [SerializeField] private TreasureHuntPanel areaPanelPrefab;
        [SerializeField] private Transform teamRoot;
        [SerializeField] private TreasureHuntTeamPanel teamPanelPrefab;

        /// <summary>Arg: the team's index.</summary>
        public Action<object> OnClickTeamPanelFormation;
        /// <summary>Arg of these three: the team's id.</summary>
        public Action<object> OnClickTeamPanelAchieve;
        public Action<object> OnClickTeamPanelReturn;
        public Action<object> OnClickTeamPanelLog;
        /// <summary>Arg: the area's master id.</summary>
        public Action<object> OnClickAreaPanel;

        readonly List<TreasureHuntTeamPanel> teamPanels = new List<TreasureHuntTeamPanel>();
        List<TTreasureHuntLogGroup> logGroups = new List<TTreasureHuntLogGroup>();

        public IEnumerator Setup()
        {
            teamPanelPrefab.gameObject.SetActive(false);
            TreasureHuntPanel.Clear(areaRoot);
            TreasureHuntPanel.Clear(teamRoot);
            teamPanels.Clear();
            yield return null;
        }

        /// <summary>Areas whose release quest is cleared (or that have none), with their clear counts.</summary>
        public void SetupAreaPanel(ref TreasureHuntAreaData data)
        {
            var cleared = data.clearMQuestIds;
            var states = data.tTreasureHuntClearStates;
            foreach (var area in MasterDataCache.Instance.Get<MTreasureHuntAreas>())
            {
                if (area.ReleaseMQuestId != 0 && !cleared.Contains(area.ReleaseMQuestId)) continue;
                var state = states.Find(s => s.MTreasureHuntAreaId == area.Id);
                int count = state != null ? state.ClearCount.GetValueOrDefault() : 0;
                TreasureHuntPanel.Create(areaPanelPrefab, areaRoot, area.Name + " " + count, area.Id, o => OnClickAreaPanel(o));
            }
        }

        public void SetupTeamPanel(ref List<TTreasureHuntTeam> teams, ref List<TTreasureHuntLogGroup> tTreasureHuntLogGroups)
        {
            logGroups = tTreasureHuntLogGroups;
            for (int i = 0; i < teams.Count; i++)
            {
                var team = teams[i];
                UpdatePanelMembers(i, ref team);
            }
        }

        /// <summary>Shows the team on its panel (a team beyond the panels gets a new one).</summary>
        public void UpdatePanelMembers(int index, ref TTreasureHuntTeam team)
        {
            var ctrl = SingletonMonoBehaviour<UIButtonController>.Instance;
            if (index == teamPanels.Count)
            {
                var created = Instantiate(teamPanelPrefab, teamRoot);
                created.gameObject.SetActive(true);
                ctrl.SetupButton(created.formationButton, index, o => OnClickTeamPanelFormation(o));
                teamPanels.Add(created);
            }
            var panel = teamPanels[index];
            ctrl.SetupButton(panel.achieveButton, team.Id, o => OnClickTeamPanelAchieve(o));
            ctrl.SetupButton(panel.returnButton, team.Id, o => OnClickTeamPanelReturn(o));
            ctrl.SetupButton(panel.logButton, team.Id, o => OnClickTeamPanelLog(o));

            int members = team.TTreasureHuntTeamHeros != null ? team.TTreasureHuntTeamHeros.Count : 0;
            panel.memberText.text = members.ToString();
            var hunting = TreasureHuntData.GetHunting(team);
            bool back = hunting != null && hunting.ReturnTime.GetValueOrDefault() <= ApiClient.ServerTime;
            panel.stateText.text = hunting == null ? "待機中" : back ? "帰還" : "探索中";
            panel.formationButton.gameObject.SetActive(hunting == null);
            panel.achieveButton.gameObject.SetActive(hunting != null && !back);
            panel.returnButton.gameObject.SetActive(back);
            var log = index < logGroups.Count ? logGroups[index] : null;
            panel.logButton.gameObject.SetActive(log != null && log.LogCount.GetValueOrDefault() > 0);
        }
    }
}
