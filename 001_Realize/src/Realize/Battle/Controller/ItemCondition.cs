/*
 * Counts item events down from certainCount and marks the condition cleared when the count reaches
 * zero. OnItem overrides a base hook, so no event listener is added here.
 */
using Realize.Battle.Model;
using UnityEngine.Networking;

namespace Realize.Battle.Controller
{
    public class ItemCondition : QuestConditionDeteal
    {
		public ItemCondition()
		{
		}
		public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            SetConditionData(deteal);
        }
        public override void OnItem()
        {

            // The count is decremented before the test, so certainCount 3 clears on the third
            // call, and a start of 0 or below clears on the first call.
            conditionData.certainCount--;
            if (conditionData.certainCount <= 0)
            {

                clearFlag = true;
            }
        }
    }
}
