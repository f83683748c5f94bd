/*
 * Shows a parameter value with its label, blanking both texts when the value is null so a label
 * never appears without a number.
 */
using Assets.UI.Icon;
using UnityEngine.UI;
using UnityEngine;

namespace Assets.Game.Common.Lists
{
    public class BaseIconParameter : MonoBehaviour
    {
        [SerializeField]
        Text paramText;

        [SerializeField]
        Text paramNameText;

        public void UpdateParam(int? param, string name)
        {
            this.paramText.text = !param.HasValue ? string.Empty : param.ToString();
            this.paramNameText.text = !param.HasValue ? string.Empty : name;
        }
    }
}
