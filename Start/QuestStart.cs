using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.API.User;
using Assets.UI.MoveScene;
using Realize.Battle.Controller;
using Realize.Battle.Model;
using Realize.Net.Api;
using Realize.Net.Model;
using UnityEngine;

namespace Realize.Start
{
    /// <summary>
    /// `--quest ID`: the part of the quest menu (not in the first commit) that starts a quest, and no more. Once the main
    /// menu after login is set up it asks /api/Quest/Info, keeps that quest's entry of TQuestClearStates in
    /// ApiUser.tQuestClearState, sets up the quest with the heroes of quest deck 1 of the user's box (in deck order; the
    /// first is the player's) and changes to LocalBattleScene. It prints the quest's
    /// conditions with their state when the battle starts and again, with the result, when the quest ends.
    /// </summary>
    public class QuestStart : MonoBehaviour
    {
        int questId;
        bool started;

        public static void Begin(int questId)
        {
            var start = new GameObject("QuestStart").AddComponent<QuestStart>();
            start.questId = questId;
            DontDestroyOnLoad(start.gameObject);
        }

        void Update()
        {
            if (!started && MainMenu.IsSetUp)
            {
                started = true;
                StartCoroutine(Run());
            }
        }

        IEnumerator Run()
        {
            var info = QuestApi.QuestInfo(new QuestInfoRequest());
            yield return info.WaitForDone();
            if (info.IsError) yield break;
            var user = ApiUser.Instance;
            user.tQuestClearState = info.response.TQuestClearStates.Find(s => s.MQuestId == questId);
            var party = new List<Parameter>();
            foreach (var hero in user.GetTHeros().Where(h => h.QuestDeckNo_1.GetValueOrDefault() != 0).OrderBy(h => h.QuestDeckNo_1))
            {
                var load = CharacterParameterLoader.LoadHeroParameter(hero.MHeroId.Value, null, 1);
                yield return load;
                party.Add((Parameter)load.Current);
            }
            Console.WriteLine("quest " + questId + ": party " + string.Join(", ", party.Select(p => p.Name)));
            if (party.Count == 0) yield break;
            QuestController.Setup(questId, party);
            ChangeNextScene.Instance.ChangeNext("LocalBattleScene");

            yield return new WaitUntil(() => LocalBattle.IsGamePlaying());
            var terms = QuestTerms.Instance;
            Console.WriteLine("quest " + questId + " started; clear bonuses got before: " + string.Join(", ", Enumerable.Range(0, 3).Select(terms.GetClearFlg)));
            Print(terms);
            var quest = QuestController.Instance;
            yield return new WaitUntil(() => quest.result != EndReason.None);
            Console.WriteLine("quest " + questId + " ended: " + quest.result + " after " + LocalBattle.Instance.model.time.elapsed.ToString("0.0") + " s");
            Print(terms);
        }

        static void Print(QuestTerms terms)
        {
            foreach (var c in terms.conditions)
            {
                Console.WriteLine("  " + (c.IsFail() ? "failed  " : c.IsAchieve() ? "achieved" : "open    ") + (c.isBonusCondition ? " (bonus) " : " ") + c.description);
            }
        }
    }
}
