/*
 * Shows the ally-teleport cooldown on each configured counter widget while the battle is playing.
 * Start caches the LocalBattle singleton. Every Update then reads the own character's remaining
 * cooldown and the configured cooldown length, and passes both to each TeleportCounterUI, which
 * hides itself once no time remains.
 */
using System;
using UnityEngine;
using UI.Common;
using LocalBattle = Realize.Battle.Controller.LocalBattle;
using UnityEngine.UI;

namespace Realize.Battle
{
    public class AllyTeleportCooldown : MonoBehaviour
    {
        LocalBattle battle;

        public OwnCharacterControl ownCharacter;

        [Serializable]
        public class TeleportCounterUI
        {
            public GameObject baseObj;
            public Image image;
            public Text coolDown;

            internal void Reset()
            {
                baseObj.gameObject.SetActive(false);
            }

            /// <summary>
            /// Hides the widget when the remaining time is zero or below. Otherwise the image fill
            /// shows the elapsed fraction and the text shows the remaining time truncated to whole
            /// seconds. Example: 3.7 s left of 10 gives a fill of 0.63 and the text "3".
            /// </summary>
            internal void Set(float currentTime, float coolDownTime)
            {
                if (currentTime <= 0)
                {
                    baseObj.gameObject.SetActive(false);
                }
                else
                {
                    baseObj.gameObject.SetActive(true);
                    image.fillAmount = 1 - currentTime / coolDownTime;
                    coolDown.text = ((int)currentTime).ToString();
                }
            }
        }

        public TeleportCounterUI[] counters;

        void Start()
        {
            battle = SingletonMonoBehaviour<LocalBattle>.Instance;
        }
        
        void Update()
        {
            // Nothing updates until the battle singleton exists and reports playing, so the
            // widgets keep their last state outside play.
            if (battle == null || !battle.IsPlaying())
                return;

            for (var i = 0; i < counters.Length; i++)
            {
                // Every counter gets the same two values; the index only selects which widget is
                // written.
                var currentTimeOfTeleport = ownCharacter.model.allyTeleport.restCooldown;
                var coolDownTimeOfTeleport = battle.model.config.allyTeleport.cooldownTime;
                counters[i].Set(currentTimeOfTeleport, coolDownTimeOfTeleport);
            }
        }
    }
}
