/*
 * Decides clear or fail from the winning team when the battle ends on time, then asks the quest
 * terms whether the quest as a whole is failed or cleared and ends the game to match. Init
 * subscribes OnEnd to the battle-end event.
 */
using Realize.Battle.Model;
using UnityEngine;
using UnityEngine.Events;

namespace Realize.Battle.Controller
{
    //自軍対敵軍のスコア
    public class ScoreCondition : QuestConditionDeteal
    {
        public ushort aScore;

        public ushort bScore;

        public ScoreCondition()
        {
        }

        public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            game.onBattleEnd.AddListener(OnEnd);
            SetConditionData(deteal);
        }

        public override void OnEnd(EndReason reason)
        {
            //win team
            Debug.Log(game.winningTeamType);
            // Other end reasons leave both flags and the game end untouched.
            if (reason == EndReason.TimeUp || reason == EndReason.FinishOverTime)
            {
                if (game.winningTeamType == TeamType.Ally)
                {
                    clearFlag = true;
                }
                else
                {
                    failFlag = true;
                }

                // Failure is checked before clear, so if both hold the game ends as QuestFail.
                if (SingletonMonoBehaviour<QuestTerms>.Instance.IsQuestFail())
                {
                    SingletonMonoBehaviour<QuestController>.Instance.GameEnd(EndReason.QuestFail);
                }
                else if(SingletonMonoBehaviour<QuestTerms>.Instance.IsQuestClear())
                {
                    SingletonMonoBehaviour<QuestController>.Instance.GameEnd(EndReason.QuestComplete);
                }
            }
        }
    }
}
