/*
 * Lays out the hero list in pages of 15 items. Setup clears earlier boxes and lets
 * HeroListScript.Setup fill the content. It then moves the items into boxes made by CreateBox from
 * a hidden template, counting one page per box and passing that count to the scroll snap and the
 * pager. Sorting moves every item back into the content, runs the base sort, and deals the items
 * into the existing boxes again, counting only active ones. The next and previous buttons step the
 * scroll snap index and refresh the pager.
 */
using Realize.Sound;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.UI.Button;
using UnityEngine.UI;
using UnityEngine;

namespace Assets.Game.Common.Lists
{
    public class HeroBaseSelectList : HeroListScript
    {
        [SerializeField] GameObject boxObject;
        [SerializeField] RectTransform windowRect;

        public override void Setup(Action<object> callback, int focusSelector)
        {
            if (this.nextButton != null)
            {
                SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(this.nextButton, OnClickNext, eButtonType.Init);
            }

            if (this.prevButton != null)
            {
                SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(this.prevButton, OnClickPrev, eButtonType.Init);
            }

            // page counts the boxes made in this call, so it restarts at zero.
            page = 0;
            var boxWidth = this.GetBoxWidth;
            // The template is built once and reused by later Setup calls; it is hidden at the end.
            if( boxPrefub == null )
            {
                var obj = Instantiate(this.boxObject);
                obj.transform.SetParent(this.transform, false);
                this.boxPrefub = obj;
            }

            // Drops boxes from an earlier Setup before new ones are made.
            foreach (Transform t in this.boxRoot)
            {
                Destroy(t.gameObject);
            }

            var root = this.boxPrefub.transform.GetChild(0).transform;
            foreach (Transform transform in root) 
            {
                Destroy(transform.gameObject);
            }

            base.Setup(callback, focusSelector);
            var content = this.GetContent;
            // Copied to a list first, since reparenting children while walking the Transform would
            // change what the walk visits.
            var childs = content.Cast<Transform>().ToList();

            var cnt = 0;
            // The first box counts as page 1 before the loop, so an empty list still has one page.
            page += 1;

            root = this.CreateBox(ref this.boxPrefub, boxWidth);
            foreach (var child in childs)
            {
                // Example: 32 items give boxes of 15, 15 and 2, leaving page at 3.
                if (cnt >= 15)
                {
                    root = this.CreateBox(ref this.boxPrefub, boxWidth);
                    page += 1;
                    cnt = 0;
                }

                child.SetParent(root, false);
                cnt++;
            }

            scrollSnap.SetHorizontalPage = page;

            var idx = 0;
            // Only a horizontal snap keeps its current index; otherwise the pager starts at index
            // 0.
            if( this.scrollSnap.horizontal )
            {
                idx = scrollSnap.hIndex;
                scrollSnap.SetHorizontalIndex = idx;
            }

            if (this.pager != null)
            {
                this.pager.Initialize(page, idx);
            }

            if (boxPrefub.activeSelf)
            {
                boxPrefub.SetActive(false);
            }
        }

        public void SetupSort()
        {
            base.SetupSort();

            this.sort.OnClickCallback = OnClickSortCallback;
        }

        public void SetupFilter()
        {
            base.SetupFilter();

            this.filter.OnClickDesideCallback = OnClickFilterCallback;
        }

        void OnClickSortCallback(object obj)
        {
            var content = this.GetContent;
            List<Transform> children = null;
            foreach (Transform t in this.boxRoot)
            {
                // Each box's first child holds its items; all of them go back to the content so
                // the base sort sees the whole list.
                children = t.GetChild(0).Cast<Transform>().ToList();
                foreach (var c in children)
                {
                    c.SetParent(content, false);
                }
            }

            this.OnClickSortCallback(obj, false);

            var cnt = 0;
            var idx = 0;
            // No boxes are made here, so the items are dealt into those left by Setup, starting
            // with the first.
            var parnet = this.boxRoot.GetChild(idx).GetChild(0);

            children = content.Cast<Transform>().ToList();
            foreach (var child in children)
            {
                if (cnt >= 15)
                {
                    cnt = 0;
                    idx += 1;
                    parnet = this.boxRoot.GetChild(idx).GetChild(0);
                }

                child.SetParent(parnet, false);
                // Inactive items still go into the current box but do not count toward 15, so a
                // box holds 15 active items plus any inactive ones among them.
                if (!child.gameObject.activeSelf)
                {
                    continue;
                }

                cnt++;
            }
        }

        void OnClickFilterCallback()
        {
            this.OnClickFilterCallback(false);
        }

        protected override void MoveSelector(int idx)
        {
            base.MoveSelector(idx);
        }

        /// <summary>
        /// No sound plays when there is no scroll snap. The index is not clamped here: the scroll snap and the pager
        /// keep it within the pages.
        /// </summary>
        void OnClickNext()
        {
            if (this.scrollSnap == null)
            {
                return;
            }

            SoundAssetManager.Play("se_system_generic07", true);

            var idx = 0;
            if( this.scrollSnap.horizontal )
            {
                idx = this.scrollSnap.hIndex + 1;
                this.scrollSnap.SetHorizontalIndex = idx;
            }

            if( this.scrollSnap.vertical )
            {
                idx = this.scrollSnap.vIndex + 1;
                this.scrollSnap.SetHorizontalIndex = idx;
            }

            if (this.pager != null)
            {
                // The pager gets the page count from Setup and the index just set.
                this.pager.Initialize(page, idx);
            }
        }

        void OnClickPrev()
        {
            if (this.scrollSnap == null)
            {
                return;
            }

            SoundAssetManager.Play("se_system_generic07", true);

            var idx = 0;
            if( this.scrollSnap.horizontal )
            {
                idx = this.scrollSnap.hIndex - 1;
                this.scrollSnap.SetHorizontalIndex = idx;
            }

            if( this.scrollSnap.vertical )
            {
                idx = this.scrollSnap.vIndex - 1;
                this.scrollSnap.SetHorizontalIndex = idx;
            }

            if (this.pager != null)
            {
                this.pager.Initialize(page, idx);
            }
        }
    }
}
