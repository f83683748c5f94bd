/*
 * Drives one HUD cut-in through an Animator with "Open", "OpenLow" and "Cancel" triggers. A prefab
 * is either a base, which holds the animator and an Image for each named part, or a variant that
 * points at a base prefab. On Start a variant instantiates the base as its child, swaps in its own
 * override controller, and sets the sprite and color of each matching part. Play and Stop act only
 * while the animator exists and is active and enabled.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Battle
{
    public class BattleActiveSkillHudCutinParts : MonoBehaviour
    {
        public enum PartName
        {
            CharEye,
            CharFade,
            EyeLightRGB,
            EyeLightLGB,
            EyeLightR,
            EyeLightL,
            LightL,
            LightR,
            MaskChar,
        }

        [SerializeField, Header("他のプレハブを使用して設定とanimationだけ差し替え")]
        BattleActiveSkillHudCutinParts basePrefab;
        [SerializeField]
        AnimatorOverrideController overrideController;
        [SerializeField]
        InstanceConfiguration[] instanceConfigurations;

        [SerializeField, Header("このプレハブがベース/本体の場合")]
        Animator cutinAnimator;
        [SerializeField]
        BaseConfiguration[] baseConfigurations;
        [Serializable]
        public class BaseConfiguration
        {
            public PartName partName;
            public Image partObject;
        }
        [Serializable]
        public class InstanceConfiguration
        {
            public PartName partName;
            public Sprite sprite;
            public Color color;
        }

        public void Awake()
        {
        }

        public void Start()
        {
            // Without basePrefab, this object is itself the base and uses its own serialized
            // animator and parts.
            if (basePrefab != null)
            {
                var clone = Instantiate(basePrefab.transform, transform, false);
                var cloneParts = clone.GetComponent<BattleActiveSkillHudCutinParts>();

                // The variant takes over the clone's animator, so later Play and Stop calls act on
                // the clone.
                cutinAnimator = cloneParts.cutinAnimator;
                cutinAnimator.runtimeAnimatorController = overrideController;

                foreach (var inscfg in instanceConfigurations)
                {
                    // A part configured on the variant but absent from the base is skipped; only
                    // the first base entry with that name is changed.
                    var basecfg = cloneParts.baseConfigurations.FirstOrDefault(bc => bc.partName == inscfg.partName);
                    if (basecfg != null)
                    {
                        basecfg.partObject.sprite = inscfg.sprite;
                        basecfg.partObject.color = inscfg.color;
                    }
                }
            }
        }

        public bool Play(bool highRare)
        {
            // Returns false when the animator is missing or inactive, and
            // BattleActiveSkillHudCutin passes that back as its own Play result.
            if ((cutinAnimator != null) && (cutinAnimator.isActiveAndEnabled))
            {
                var name = highRare ? "Open" : "OpenLow";
                cutinAnimator.SetTrigger(name);
                return true;
            }
            return false;
        }

        public void Stop()
        {
            if ((cutinAnimator != null) && cutinAnimator.isActiveAndEnabled)
            {
                cutinAnimator.SetTrigger("Cancel");
            }
        }
    }
}
