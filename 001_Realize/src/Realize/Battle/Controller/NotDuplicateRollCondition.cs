/*
 * Checks once, during Init, that no two ally members share a role. Each member's MasterId is
 * looked up in the cached MHeroes master data, then every pair of members is compared by MRoleId,
 * and any match sets failFlag.
 */
using System.Collections.Generic;
using System.Linq;
using Realize.Net.Master;

namespace Realize.Battle.Controller
{
    public class NotDuplicateRollCondition : QuestConditionDeteal
    {
		public NotDuplicateRollCondition()
		{
		}
		public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;
            SetConditionData(deteal);
            clearFlag = true;
            //マスターデータから味方キャラクターのロール、スタイルIDを格納
            var heroes = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MHeroes>();
            var partyHeroes = new List<MHeroes>();


            for (int i = 0; i < game.GetAllyTeamMember().Count; i++)
            {
                // First throws if no MHeroes entry has the member's MasterId.
                partyHeroes.Add(heroes.First(h => h.Id == game.GetAllyTeamMember()[i].view.localParam.MasterId));
            }

            #region

            //二つ以上ロールがかさならないかを確認
            for (int i = 0; i < partyHeroes.Count; i++)
            {
                // Starting j at i + 1 compares each pair once. Roles 1, 2, 1 fail on the pair at
                // indices 0 and 2, and a party of zero or one member never fails.
                for (int j = i + 1; j < partyHeroes.Count; j++)
                {
                    if (partyHeroes[i].MRoleId == partyHeroes[j].MRoleId)
                    {
                        failFlag = true;

                    }
                }

            }
            #endregion
        }

    }
}
