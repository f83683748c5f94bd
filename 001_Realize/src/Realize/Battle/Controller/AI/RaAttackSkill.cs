/*
 * Each attack step of this behavior task makes a random choice between a basic attack and a skill
 * aimed at the target. The choice comes from a percentage ratio and from which skill slot is
 * available.
 */
namespace Realize.Battle.Controller.AI {
	using UnityEngine;
	using System;
	using Realize.Battle.Controller;
	using BehaviorDesigner.Runtime.Tasks;

    [TaskCategory("Realize"), TaskDescription("相手が指定距離=range内の間は攻撃/skill続ける(Running)。おわったらSuccess。\noutOfRangeならrange【外】にいるあいだ攻撃")]
    public class RaAttackSkill : RaAttackSkillBase {
        public int attackRatio = 50;        // 0:必ずskill
        public int[] attackIndex = new int[] { 1 };   // attackに指定する数値
        public int[] skillIndices = new int[1];     // skill配列番号

    #region Runtime

		public RaAttackSkill () {}

		protected override void DoAttackAction() {
			int skillIndex = AiUtil.GetSkillIndex(self, skillIndices);

			// Range(0, 100) returns 0–99, so attackRatio is the percent chance of a basic attack.
			// For example, 50 gives about half, and 0 always picks the skill. A negative
			// skillIndex means no usable skill, so it falls back to the basic attack.
			if (UnityEngine.Random.Range(0, 100) < this.attackRatio || skillIndex < 0) {
				AiUtil.Attack(self, targetView, GetAttackIndex());
			} else {
				AiUtil.Skill(self, targetView, skillIndex);
			}
		}

        private int GetAttackIndex()
        {
            // An empty array yields attack index 0; otherwise an entry is picked uniformly,
            // because the integer Range excludes the upper bound.
            if (this.attackIndex.Length == 0)
                return 0;
            return this.attackIndex[UnityEngine.Random.Range(0, this.attackIndex.Length)];
        }

		#endregion
    }
}
