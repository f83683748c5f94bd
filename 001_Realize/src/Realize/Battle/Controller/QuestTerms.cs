/*
 * Builds the current quest's conditions and answers whether the quest is cleared or failed.
 * Conditions come from serialized test templates when conditionTest is set, or else from master
 * data. In that case AccessMaster(id) follows the quest record to its condition group rows, then
 * to their conditions, detail groups and detail rows, turning each detail into a
 * QuestConditionDetealTemplate for a QuestCondition. It also keeps the quest's three bonus reward
 * group ids and the user's three bonus clear flags for lookup by index. Item, reach, end and retry
 * notifications go to every condition, Update polls each condition every frame, and debug console
 * commands can force a clear or a failure.
 */
#define NO_DEBUG_LOG

using UnityEngine;
using UI.Common;
using Opencoding.CommandHandlerSystem;
using System.Collections;
using Realize.Battle.Model;
using System.Collections.Generic;
using Realize.Net.Master;
using System.Linq;
using Realize.Net.Model;
using Assets.API.User;

namespace Realize.Battle.Controller
{
    public class QuestTerms :SingletonMonoBehaviour<QuestTerms>
    {
        //テスト用のstageか
        public bool conditionTest = false;
        //戦闘
        public LocalBattle battle = null;
        //条件list
        public QuestCondition[] conditions = null;
        //テストのstage
        [SerializeField]
        QuestConditionDetealTemplates[] testDeteals = null;
        //masterの中条件
        [SerializeField]
        QuestConditionDetealTemplates[] templateDeteals = null;

        /// <summary>
        /// Receives the master id of each bonus condition as AccessMaster(id) builds the list.
        /// </summary>
        private readonly List<int> bonusId = new List<int>();//すでにboolのid

        /// <summary>
        /// Reward group ids for bonus slots 1 to 3 of the current quest, in that order, read by
        /// GetRewardId.
        /// </summary>
        List<int> rewardIdList = new List<int>();
        /// <summary>
        /// The user's clear state for bonus slots 1 to 3, in that order, read by GetClearFlg.
        /// </summary>
        List<bool> isClearList = new List<bool>();

        #region master

