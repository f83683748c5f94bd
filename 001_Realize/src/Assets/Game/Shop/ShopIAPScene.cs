using System;
using Assets.UI.Dialog;
using Store;
using UnityEngine;

namespace Assets.Game.Shop
{
    /// <summary>
    /// The jewel shop: buys a product through the app store; an unpaid answer grants nothing and says so.
    /// </summary>
    public class ShopIAPScene : MonoBehaviour
    {
        Action onClose;

        /// <summary>The last purchase's answer (null before any).</summary>
        public bool? lastPaid { get; private set; }

        public static ShopIAPScene OpenShop(Action onClose)
        {
            var shop = new GameObject("ShopIAPScene").AddComponent<ShopIAPScene>();
            shop.onClose = onClose;
            return shop;
        }

        public void Purchase(string productId)
        {
            AppStore.Purchase(productId, paid =>
            {
                lastPaid = paid;
                if (!paid) SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog("購入", "購入が完了しませんでした");
            });
        }

        public void Close()
        {
            if (onClose != null) onClose();
            Destroy(gameObject);
        }
    }
}
