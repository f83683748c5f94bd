using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.API.User;
using Assets.Game.Common;
using Assets.Game.TreasureHunt.Common.Data;
using Assets.UI.Button;
using Realize.Api.Models.Enums;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.Game.TreasureHunt.Common.Formation
{
    /// <summary>
    /// The team formation window: one panel per owned hero not out hunting with another team; a tap adds the hero to the team (up to the team
    /// size) or takes it out, and shows its model. Decide passes the team number.
    /// </summary>
    public class TreasureHuntFormation : SingletonMonoBehaviour<TreasureHuntFormation>
    {
        [SerializeField] private WindowController windowCtrl;
        [SerializeField] private Transform heroRoot;
        [SerializeField] private TreasureHuntPanel heroPanelPrefab;
        [SerializeField] private UIButton decideButton;
        [SerializeField] private CanvasModelLoad modelLoad;

        /// <summary>Arg: the team number.</summary>
        public Action<object> OnClickDisideCallback;

        readonly List<int?> heroIds = new List<int?>();
        int teamNo;

        public int SetTeamNo { set { teamNo = value; } }
        /// <summary>The heroes chosen, in the order chosen.</summary>
        public List<int?> GetHeroIds { get { return heroIds.ToList(); } }
        /// <summary>True while the window is closing.</summary>
        public bool IsCloseWindow { get; private set; }

        public IEnumerator Setup()
        {
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(decideButton, () => OnClickDisideCallback(teamNo));
            yield return null;
        }

        /// <summary>Starts from the team's members and lists the owned heroes.</summary>
        public IEnumerator SetupIcon(List<TTreasureHuntTeam> teams)
        {
            heroIds.Clear();
            var team = teams.Find(t => t.TeamNo == teamNo);
            if (team != null && team.TTreasureHuntTeamHeros != null)
            {
                heroIds.AddRange(team.TTreasureHuntTeamHeros.Select(h => h.THeroId));
            }
            TreasureHuntPanel.Clear(heroRoot);
            // Heroes out on a hunt stay with their team.
            var away = teams.Where(t => t.TeamNo != teamNo && TreasureHuntData.GetHunting(t) != null && t.TTreasureHuntTeamHeros != null)
                .SelectMany(t => t.TTreasureHuntTeamHeros).Select(h => h.THeroId).ToList();
            foreach (var hero in ApiUser.Instance.GetTHeros().Where(h => !away.Contains(h.Id)))
            {
                var master = MasterDataCache.Instance.Get<MHeroes>(hero.MHeroId);
                TreasureHuntPanel.Create(heroPanelPrefab, heroRoot, master != null ? master.Name : string.Empty, hero.Id, OnClickHero);
            }
            yield return null;
        }

        void OnClickHero(object obj)
        {
            var id = (int?)obj;
            if (heroIds.Remove(id)) return;
            if (heroIds.Count >= (int)MasterDataCache.Instance.GetMGameParameterValue(GameParameterType.TreasureHuntTeamHeroNumber)) return;
            heroIds.Add(id);
            var hero = ApiUser.Instance.GetTHeros().Find(h => h.Id == id);
            modelLoad.SetModelVisible(true);
            modelLoad.LoadHeroModel(hero, Vector3.zero, Vector3.zero, Vector3.one, 0, 0);
        }

        public void ClearFormationModel()
        {
            modelLoad.LoadHeroModel(null, Vector3.zero, Vector3.zero, Vector3.one, 0, 0);
            modelLoad.SetModelVisible(false);
        }

        public void OpenWiondow()
        {
            windowCtrl.StartOpenWindow();
        }

        public void CloseWiondow()
        {
            IsCloseWindow = true;
            windowCtrl.SetCloseWindowCallBack(() => IsCloseWindow = false, true);
            windowCtrl.StartCloseWindow();
        }
    }
}
