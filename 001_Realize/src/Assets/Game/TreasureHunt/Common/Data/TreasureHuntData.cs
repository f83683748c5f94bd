using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.API.User;
using Realize.Net.Api;
using Realize.Net.Model;

namespace Assets.Game.TreasureHunt.Common.Data
{
    /// <summary>
    /// The treasure hunt's data: the info the top scene fetches, and what it hands on to the result and log
    /// scenes (it outlives the scene).
    /// </summary>
    public class TreasureHuntData : SingletonMonoBehaviour<TreasureHuntData>
    {
        public int? teamId;
        public int? spotId;
        public TreasureHuntExecReturnResponse responseReturn;
        public TreasureHuntExecImmediateReturnResponse responseImmediateReturn;

        TreasureHuntInfoResponse info = new TreasureHuntInfoResponse();
        List<TTreasureHuntTeam> teams = new List<TTreasureHuntTeam>();
        List<TTreasureHuntLogGroup> logGroups = new List<TTreasureHuntLogGroup>();

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        public List<TTreasureHuntTeam> GetTTreasureHuntTeams { get { return teams; } }
        public List<TTreasureHuntTeam> SetTTreasureHuntTeams { set { teams = value; } }
        /// <summary>One per team, in the teams' order.</summary>
        public List<TTreasureHuntLogGroup> GetTTreasureHuntLogGroups { get { return logGroups; } }
        public List<TTreasureHuntClearState> GetTTreasureHuntClearStates { get { return info.TTreasureHuntClearStates ?? new List<TTreasureHuntClearState>(); } }
        public List<int?> GetTClearMQuestIds { get { return info.ClearMQuestIds ?? new List<int?>(); } }
        /// <summary>The players who can join as helper.</summary>
        public List<TPublicInfo> GetTPublicInfos { get { return info.TPublicInfos ?? new List<TPublicInfo>(); } }

        /// <summary>Fetches the teams, clear states and helpers; an error shows the game error and keeps the old data.</summary>
        public IEnumerator GetApiTreasureHuntInfo()
        {
            var api = TreasureHuntApi.TreasureHuntInfo(new TreasureHuntInfoRequest());
            yield return api.WaitForDone();
            if (api.IsError)
            {
                SingletonMonoBehaviour<UIControler>.Instance.OpenGameError(api);
                yield break;
            }
            info = api.response;
            teams = info.TTreasureHuntTeams ?? new List<TTreasureHuntTeam>();
        }

        public void UpdateApiUserTTreasureHuntTeams()
        {
            ApiUser.Instance.UpdateTTreasureHuntTeams(teams);
        }

        /// <summary>Each team's log group (an empty one for a team without logs).</summary>
        public void SetupLogGroup()
        {
            var groups = info.TTreasureHuntLogGroups ?? new List<TTreasureHuntLogGroup>();
            logGroups = teams.Select(t => groups.Find(g => g.TTreasureHuntTeamId == t.Id)
                ?? new TTreasureHuntLogGroup { TTreasureHuntTeamId = t.Id, LogCount = 0 }).ToList();
        }

        /// <summary>The team number of a team id; null for an unknown team.</summary>
        public int? GetTeamNo(int? tTreasureHuntTeamId)
        {
            var team = teams.Find(t => t.Id == tTreasureHuntTeamId);
            return team != null ? team.TeamNo : null;
        }

        /// <summary>The team's expedition, or null when it is at home.</summary>
        public static TTreasureHunting GetHunting(TTreasureHuntTeam team)
        {
            return team.TTreasureHuntings == null ? null : team.TTreasureHuntings.Find(h => h.TTreasureHuntTeamId == team.Id);
        }
    }
}
