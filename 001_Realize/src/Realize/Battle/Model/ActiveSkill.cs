namespace Realize.Battle.Model
{
	/// <summary>
	/// The active skills of one character: indices 0..2 are the hero's skills, 3.. one per
	/// equipped weapon. A skill can be invoked when it is set, its level is above 0, its cooldown
	/// has run out and the character has the mana.
	/// </summary>
	public class ActiveSkill
	{
		public const int HeroSkillNum = 3;

		readonly Character owner;
		public SkillAttackData[] skills = new SkillAttackData[HeroSkillNum];
		public int[] levels = new int[HeroSkillNum];
		public float[] restCooldown = new float[HeroSkillNum];

		public ActiveSkill(Character owner)
		{
			this.owner = owner;
			for (int i = 0; i < HeroSkillNum; i++)
			{
				skills[i] = owner.baseParameter.heroSkills != null && i < owner.baseParameter.heroSkills.Length ? owner.baseParameter.heroSkills[i] : null;
				levels[i] = owner.baseParameter.GetActiveSkillLevel(i);
			}
		}

		/// <summary>Appends the weapon skills (a null skill keeps its slot).</summary>
		public void SetWeaponSkills(SkillAttackData[] weaponSkills, int[] weaponLevels)
		{
			int n = HeroSkillNum + weaponSkills.Length;
			System.Array.Resize(ref skills, n);
			System.Array.Resize(ref levels, n);
			System.Array.Resize(ref restCooldown, n);
			for (int i = 0; i < weaponSkills.Length; i++)
			{
				skills[HeroSkillNum + i] = weaponSkills[i];
				levels[HeroSkillNum + i] = weaponLevels[i];
			}
		}

		/// <summary>Skill index of weapon slot n, or -1 when that weapon has no skill.</summary>
		public short GetWeaponSkillIndex(int weaponSlot)
		{
			int idx = HeroSkillNum + weaponSlot;
			return (short)(IsAvailableSkillIndex(idx) ? idx : -1);
		}

		public bool IsAvailableSkillIndex(int index)
		{
			return index >= 0 && index < skills.Length && skills[index] != null && levels[index] > 0;
		}

		public bool CanSkillInvoke(Game game, short index)
		{
			return game.IsPlaying && owner.IsAlive() && IsAvailableSkillIndex(index)
				&& restCooldown[index] <= 0f && owner.health.mp >= skills[index].mp;
		}

		/// <summary>Spends the mana and starts the cooldown.</summary>
		internal void Use(short index)
		{
			owner.health.UseMana(skills[index].mp);
			restCooldown[index] = skills[index].coolTime;
		}

		internal void Update(float dt)
		{
			for (int i = 0; i < restCooldown.Length; i++)
				if (restCooldown[i] > 0f) restCooldown[i] = System.Math.Max(0f, restCooldown[i] - dt);
		}

		/// <summary>The state of one skill play, passed to skill triggers.</summary>
		public class SkillPlayData
		{
		}
	}
}
