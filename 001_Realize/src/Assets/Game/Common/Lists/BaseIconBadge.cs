/*
 * Numbers badges by their position in a shared Controller list that holds at most Limit entries,
 * eight unless changed. Setup records an id and registers the badge. The shown number is the
 * badge's 1-based list position, so removing a badge renumbers all that follow. Controller.Remove
 * destroys the badge, and the OnDestroy that follows calls Remove again, which then finds nothing
 * and returns.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;

namespace Assets.Game.Common.Lists
{
    public class BaseIconBadge : MonoBehaviour
    {
        public class Controller
        {
            public int Limit = 8;
            List<BaseIconBadge> composite = new List<BaseIconBadge>();

            public int SetLimit { set { this.Limit = value; } }
            /// <summary>
            /// Full once the count reaches Limit: with Limit 8 and eight badges, a ninth Add is
            /// ignored.
            /// </summary>
            public bool IsLimit { get { return this.Limit <= this.composite.Count; } }

            public List<BaseIconBadge> List { get { return this.composite; } }

            /// <summary> 番号リストを取得.</summary>
            public int[] GetIndexs()
            {
                return this.composite.Select(b => b.Index).ToArray();
            }

            /// <summary>  存在チェック</summary>
            public bool Exists(int idx)
            {
                if (this.composite == null)
                {
                    return false;
                }

                // Matches the id given to Setup, not the list position shown as No.
                return this.composite.Exists(b => b.index == idx);
            }

            /// <summary> 見つける.</summary>
            public BaseIconBadge Find(int idx)
            {
                return this.composite.Find(b => b.index == idx);
            }

            public void Add(BaseIconBadge badge)
            {
                if (this.IsLimit)
                {
                    return;
                }

                composite.Add(badge);
                badge.UpdateNo();
            }

            public void Remove(BaseIconBadge badge)
            {
                if (this.composite.Contains(badge))
                {
                    composite.Remove(badge);

                    // Renumbers the rest: with badges numbered 1, 2 and 3, removing the second
                    // turns the third into 2.
                    foreach (var b in composite)
                    {
                        b.UpdateNo();
                    }

                    UnityEngine.Object.Destroy(badge.gameObject);
                }
            }

            public void Remove(int idx)
            {
                // When no badge has the id, Find returns null and Remove finds nothing to remove.
                Remove(Find(idx));
            }

            public void Clear()
            {
                foreach (var b in composite)
                {
                    Destroy(b.gameObject);
                }

                composite.Clear();
            }
        }

        Controller control;
        int index;
        public Text text;
        public int Index { get { return this.index; } }

        public void Setup(Controller ctrl, int idx)
        {
            this.index = idx;
            this.control = ctrl;
            this.control.Add(this);
        }

        void OnDestroy()
        {
            this.control.Remove(this);
        }

        public void UpdateNo()
        {
            if (this.text != null)
            {
                this.text.text = this.No.ToString();
            }
        }

        public int No
        {
            get
            {
                // IndexOf gives -1 for a badge outside the list, such as one refused when full, so
                // that badge shows 0.
                return this.control.List.IndexOf(this) + 1;
            }
        }
    }
}
