/*
 * Shows the current box gacha: a remaining/total counter, hint text, a draw button and a banner.
 * Once the banner loads, it opens a reward list popup. SetGachaGroup reads the current box gacha
 * from GachaDatas rather than from its argument. It also caches the reward rows, so the detail
 * button's popup later receives the same gacha and rewards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Realize.Net.Master;
using Assets.UI.Button;
using Assets.UI.Icon;
using Realize.UI.Banner;

namespace Assets.Game.Gacha.Top {
    public class GachaInfoBox : MonoBehaviour {
        [SerializeField] GachaButton gachaBtn;
        [SerializeField] UIButton detailBtn;
        [SerializeField] GameObject progressObj;
        [SerializeField] GameObject gachaBoxRewardListPopupPrefab;
        [SerializeField] Text stepNumText;
        [SerializeField] Text hintText;
        [SerializeField] BannerImage infoBanner;


        List<MGachaBoxRewards> mGachaBoxRewards = new List<MGachaBoxRewards>();

        MGachas mGacha;

        /// <summary>
        /// Setter-only: assigning a callback wires it to the draw button's UIButton; no getter
        /// exists.
        /// </summary>
        public Action onClickCallback { set { UIButtonController.Instance.SetupButton(gachaBtn.GetComponent<UIButton>(), value, eButtonType.Init); } }

        public void SetGachaGroup(MGachaGroups mGachaGroup) {
            var gachaData = GachaDatas.Instance;
            // Progress and detail stay hidden unless the banner load succeeds, as the callback
            // below decides.
            progressObj.SetActive(false);
            detailBtn.gameObject.SetActive(false);

            mGacha = gachaData.NowBoxGacha();
            // Keeps only reward rows whose group id matches the current box gacha's reward group.
            mGachaBoxRewards = Realize.Net.Master.MasterDataCache.Instance.Get<MGachaBoxRewards>().FindAll(m => { return m.MGachaBoxRewardGroupId == mGacha.MGachaBoxRewardGroupId; });


            int totalNum = gachaData.GetBoxGachaTotalNum();
            int getNum = gachaData.GetBoxGachaGetNum();
            // Shows rewards remaining over total, for example total 100 with 30 taken gives
            // "70/100".
            stepNumText.text = (totalNum - getNum) + "/" + totalNum;
            hintText.text = mGacha.HintText;
            gachaBtn.SetGachaData(mGacha);
            SetActive(true);

            infoBanner.LoadWWWAsync(mGacha.StepUpBannerImagePath, delegate(bool success)
            {
                progressObj.SetActive(success);
                detailBtn.gameObject.SetActive(success);
            });
            UIButtonController.Instance.SetupButton(detailBtn, ShowBoxRewardListPopup, eButtonType.Init);
        }

        void ShowBoxRewardListPopup() {
            GameObject popup = Instantiate(gachaBoxRewardListPopupPrefab);
            // The popup is parented to the hierarchy root rather than this box, so it is not tied
            // to the box's own transform.
            popup.transform.SetParent(transform.root);

            popup.GetComponent<GachaBoxRewardPopup>().Init(mGacha, mGachaBoxRewards);
        }

        public void SetActive(bool active) {
            gameObject.SetActive(active);
        }

        /// <summary>
        /// Unity calls Reset in the editor when the component is added or reset; it puts
        /// placeholder text in the counter and hides the button.
        /// </summary>
        void Reset() {
            stepNumText.text = "0/0";
            gachaBtn.SetActive(false);
        }
    }
}
