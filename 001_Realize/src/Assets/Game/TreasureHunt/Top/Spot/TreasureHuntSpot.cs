/*
 * Lists one area's spots from master data and slides the spot list out of view. Each panel carries
 * a SpotPanelReturnData naming the team hunting at that spot, if any; Open puts the list back in
 * place after a slide, and the close coroutines finish only when their slide has.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Game.TreasureHunt.Common;
using Assets.Game.TreasureHunt.Common.Data;
using Assets.UI.Button;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.Game.TreasureHunt.Top.Spot
{
    /// <summary>
    /// The spot screen of one area: a panel per spot (a spot a team is searching leads to its log), and back.
    /// </summary>
    public class TreasureHuntSpot : SingletonMonoBehaviour<TreasureHuntSpot>
    {
        /// <summary>
        /// The slide's length in seconds and its distance in the content's anchored units.
        /// </summary>
        const float SlideTime = 0.2f;
        const float SlideWidth = 1000f;

        [SerializeField] private RectTransform content;
        [SerializeField] private Transform spotRoot;
        [SerializeField] private TreasureHuntPanel spotPanelPrefab;
        [SerializeField] private UIButton backButton;

        /// <summary>Arg: a SpotPanelReturnData.</summary>
        public Action<object> OnClickPanelCallback;
        public Action OnClickBackButtonCallback;

        public IEnumerator Setup()
        {
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(backButton, () => OnClickBackButtonCallback());
            yield return null;
        }

        public void UpdateSpotPanel(int mAreaId, ref List<TTreasureHuntTeam> teams)
        {
            TreasureHuntPanel.Clear(spotRoot);
            foreach (var spot in MasterDataCache.Instance.Get<MTreasureHuntAreaSpots>().FindAll(s => s.MTreasureHuntAreaId == mAreaId))
            {
                // The first team whose expedition is at this spot; GetHunting is null for a team
                // at home, which never matches.
                var team = teams.Find(t =>
                {
                    var hunting = TreasureHuntData.GetHunting(t);
                    return hunting != null && hunting.MTreasureHuntAreaSpotId == spot.Id;
                });
                var data = new SpotPanelReturnData { spotId = spot.Id, teamId = team != null ? team.Id : null, isSeach = team != null };
                TreasureHuntPanel.Create(spotPanelPrefab, spotRoot, spot.Name, data, o => OnClickPanelCallback(o));
            }
        }

        public void Open()
        {
            // Undoes an earlier slide, which leaves the content a full SlideWidth away.
            content.anchoredPosition = Vector2.zero;
        }

        /// <summary>Slides the spots out to the left (on to the party).</summary>
        public IEnumerator CloseLeft()
        {
            yield return Slide(-SlideWidth);
        }

        /// <summary>Slides the spots out to the right (back to the areas).</summary>
        public IEnumerator CloseRight()
        {
            yield return Slide(SlideWidth);
        }

        IEnumerator Slide(float x)
        {
            // Moves linearly with frame time: at t = 0.1 with x = -1000 the content is at -500,
            // halfway.
            for (float t = 0f; t < SlideTime; t += Time.deltaTime)
            {
                content.anchoredPosition = new Vector2(x * t / SlideTime, 0f);
                yield return null;
            }
            // The loop stops before t reaches SlideTime, so this last step snaps to the full
            // distance.
            content.anchoredPosition = new Vector2(x, 0f);
        }
    }
}
