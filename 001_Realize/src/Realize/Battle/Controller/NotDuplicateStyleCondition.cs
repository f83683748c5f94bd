/*
 * Checks once, during Init, that no two allies share a style. Each ally's MasterId is resolved to
 * its MHeroes master entry, the entries are compared pairwise by MStyleId, and any duplicate sets
 * failFlag.
 */
using System.Collections.Generic;
using System.Linq;
using Realize.Net.Master;

namespace Realize.Battle.Controller
{
    public class NotDuplicateStyleCondition : QuestConditionDeteal
    {
		public NotDuplicateStyleCondition()
		{
		}
		public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            SetConditionData(deteal);
            clearFlag = true;
            var heroes = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MHeroes>();
            var partyHeroes = new List<MHeroes>();


            for (int i = 0; i < game.GetAllyTeamMember().Count; i++)
            {
                // First throws when an ally's MasterId has no matching MHeroes entry.
                partyHeroes.Add(heroes.First(h => h.Id == game.GetAllyTeamMember()[i].view.localParam.MasterId));
            }

            #region
            //スタイルがかぶっていないかを確認
            for (int i = 0; i < partyHeroes.Count; i++)
            {
                // Each pair is visited once. Styles 4, 4, 7 fail on the pair at indices 0 and 1,
                // and with fewer than two allies the loop body never runs.
                for (int j = i + 1; j < partyHeroes.Count; j++)
                {
                    if (partyHeroes[i].MStyleId == partyHeroes[j].MStyleId)
                    {
                        failFlag = true;

                    }
                }

            }
            #endregion
        }
    }
}
