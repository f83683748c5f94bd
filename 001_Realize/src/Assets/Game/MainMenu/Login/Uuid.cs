/*
 * Keeps the player's UUID in PlayerPrefs under a lazily set key and copies it into ApiClient on
 * every read and write. Reading through hasUuid or GetSavedUuid therefore also updates ApiClient,
 * with an empty string when nothing is saved.
 */
using Realize.Net.Api;
using UnityEngine;

namespace Assets.Game.MainMenu.Login
{
    /// <summary>
    /// スクリプト上ではUUIDどこから取得設定にすればいいか隠すためにこちらの関数を使う
    /// </summary>
    public static class Uuid
    {

        private static string prefKey;

        /// <summary>
        /// セーブデータからUUIDを取得して持っているかどうか
        /// </summary>
        public static bool hasUuid
        {
            get
            {
                // A missing entry reads as empty, so this is false; the read also sets ApiClient's
                // UUID.
                return !string.IsNullOrEmpty(Uuid.GetSavedUuid());
            }
        }


        public static void ResetPrefKey()
        {
            // Only clears the cache; the next GetPrefKey call sets the same key again.
            prefKey = null;
        }


        /// <summary>
        /// プリファレンスからUUIDを取得します
        /// </summary>
        /// <returns></returns>
        public static string GetSavedUuid()
        {
            // PlayerPrefs.GetString returns an empty string for a missing key, and that empty
            // value is still passed to ApiClient.
            string uuid = PlayerPrefs.GetString(GetPrefKey());
            ApiClient.Instance.SetUuid(uuid);

            return uuid;
        }

        /// <summary>
        /// プリファレンスに保存する
        /// </summary>
        /// <param name="uuid"></param>
        public static void SetSavedUuid(string uuid)
        {
            // Writing to disk is left to Unity's automatic save or to a later PlayerPrefs.Save
            // call.
            PlayerPrefs.SetString(GetPrefKey(), uuid);
            ApiClient.Instance.SetUuid(uuid);
        }

        /// <summary>
        /// プリファレンスのキーを取得する
        /// </summary>
        /// <returns></returns>
        private static string GetPrefKey()
        {
            if (Uuid.prefKey == null)
            {
                Uuid.prefKey = "UUIDTEST";
            }

            return prefKey;
        }
    }
}
