/*
 * A quest condition detail that is decided only once, at Init. It maps each ally team member to
 * its hero master record and sets clearFlag when enough of them have the attacker role. Nothing
 * later in this class changes the flag.
 */
using Realize.Api.Models.Enums;
using Realize.Battle.Monitors;

namespace Realize.Battle.Controller
{
#pragma warning disable 0168 // warning CS0168: The variable 'ex' is declared but never used
#pragma warning disable 0219 // warning CS0219: The variable 'aaa' is assigned but its value is never used
#pragma warning disable 0414 // warning CS0414: The private field 'aaa' is assigned but its value is never used
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;
    using UI.Common;
    //アタッカーが指定数以上パーティにいるとクリアになる
    public class AttackerInParty : QuestConditionDeteal
    {
        public AttackerInParty() { }

        public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            SetConditionData(deteal);
            // Loads the whole hero master list once and searches it for each member.
            List<Net.Master.MHeroes> mheros = Net.Master.MasterDataCache.Instance.Get<Net.Master.MHeroes>();
            List<Net.Master.MHeroes> mHerosInBattle = new List<Net.Master.MHeroes>();
            for (int i = 0; i < game.GetAllyTeamMember().Count; i++)
            {
                // Each ally is matched by its view's master id; First throws if a member has no
                // hero master record.
                mHerosInBattle.Add(mheros.First(h => h.Id == game.GetAllyTeamMember()[i].view.localParam.MasterId));
            }
            // Counts heroes whose MRoleId is 1 (Attacker). With CertainCount 2, two or more such allies clear
            // it, and a CertainCount of 0 always clears.
            if (mHerosInBattle.FindAll(c => c.MRoleId == (int)RoleType.Attacker).Count >= deteal.CertainCount)
                clearFlag = true;
        }
    }
}
