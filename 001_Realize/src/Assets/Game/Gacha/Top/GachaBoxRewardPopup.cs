/*
 * Lists a box gacha's rewards as text rows under listRoot and marks each reward that the user's
 * box states record as already drawn for this gacha; the close button destroys the popup.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.UI.Button;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Gacha.Top {
    /// <summary>
    /// The contents of a box gacha: one row per reward, "title ×quantity", marked once drawn from the box.
    /// </summary>
    public class GachaBoxRewardPopup : MonoBehaviour {
        [SerializeField] Transform listRoot = null;
        [SerializeField] UIButton closeButton = null;

        public List<Text> rows { get; private set; }

        public void Init(MGachas mGacha, List<MGachaBoxRewards> rewards) {
            // Reward ids already taken from this gacha's box, gathered from the user's states
            // before the rows are built.
            var drawn = GachaDatas.Instance.tUserGachaBoxStates
                .Where(s => s.MGachaId == mGacha.Id).Select(s => s.MGachaBoxRewardId).ToList();
            rows = new List<Text>();
            foreach (var reward in rewards) {
                var row = new GameObject("Reward" + reward.Id).AddComponent<Text>();
                row.transform.SetParent(listRoot, false);
                // Example: a drawn reward titled Potion with quantity 3 reads "Potion ×3 (獲得済み)".
                row.text = reward.Title + " ×" + reward.Quantity + (drawn.Contains(reward.Id) ? " (獲得済み)" : string.Empty);
                rows.Add(row);
            }
            UIButtonController.Instance.SetupButton(closeButton, () => Destroy(gameObject), eButtonType.Init);
        }
    }
}
