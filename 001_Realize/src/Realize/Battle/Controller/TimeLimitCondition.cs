/*
 * Starts cleared and fails once the battle's elapsed time reaches certainCount, checked on each
 * CheckTime call.
 */
using Realize.Battle.Model;
using UnityEngine;
using UnityEngine.Networking;

namespace Realize.Battle.Controller
{
    public class TimeLimitCondition : QuestConditionDeteal
    {
		public TimeLimitCondition()
		{
		}
		public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            SetConditionData(deteal);
            clearFlag = true;
        }
        public override void CheckTime()
        {
            // After a failure, further checks are skipped. With certainCount 60, an elapsed time
            // of 59.9 passes and 60 fails.
            if (failFlag == false)
            {
                if (game.model.time.elapsed >= conditionData.certainCount)
                {
                    failFlag = true;

                }
            }
        }

    }
}
