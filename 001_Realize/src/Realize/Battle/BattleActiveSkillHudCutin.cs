/*
 * Plays a per-hero cut-in animation on the HUD when the player's own character uses one of its
 * weapon skills. Load must run first for each hero: it looks up the hero's model name in master
 * data, loads the matching prefab from an asset bundle, instantiates it under parent and records
 * it as a Setting. SetupEventHandlers subscribes to the battle's active-skill and cancel events.
 * OnActiveSkill keeps only the own character's two weapon-skill slots, then Play finds the loaded
 * Setting, plays the shared sound and triggers the parts' animator. Cancelling a skill stops every
 * loaded cut-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UI.Common;
using LocalBattle = Realize.Battle.Controller.LocalBattle;


namespace Realize.Battle
{
    public class BattleActiveSkillHudCutin : SingletonMonoBehaviour<BattleActiveSkillHudCutin>
    {
        [SerializeField] RectTransform parent;
        [SerializeField] AudioSource cutinSESource;
        [SerializeField] AudioClip commonSE;

        /// <summary>
        /// When true, OnActiveSkill returns before any other check, so no cut-in plays.
        /// </summary>
        public bool disableSkillSlideInWindow { get; set; }

        LocalBattle battle;

        public class Setting
        {
            public int heroId;
            public BattleActiveSkillHudCutinParts parts;
            /// <summary>
            /// A Setting counts only with a positive hero id and non-null parts; Play and Stop skip
            /// it otherwise, which covers a prefab without the parts component.
            /// </summary>
            public bool isValid { get { return heroId > 0 && parts != null; } }
        }
        /// <summary>
        /// Holds one entry per loaded hero id; InternalLoad refuses to add a second entry for the
        /// same id.
        /// </summary>
        List<Setting> settings = new List<Setting>();

        /// <summary>
        /// Must be called before skill events can reach this component, because both handlers use
        /// the battle stored here.
        /// </summary>
        internal void SetupEventHandlers(LocalBattle setBattle)
        {
            battle = setBattle;
            battle.onActiveSkill.AddListener(OnActiveSkill);
            battle.onCancelActiveSkill.AddListener(OnCancelActiveSkill);
        }

        void OnActiveSkill(Model.Character character, short skillIndex, Model.Character target)
        {
            if (disableSkillSlideInWindow)
            {
                return;
            }

            // キャラが自身のものでなければ無視
            if (battle.ownPlayer.ownCharacter.id != character.id)
            {
                return;
            }

            // Only a skill index that matches weapon slot 0 or 1 gets a cut-in; any other skill
            // returns here.
            Model.ActiveSkill activeSkill = character.activeSkill;
            if ((activeSkill.GetWeaponSkillIndex(0) != skillIndex) &&
                (activeSkill.GetWeaponSkillIndex(1) != skillIndex))
            {
                return;
            }

            // Play runs on the singleton instance, so the settings loaded into the singleton are
            // the ones used.
            BattleActiveSkillHudCutin instance = SingletonMonoBehaviour<BattleActiveSkillHudCutin>.Instance;
            if (instance != null)
            {
                int rarity = character.view.currentWeaponRarity;
                // A weapon rarity of 5 or higher selects the high-rare animation trigger in the
                // parts.
                bool play = instance.Play(character.baseParameter.MasterId, rarity >= 5);
                Debug.Log("PlayActiveSkillCutin: " + play + "/" + character.baseParameter.MasterId);
            }
        }

        private void OnCancelActiveSkill(Model.Character character)
        {
            Stop();
        }

        public Coroutine Load(int heroId)
        {
            return StartCoroutine(InternalLoad(heroId));
        }

        IEnumerator InternalLoad(int heroId)
        {
            // セット済のものがないかチェック
            if (settings.Find(s => s.heroId == heroId) != null)
            {
                yield break;
            }

            var mheroes = Realize.Net.Master.MasterDataCache.Instance.Get<Net.Master.MHeroes>(heroId);
            // A hero missing from master data or without a model name gets no Setting, so Play for
            // it returns false.
            if (mheroes == null || string.IsNullOrEmpty(mheroes.ModelName))
            {
                yield break;
            }

            var assetName = ActiveSkillCutinAssetName(mheroes.ModelName);
            var loadRequest = AssetBundles.ABLoader.instance.LoadAsset(assetName, false);
            yield return loadRequest;
                
            GameObject assetObj = loadRequest.GetAsset<GameObject>();
            // A failed asset load also leaves no Setting for this hero.
            if (assetObj == null)
            {
                yield break;
            }

            // Passing false for worldPositionStays keeps the prefab's local layout under parent.
            var clone = Instantiate(assetObj.transform, parent, false) as RectTransform;

            var setting = new Setting()
            {
                heroId = heroId,
            };
            // GetComponent may return null here; the Setting is still added, but isValid then
            // keeps it out of Play and Stop.
            setting.parts = clone.GetComponent<BattleActiveSkillHudCutinParts>();
            settings.Add(setting);
        }

        /// <summary>
        /// The asset name is the fixed cut-in prefix followed by the modelKindName that
        /// NamingCharBody derives from the model name.
        /// </summary>
        static string ActiveSkillCutinAssetName(string charModelName)
        {
            var cn = new AssetImport.AssetNameRules.NamingCharBody(charModelName);
            string assetName = string.Format("hudobj_actskill_cutin_{0}", cn.modelKindName);
            return assetName;
        }

        public bool Play(int heroId, bool isHighRare)
        {
            Setting setting = settings.Find(s => s.heroId == heroId);
            if (setting == null || !setting.isValid)
            {
                return false;
            }

            // The sound plays before the animator check, so it can be heard even when the parts'
            // Play returns false.
            if (cutinSESource != null && commonSE != null)
            {
                cutinSESource.PlayOneShot(commonSE);
            }

            return setting.parts.Play(isHighRare);
        }

        void Stop()
        {
            foreach (var setting in settings)
            {
                if (setting.isValid)
                {
                    setting.parts.Stop();
                }
            }
        }
    }
}
