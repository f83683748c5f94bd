/*
 * A serializable group of condition detail templates, flagged as either a bonus or a normal
 * condition.
 */
using System;
using UnityEngine;

namespace Realize.Battle.Controller
{
    [Serializable]
    public class QuestConditionDetealTemplates
    {
        public bool isBonus;
        [SerializeField]
        public QuestConditionDetealTemplate[] templateDeteal;
    }
}