        /// <summary>
        ///コードに入力する
        /// </summary>
        /// <param name="conditionDeteals"></param>
        public void InsertCondition(QuestConditionDetealTemplates[] conditionDeteals)
        {
            // Setting conditionTest first makes both AccessMaster overloads build from testDeteals
            // instead of master data.
            conditionTest = true;
            testDeteals = conditionDeteals;
            AccessMaster();
        }
        /// <summary>
        /// 入力情報を使って
        /// _masterを関して、_masterの条件でmasterの条件一覧をつくる
        /// </summary>
        public void AccessMaster()
        {
            // Without conditionTest this overload does nothing and leaves conditions as they were.
            if (conditionTest)//テストのstage
            {
                conditions = new QuestCondition[testDeteals.Length];
                for (int i = 0; i < testDeteals.Length; i++)
                {
                    conditions[i] = new QuestCondition();
                    conditions[i].isBonusCondition = testDeteals[i].isBonus;
                    // Test conditions get generated descriptions made from the fixed prefix and
                    // their index.
                    conditions[i].description = "条件" + i;
                    conditions[i].Init(testDeteals[i].templateDeteal);
                }
            }
        }
        /// <summary>
        /// This is a coroutine, but it yields only to stop, so all of its work runs on the first
        /// MoveNext; the caller must start or iterate it.
        /// </summary>
        public IEnumerator AccessMaster(int id)//テストのstage
        {
            //任務情報
            var allMQuestData = MasterData.Select<MQuests>(id);
            if (conditionTest)//テストのstage
            {
                conditions = new QuestCondition[testDeteals.Length];
                for (int i = 0; i < testDeteals.Length; i++)
                {
                    conditions[i] = new QuestCondition();
                    conditions[i].isBonusCondition = testDeteals[i].isBonus;
                    conditions[i].description = "条件" + i;
                    conditions[i].Init(testDeteals[i].templateDeteal);
                }
                yield break;
            }
            if (allMQuestData.Count == 0)
            {
                conditions = new QuestCondition[2];
                templateDeteals = new QuestConditionDetealTemplates[2];
                conditions[0] = new QuestCondition();
                conditions[0].Init(templateDeteals[0].templateDeteal);
                conditions[1] = new QuestCondition();
                conditions[1].Init(templateDeteals[1].templateDeteal);
                yield break;
            }

            MQuests filterQuestMaster = allMQuestData.Find(q => q.Id == id);
            rewardIdList.Clear();
            // Slots are stored in the order 1, 2, 3, so GetRewardId(0) returns the group id for
            // bonus slot 1.
            rewardIdList.Add(filterQuestMaster.ClearBonusMQuestRewardGroupId_1);
            rewardIdList.Add(filterQuestMaster.ClearBonusMQuestRewardGroupId_2);
            rewardIdList.Add(filterQuestMaster.ClearBonusMQuestRewardGroupId_3);

            //mquesをキーして、キー
            //mquestcontiontgroup、絞り込む
            List<MQuestConditionGroups> myconditionGroups = MasterDataCache.Instance.Get<MQuestConditionGroups>().FindAll(d => d.GroupId == filterQuestMaster.MQuestConditionGroupId);
            //条件master
            List<MQuestConditions> conditionMaster = MasterDataCache.Instance.Get<MQuestConditions>();
            List<MQuestConditions> myconditionList = new List<MQuestConditions>();
            // Creates one QuestCondition for each condition group row in the quest's group.
            conditions = new QuestCondition[myconditionGroups.Count];//条件集合

            TQuestClearState filteredTQuestClearState = ApiUser.Instance.tQuestClearState;
            // The flags are copied only when the user has a clear state; otherwise isClearList is
            // left unchanged.
            if(filteredTQuestClearState != null)
            {
                isClearList.Clear();
                isClearList.Add((bool)filteredTQuestClearState.IsClearBonus_1);
                isClearList.Add((bool)filteredTQuestClearState.IsClearBonus_2);
                isClearList.Add((bool)filteredTQuestClearState.IsClearBonus_3);
            }
            
           
            //条件masterで条件があるかを探す
            for (int i = 0; i < myconditionGroups.Count; i++)
            {
                // myconditionList grows across groups. Below, it is read at index i, and the bonus
                // id is taken from its last entry.
                myconditionList.AddRange(conditionMaster.FindAll(d => d.Id == myconditionGroups[i].ConditionId));

                conditions[i] = new QuestCondition();
                // The bonus flag comes from the group row, not from the condition row.
                if (myconditionGroups[i].IsBonus)
                {
                    bonusId.Add(myconditionList.Last().Id);
                    conditions[i].isBonusCondition = true;
                }
                //条件詳細master
                List<MQuestConditionDetealGroups> conditionDetealMaster = MasterDataCache.Instance.Get<MQuestConditionDetealGroups>();
                List<MQuestConditionDetealGroups> mydetealGroupList = new List<MQuestConditionDetealGroups>();
                //条件詳細mastertで条件があるかを探す
                mydetealGroupList.AddRange(conditionDetealMaster.FindAll(d => d.GroupId == myconditionList[i].ConditionDetealGroupId));
                // The condition's description is the master condition name.
                conditions[i].description = myconditionList[i].Name;

                List<MQuestConditionDeteals> detealmaster = MasterDataCache.Instance.Get<MQuestConditionDeteals>();
                List<QuestConditionDetealTemplate> mydetealList = new List<QuestConditionDetealTemplate>();
                for (int j = 0; j < mydetealGroupList.Count; j++)
                {
                    //条件の詳細master
                    //条件集合の所属条件を判断する
                    List<MQuestConditionDeteals> list = detealmaster.FindAll(d => d.Id == mydetealGroupList[j].MQuestConditionDetealId);
                    for (int k = 0; k < list.Count; k++)
                    {
                        QuestConditionDetealTemplate newDetaals = new QuestConditionDetealTemplate();
                        newDetaals.Id = list[k].Id;
                        newDetaals.CertainId = list[k].CertainId;
                        newDetaals.CertainCount = list[k].CertainCount;
                        // The master stores the type as a number, which is cast directly to
                        // QuestConditionType.
                        newDetaals.MQuestConditionTypes = (QuestConditionType)list[k].MQuestConditionTypes;
                        newDetaals.Description = list[k].Description;
                        Debug.Log("j" + j + "k" + k + newDetaals.MQuestConditionTypes);
                        mydetealList.Add(newDetaals);
                    }
                }
                // Init receives all details of this condition at once.
                conditions[i].Init(mydetealList.ToArray());
            }
        }
        #endregion

