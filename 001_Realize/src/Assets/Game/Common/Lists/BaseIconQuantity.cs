/*
 * Writes an icon's quantity into its text, showing 0 instead of a blank when the quantity is null.
 */
using Assets.UI.Icon;
using UnityEngine.UI;
using UnityEngine;

namespace Assets.Game.Common.Lists
{
    public class BaseIconQuantity : MonoBehaviour
    {
        [SerializeField]
        Text quantityText;

        public void UpdateQuantity(int? quantity)
        {
            quantity = (quantity.HasValue) ? quantity.Value : 0;
            this.quantityText.text = quantity.ToString();
        }
    }
}
