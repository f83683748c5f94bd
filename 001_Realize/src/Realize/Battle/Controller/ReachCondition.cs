/*
 * Starts uncleared and sets clearFlag when OnReach is called. No event listener is registered, so
 * only a call to that override clears the condition.
 */
using Realize.Battle.Model;
using UnityEngine.Networking;

namespace Realize.Battle.Controller
{
    public class ReachCondition : QuestConditionDeteal
    {
		public ReachCondition()
		{
		}
		public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;

            SetConditionData(deteal);
        }
        public override void OnReach()
        {
            clearFlag = true;

        }

    }
}
