/*
 * Internal skill trigger contract. Each method takes the Game, the skill's SkillPlayData and the
 * Character, and GetEmitSkillIndex returns a short.
 */
namespace Realize.Battle.Model
{
	internal interface ISkillTrigger
	{
		bool IsReady(Game game, ActiveSkill.SkillPlayData playData, Character chr);

		short GetEmitSkillIndex(Game game, ActiveSkill.SkillPlayData playData, Character chr);

		void StartSkill(Game game, ActiveSkill.SkillPlayData playData, Character chr);
	}
}
