/*
 * Builds one banner per gacha group in the groups' order, so banners[i] belongs to groups[i].
 * ShowIndex then activates only the banner at nowIndex. ShowBanner jumps to a group by id, and
 * OnFlickEnd steps with wraparound before reporting the newly shown group's id.
 */
using System;
using System.Collections.Generic;
using Realize.Net.Master;
using Realize.UI.Banner;
using UnityEngine;

namespace Assets.Game.Gacha.Top {
    /// <summary>
    /// The strip of gacha group banners; a flick that ends on a banner reports that banner's group.
    /// </summary>
    public class GachaBannerMenu : MonoBehaviour {
        [SerializeField] Transform bannerRoot = null;

        public Action<int> onBannerFlickEndCallback;
        readonly List<MGachaGroups> groups = new List<MGachaGroups>();
        readonly List<BannerImage> banners = new List<BannerImage>();

        public int nowIndex { get; private set; }

        public void Init(List<MGachaGroups> gachaGroups) {
            // Old banner objects are destroyed first, so a second Init does not leave stale
            // banners beside the new ones.
            foreach (var banner in banners) Destroy(banner.gameObject);
            banners.Clear();
            groups.Clear();
            groups.AddRange(gachaGroups);
            foreach (var group in groups) {
                var banner = new GameObject("Banner" + group.Id).AddComponent<BannerImage>();
                banner.transform.SetParent(bannerRoot, false);
                banner.LoadWWWAsync(group.BannerImagePath, null);
                banners.Add(banner);
            }
            ShowIndex(0);
        }

        public void ShowBanner(int mGachaGroupId) {
            int i = groups.FindIndex(g => g.Id == mGachaGroupId);
            // An id not among the groups leaves the shown banner unchanged.
            if (i >= 0) ShowIndex(i);
        }

        /// <summary>The scroll's flick end: moves by direction (-1 or 1, wrapping) and reports the banner's group.</summary>
        public void OnFlickEnd(int direction) {
            if (groups.Count == 0) return;
            // Adding the count keeps the value non-negative before the modulo: with 3 groups at
            // index 0, direction -1 gives (0 - 1 + 3) % 3 = 2, the last banner.
            ShowIndex((nowIndex + direction + groups.Count) % groups.Count);
            if (onBannerFlickEndCallback != null) onBannerFlickEndCallback(groups[nowIndex].Id);
        }

        void ShowIndex(int index) {
            nowIndex = index;
            for (int i = 0; i < banners.Count; i++) banners[i].gameObject.SetActive(i == index);
        }
    }
}
