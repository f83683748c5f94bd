/*
 * Static helpers that let AI code act in a battle through the LocalBattle singleton. Attack,
 * Dodge, Skill and Recall first check the character's own state before forwarding a request. The
 * other helpers forward directly. Skill choice runs candidate indices through CanSkillInvoke and
 * picks one at random. Every helper except MoveTo reads the singleton, so it must exist first.
 */
#region using

using Realize.Battle.Model;

#endregion

namespace Realize.Battle.Controller.AI {
	static class AiUtil {
		/// <summary>
		/// Falls back to Neutral when no own character is set.
		/// </summary>
		internal static Team ownTeam => SingletonMonoBehaviour<LocalBattle>.Instance.ownCharacter != null
			? SingletonMonoBehaviour<LocalBattle>.Instance.ownCharacter.team
			: Team.Neutral;

		internal static void Attack (View.Character chr, View.Character target, int attackIndex) {
			LocalBattle battle = SingletonMonoBehaviour<LocalBattle>.Instance;
			if (chr.model.attack.CanComboInput())
				battle.AttackPlay(chr, (short)attackIndex, target);
		}

		/// <summary>
		/// Picks at random among the usable indices. It checks skillIndices, or 0 to HeroSkillNum-1
		/// when that is null or empty. It returns -1 if none qualify; for example, {2,5} with only
		/// 5 usable always gives 5.
		/// </summary>
		internal static int GetSkillIndex (View.Character self, int[] skillIndices = null) {
			int[] usableIndices = skillIndices != null && skillIndices.Length > 0
				? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(skillIndices, i => CanSkillInvoke(self, i)))
				: (System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(System.Linq.Enumerable.Range(0, ActiveSkill.HeroSkillNum), i => CanSkillInvoke(self, i))));
			if (usableIndices != null && usableIndices.Length > 0) {
				return usableIndices[UnityEngine.Random.Range(0, usableIndices.Length)];
			}
			return -1;
		}

		internal static bool CanSkillInvoke (View.Character chr, int skillIndex) {
			// Rejects -1 from GetSkillIndex before any lookup.
			if (skillIndex < 0) return false;
			if (!AiSkillConditionSetting.IsAvailable(chr, skillIndex)) return false;
			ActiveSkill skill = chr.model.activeSkill;
			// The index is validated before being narrowed to short for the battle-model check.
			if (skill.IsAvailableSkillIndex(skillIndex)) {
				return skill.CanSkillInvoke(SingletonMonoBehaviour<LocalBattle>.Instance.model, (short)skillIndex);
			}
			return false;
		}

		internal static void Dodge (View.Character chr, Vector v) {
			if (chr.model.dodge.CanDodge()) {
				SingletonMonoBehaviour<LocalBattle>.Instance.Dodge(chr.model, v);
			}
		}

		internal static void Skill (View.Character chr, View.Character target, int skillIndex) {
			if (CanSkillInvoke(chr, skillIndex)) {
				SingletonMonoBehaviour<LocalBattle>.Instance.ActiveSkillPlay(chr.model, target, chr.model.position, (short)skillIndex);
			}
		}

		internal static void StartCast (View.Character chr, Tower tower) {
			SingletonMonoBehaviour<LocalBattle>.Instance.CaptureCastStart(chr.model, tower);
		}
		internal static void CancelCast (View.Character chr) {
			SingletonMonoBehaviour<LocalBattle>.Instance.CastCancel(chr.model);
		}

		internal static void MoveTo (View.Character chr, UnityEngine.Vector3 position) {
			chr.move.SetDestination(position);
		}
		internal static void StopMove (View.Character chr) {
			SingletonMonoBehaviour<LocalBattle>.Instance.InputStop(chr);
		}
		internal static View.Character SearchEnemy (UnityEngine.Vector3 position, float range, View.Character self) {
			// Returns the found enemy's view, or null when nothing is within range of self.
			Character enemy = FindUtil.FindNearEnemy(SingletonMonoBehaviour<LocalBattle>.Instance.model, self.model, range);
			return enemy == null ? null : enemy.view;
		}

		/// <summary>
		/// Returns true only when a new recall cast was requested; it returns false while a recall
		/// cast is already running.
		/// </summary>
		internal static bool Recall (View.Character chr) {
			var cast = chr.cast.model;
			bool isRecallCasting = cast.IsCasting() && cast.castingType == CastType.Recall;
			if (!isRecallCasting) {
				SingletonMonoBehaviour<LocalBattle>.Instance.RecallCastStart(chr.model);
				return true;
			}
			return false;
		}
	}
}
