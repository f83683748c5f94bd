using System;
using System.Collections.Generic;
using System.Linq;
using Assets.API.User;
using Assets.Game.Common.Sort;
using Assets.UI.Button;
using Realize;
using Realize.Calculators.Results;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.Game.Common.Lists
{
    /// <summary>
    /// Base of the hero icon lists: one BaseIcon per owned hero under the content (tap: the hero's id), the
    /// selector, sort and filter, and the paging boxes the lists deal their icons into.
    /// </summary>
    public abstract class HeroListScript : MonoBehaviour
    {
        [SerializeField] protected Transform content;
        [SerializeField] protected BaseIcon iconPrefab;
        [SerializeField] protected GameObject selector;
        [SerializeField] protected Transform boxRoot;
        [SerializeField] protected ScrollSnap scrollSnap;
        [SerializeField] protected PageIndicator pager;
        [SerializeField] protected FilterPopup filter;
        [SerializeField] protected SortPopup sort;
        [SerializeField] protected UIButton nextButton;
        [SerializeField] protected UIButton prevButton;

        protected int page;
        protected GameObject boxPrefub;

        readonly List<BaseIcon> icons = new List<BaseIcon>();
        List<THero> heroes = new List<THero>();

        protected float GetBoxWidth { get { return scrollSnap.PageWidth; } }
        protected Transform GetContent { get { return content; } }

        public virtual void Setup(Action<object> callback, int focusSelector)
        {
            iconPrefab.gameObject.SetActive(false);
            icons.Clear();
            heroes = ApiUser.Instance.GetTHeros().ToList();
            for (int i = 0; i < heroes.Count; i++)
            {
                var icon = Instantiate(iconPrefab, content);
                icon.gameObject.SetActive(true);
                icon.Index = i;
                var master = Master(i);
                if (master != null) icon.UpdateIcon(master.ModelName);
                SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(icon.Button, heroes[i].Id, callback);
                icons.Add(icon);
            }
            MoveSelector(focusSelector);
        }

        MHeroes Master(int index)
        {
            return MasterDataCache.Instance.Get<MHeroes>(heroes[index].MHeroId);
        }

        protected void SetupSort()
        {
            sort.Setup();
        }

        protected void SetupFilter()
        {
            filter.Setup();
        }

        /// <summary>A copy of the box template under boxRoot, width wide; returns its slot for icons.</summary>
        protected Transform CreateBox(ref GameObject prefab, float width)
        {
            var box = Instantiate(prefab, boxRoot);
            box.SetActive(true);
            var rect = box.GetComponent<RectTransform>();
            if (rect != null) rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
            return box.transform.GetChild(0);
        }

        /// <summary>
        /// Orders the icons in the content by the key (obj: a SortHeroType): ids (THeroId, Number) lowest first,
        /// favourites first, the rest highest first: rarity and role from the master, level, fame (Frame) and limit breaks
        /// from the hero, the stats from its calculated battle parameters; equal keys by hero id. toTop scrolls back to
        /// the first page.
        /// </summary>
        protected void OnClickSortCallback(object obj, bool toTop)
        {
            var key = (SortHeroType)obj;
            Func<BaseIcon, double> by;
            switch (key)
            {
                case SortHeroType.THeroId: case SortHeroType.Number: by = i => 0; break;
                case SortHeroType.Rarity: by = i => -Master(i.Index).MRareId; break;
                case SortHeroType.Role: by = i => -Master(i.Index).MRoleId; break;
                case SortHeroType.MHeroId: by = i => heroes[i.Index].MHeroId.GetValueOrDefault(); break;
                case SortHeroType.Level: by = i => -heroes[i.Index].Level.GetValueOrDefault(); break;
                case SortHeroType.Frame: by = i => -heroes[i.Index].Fame.GetValueOrDefault(); break;
                case SortHeroType.LimitBreak: by = i => -heroes[i.Index].LimitBreakCount.GetValueOrDefault(); break;
                case SortHeroType.Favorite: by = i => heroes[i.Index].IsFavorite == true ? 0 : 1; break;
                default:
                    var stats = heroes.Select(RealizeCalculatorClient.Hero.GetBattleParameters).ToList();
                    by = i => -Stat(key, stats[i.Index]);
                    break;
            }
            var sorted = content.Cast<Transform>().Select(t => t.GetComponent<BaseIcon>())
                .OrderBy(by).ThenBy(i => heroes[i.Index].Id).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                sorted[i].transform.SetSiblingIndex(i);
            }
            if (toTop) scrollSnap.SetHorizontalIndex = 0;
        }

        static double Stat(SortHeroType key, HeroBattleParameterResult r)
        {
            switch (key)
            {
                case SortHeroType.Vitality: return r.BaseVitality;
                case SortHeroType.BaseAtk: return r.BaseAttack;
                case SortHeroType.MAtk: return r.MAtk;
                case SortHeroType.Intelligence: return r.BaseIntelligence;
                case SortHeroType.BaseDef: return r.BaseDefense;
                case SortHeroType.MDef: return r.MDef;
                case SortHeroType.Hp: return r.Hp;
                case SortHeroType.Mp: return r.Mp;
                case SortHeroType.Atk: return r.Atk;
                default: return r.Def;
            }
        }

        /// <summary>Shows only the icons whose hero's role the filter lets pass.</summary>
        protected void OnClickFilterCallback(bool toTop)
        {
            foreach (var icon in icons)
            {
                icon.gameObject.SetActive(filter.Accepts(Master(icon.Index).MRoleId));
            }
            if (toTop) scrollSnap.SetHorizontalIndex = 0;
        }

        protected virtual void MoveSelector(int idx)
        {
            if (idx < 0 || idx >= icons.Count)
            {
                DeleteSelector();
                return;
            }
            selector.transform.SetParent(icons[idx].SelectRoot, false);
            selector.SetActive(true);
        }

        protected void DeleteSelector()
        {
            selector.SetActive(false);
        }
    }
}
