/*
 * A lose condition: clearFlag is already true after Init, and failFlag is recomputed on every
 * death as whether all ally team members' views are dead.
 */
using Realize.Battle.Model;
using System.Linq;
using UnityEngine.Events;

namespace Realize.Battle.Controller
{
    //プレイヤーが倒されたら負け
    public class DeathPlayerCondition : QuestConditionDeteal
    {
        public DeathPlayerCondition()
        {
        }


        public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            // Zeroes the player character's Recovery base parameter for this quest.
            game.ownCharacter.model.baseParameter.Recovery = 0;
            //キルを登録
            game.onDead.AddListener(OnDead);
            SetConditionData(deteal);

            clearFlag = true;
        }

        void OnDead(Character chara, HitData data)
        {
            failFlag = game.GetAllyTeamMember().All(p => p.view.IsDead());
        }
    }
}
