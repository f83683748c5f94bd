using System;

namespace Realize.Battle.Model
{
	/// <summary>
	/// A fighter of the battle model: its parameter, team, health, position and the states the
	/// controllers ask about (attack combo, dodge, cast, ally teleport, active skills).
	/// </summary>
	public class Character
	{
		public short id;
		public Team team;
		public Parameter baseParameter;
		public Health health;
		public Vector position;
		public float angle;
		public Player owner;
		public ActiveSkill activeSkill;
		public View.Character view;
		public bool enabled = true;
		public AttackState attack = new AttackState();
		public DodgeState dodge = new DodgeState();
		public Cast cast = new Cast();
		public AllyTeleport allyTeleport = new AllyTeleport();

		public Character(short id, Team team, Parameter param)
		{
			this.id = id;
			this.team = team;
			baseParameter = param;
			health = new Health(param.MaxHp, param.MaxMp);
			activeSkill = new ActiveSkill(this);
		}

		public string Name { get { return baseParameter.Name; } }

		public bool IsAlive() { return health.hp > 0f; }

		public bool IsDead() { return !IsAlive(); }

		public bool IsMonster() { return baseParameter.CharacterType == CharacterType.Monster; }

		public void Warp(Alignment alignment)
		{
			position = alignment.position;
			angle = alignment.angle;
		}

		/// <summary>Hit points and magic points; both stay within 0..max.</summary>
		public class Health
		{
			public float MaxHp;
			public float MaxMp;
			public float hp;
			public float mp;

			public Health(float maxHp, float maxMp)
			{
				MaxHp = maxHp;
				MaxMp = maxMp;
				hp = maxHp;
				mp = maxMp;
			}

			public void Heal(float v) { hp = Math.Min(MaxHp, hp + v); }

			public void ManaHeal(float v) { mp = Math.Min(MaxMp, mp + v); }

			/// <summary>Returns the damage actually taken.</summary>
			public float Damage(float v)
			{
				var d = Math.Min(hp, Math.Max(0f, v));
				hp -= d;
				return d;
			}

			public bool UseMana(float v)
			{
				if (mp < v) return false;
				mp -= v;
				return true;
			}

			public void Revive() { hp = MaxHp; }
		}

		/// <summary>Normal attack combo: input is refused while comboLock is set (timeline ComboInputLock).</summary>
		public class AttackState
		{
			public bool comboLock;

			public bool CanComboInput() { return !comboLock; }
		}

		public class DodgeState
		{
			public float restCooldown;

			public bool CanDodge() { return restCooldown <= 0f; }
		}

		/// <summary>A timed cast (capture, recall, teleport, skill).</summary>
		public class Cast
		{
			public CastType castingType;
			public float restTime;
			public Tower tower;

			public bool IsCasting() { return castingType != CastType.None; }

			public void Start(CastType type, float time, Tower target = null)
			{
				castingType = type;
				restTime = time;
				tower = target;
			}

			public void Stop()
			{
				castingType = CastType.None;
				restTime = 0f;
				tower = null;
			}
		}

		public class AllyTeleport
		{
			public float restCooldown;
		}
	}
}
