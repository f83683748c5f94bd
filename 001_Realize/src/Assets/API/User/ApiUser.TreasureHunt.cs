/*
 * Merges treasure-hunt teams into the user's copy by id: same id replaces, new ids append.
 */
using System.Collections.Generic;
using Realize.Net.Model;

namespace Assets.API.User
{
    public partial class ApiUser
    {
        public void UpdateTTreasureHuntTeams(List<TTreasureHuntTeam> teams) { Merge(tTreasureHuntTeams, teams, (a, b) => a.Id == b.Id); }
    }
}
