/*
 * Tracks hits on the player's own character. The condition starts cleared, and each hit uses up
 * one of the certainCount allowed hits. A hit that lands after the count reaches zero sets
 * failFlag.
 */
using Realize.Battle.Model;
using UnityEngine.Networking;

namespace Realize.Battle.Controller
{
    public class DamageCondition : QuestConditionDeteal
    {
		public DamageCondition()
		{
		}
		public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            game.onHit.AddListener(OnHit);
            SetConditionData(deteal);
            clearFlag = true;
        }

        void OnHit(Model.Character chara, HitData data)
        {
            if (chara == game.ownCharacter.model)
            {
                // With certainCount 2, the first two hits drop it to 1 and then 0, and the third
                // hit fails the condition.
                if (conditionData.certainCount <= 0)
                {
                    failFlag = true;
                }
                else
                {
                    conditionData.certainCount--;
                }

            }


        }
    }
}