        /// <summary>
        /// 失敗条件にうつているかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsQuestFail()
        {
            // Only non-bonus conditions can fail the quest; a failed bonus condition is ignored.
            return conditions.Any(c => c.IsFail()&&!c.isBonusCondition);
        }

        /// <summary>
        /// クリア条件にうつているかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsQuestClear()
        {
            // Requires at least one condition and every non-bonus condition achieved. Example: one
            // achieved normal condition plus one unachieved bonus condition counts as clear. If
            // every condition is a bonus, All over the empty set is true, so the quest also counts
            // as cleared.
            return conditions.Any() && conditions.Where(c => !c.isBonusCondition).All(c => c.IsAchieve());
        }

        /// <summary>
        /// 宝箱をあけるを条件にするための通知
        /// </summary>
        public void OnItem()
        {
            // Goes to every condition, bonus conditions included.
            for (int i = 0; i < conditions.Length; i++)
            {
                conditions[i].OnItem();
            }
        }

        /// <summary>
        /// 陣地に入るを条件にするための通知
        /// </summary>
        public void OnReach()
        {
            for (int i = 0; i < conditions.Length; i++)
            {
                conditions[i].OnReach();
            }
        }
        /// <summary>
        /// 終了する時初期化のための通知
        /// </summary>
        /// <param name="reason"></param>
        public void OnEnd(EndReason reason)
        {
            for (int i = 0; i < conditions.Length; i++)
            {
                conditions[i].OnEnd(reason);
            }
        }

        public void Retry()
        {
            for(int i= 0;i < conditions.Length; i++)
            {
                conditions[i].OnRetry();
            }
        }

        /// <summary>
        /// 報酬を取得するとき呼び出すAPIを取得する
        /// </summary>
        /// <returns></returns>
        public int GetRewardId(int index)
        {
            // An index past the stored slots, or any index before a quest is loaded, returns 0.
            if(rewardIdList.Count <= index)
            {
                return 0;
            }
            return rewardIdList[index];
        }

        public bool GetClearFlg(int index)
        {
            // Uses the same bounds rule as GetRewardId, returning false when the index is out of
            // range.
            if(isClearList.Count <= index)
            {
                return false;
            }
            return isClearList[index];
        }
        #region command

        /// <summary>
        /// アップデートにOnCheck
        /// </summary>
        void Update()
        {
            // Polls every condition each frame, so conditions must be built before this component
            // updates.
            for (int i = 0; i < this.conditions.Length; i++)
                this.conditions[i].OnUpdate();
        }

        /// <summary>
        /// アプリ開始した時に　手動操作できる
        /// </summary>
        void OnEnable() { CommandHandlers.RegisterCommandHandlers(this); }
        /// <summary>
        /// アプリ停止した時
        /// </summary>
        void OnDisable() { CommandHandlers.UnregisterCommandHandlers(this); }
        /// <summary>
        /// ステージクリアするためのコマンド
        /// </summary>
        void Clear()
        {
            // Sets clearFlag on every detail of the normal conditions and leaves the bonus details
            // untouched.
            foreach (QuestCondition condition in conditions)
            {
                if (!condition.isBonusCondition)
                {
                    foreach (QuestConditionDeteal deteal in condition.detealList)
                    {
                        deteal.clearFlag = true;
                    }
                }
            }
        }
        /// <summary>
        /// ボーナス条件と通常条件両方クリアするためのコマンド
        /// </summary>
        void ClearAndBonus()
        {
            // Same as Clear, but bonus conditions are included.
            foreach (QuestCondition condition in conditions)
            {
                foreach (QuestConditionDeteal deteal in condition.detealList)
                {
                    deteal.clearFlag = true;
                }
            }
        }
        /// <summary>
        /// 失敗する
        /// </summary>
        void Failed()
        {
            // Clears clearFlag and sets failFlag on every detail of every condition; of these,
            // only the non-bonus conditions count in IsQuestFail.
            foreach (QuestCondition condition in conditions)
            {
                foreach (QuestConditionDeteal deteal in condition.detealList)
                {
                    deteal.clearFlag = false;
                    deteal.failFlag = true;
                }
            }
        }
        #endregion
    }
}
