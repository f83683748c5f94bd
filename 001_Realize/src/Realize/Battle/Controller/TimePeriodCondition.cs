/*
 * Clears once the battle's elapsed time reaches certainCount, checked on each CheckTime call.
 * Until then, every call logs the elapsed time.
 */
using Realize.Battle.Model;
using UnityEngine.Networking;
using UnityEngine;

namespace Realize.Battle.Controller
{
    public class TimePeriodCondition : QuestConditionDeteal
    {
		public TimePeriodCondition()
		{
		}
		public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            SetConditionData(deteal);

        }
        public override void CheckTime()
        {
            // clearFlag is never set back to false, so it stays set once reached. With
            // certainCount 30, an elapsed time of 30 clears the condition.
            if (game.model.time.elapsed >= conditionData.certainCount)
            {
                clearFlag = true;

            }
            else
            {
                Debug.Log("Check Time Period" + game.model.time.elapsed);
            }
        }

    }
}
