/*
 * Starts cleared and records a failure on the first OnRetry call. clearFlag stays true, so the
 * result depends on failFlag.
 */
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
    public class NoRetryCondition : QuestConditionDeteal
    {
		public NoRetryCondition()
		{
		}
		public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            clearFlag = true;
            SetConditionData(deteal);
        }
        public override void OnRetry()
        {
            failFlag = true;
        }

    }
}
