/*
 * A plain data holder for one quest condition. It stores the condition kind, the target
 * characters, the required character id, count and team, the bonus number, the description text
 * and the running clear count.
 */
using System.Collections.Generic;
namespace Realize.Battle.Controller
{
    public class QuestConditionData
    {
        public QuestConditionType conditionType;     //条件のkind
        public List<Model.Character> targetList;     //条件に必要なキャラリスト
        public int certainId;               //条件が、特定のキャラID
        public int certainCount;   //条件が、特定のキャラの数
        public Model.Team certainTeam;      //条件が、特定のチーム
        public int bonusNum;                //ボーナス番号、0は通常の条件
        public string description;          //条件の詳細説明
        public int count;                   //条件をクリアした数
    }
}
