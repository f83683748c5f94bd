using Realize.Api.Models.Enums;
using Realize.Battle.Model;
using Realize.Net.Master;
using System.Collections.Generic;
using System.Linq;

namespace Realize.Battle.Controller
{
    public class JammerInParty : QuestConditionDeteal //中衛が指定された人数以上いれば
    {
        /// <summary>   セットアップ処理 </summary>
        public JammerInParty(){ }


        public override void Init(QuestConditionDetealTemplate deteal)
        {
            game = SingletonMonoBehaviour<LocalBattle>.Instance;

            SetConditionData(deteal);

            List<MHeroes> heroes = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MHeroes>();
            List<MHeroes> parties = new List<MHeroes>();

            for(int i=0;i< game.GetAllyTeamMember().Count; i++)
            {
                // First throws if an ally's MasterId has no MHeroes entry.
                parties.Add(heroes.First(h=>h.Id== game.GetAllyTeamMember()[i].view.localParam.MasterId));
            }
            // Counts allies whose role id is 4 (Jammer), so a CertainCount of 2 needs two such allies. This
            // is checked once, at Init.
            if (parties.FindAll(c => c.MRoleId == (int)RoleType.Jammer).Count >= deteal.CertainCount)
            {
                clearFlag = true;
            }
        }

    }
}
