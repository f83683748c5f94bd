/*
 * Holds the battle state and advances it. While playing, Update ticks cooldowns, recall casts,
 * revive timers and tower captures, then ends the game at the time limit. Hit, Attack,
 * ActiveSkill, Dodge and the cast starts act only while IsPlaying, and each visible change goes to
 * output. Reset returns the clock, score and characters to before the start, and Start must be
 * called again before anything plays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Realize.Battle.Model
{
	/// <summary>
	/// The battle model: players, characters and towers, the game clock, hits, deaths, casts and
	/// captures. Everything that happens is reported to the IGameOutput.
	/// </summary>
	public class Game
	{
		public readonly IGameOutput output;
		public GameConfig config { get; private set; }
		public readonly GameTime time = new GameTime();
		public readonly List<Player> players = new List<Player>();
		public readonly List<Character> characters = new List<Character>();
		public readonly List<Tower> towers = new List<Tower>();
		public readonly GameScore score = new GameScore();
		public readonly Dictionary<Team, Alignment> spawnPoints = new Dictionary<Team, Alignment>();
		/// <summary>Networked (arena) games cannot be paused.</summary>
		public bool isNetwork;
		public bool IsStarted { get; private set; }
		public bool IsEnd { get; private set; }
		/// <summary>
		/// Seconds left before each dead character revives. Only characters with Recovery above 0
		/// get an entry, and Revive removes it.
		/// </summary>
		readonly Dictionary<Character, float> reviveTimers = new Dictionary<Character, float>();

		public Game(IGameOutput output, GameConfig config)
		{
			this.output = output;
			SetConfig(config);
		}

		/// <summary>The rules; the game time limit comes from them.</summary>
		public void SetConfig(GameConfig setConfig)
		{
			// A null config falls back to defaults, so the limit stays 0 (no limit) unless
			// gameTime is set.
			config = setConfig ?? new GameConfig();
			time.limit = config.gameTime;
		}

		/// <summary>
		/// Pausing only clears IsPlaying; IsStarted and IsEnd are untouched, so resuming continues
		/// the same game.
		/// </summary>
		public bool IsPlaying { get { return IsStarted && !IsEnd && !time.paused; } }

		public bool IsPauseAllowed { get { return !isNetwork && IsStarted && !IsEnd; } }

		public void Start() { IsStarted = true; }

		/// <summary>Back to before the start (a retry): clock, score and end state are reset.</summary>
		public void Reset()
		{
			// Characters get full hp and mp and lose their cast. Skill and dodge cooldowns,
			// positions and tower states are left as they are.
			IsStarted = false;
			IsEnd = false;
			time.elapsed = 0f;
			time.paused = false;
			score.aScore = score.bScore = 0;
			reviveTimers.Clear();
			foreach (var c in characters)
			{
				c.health.Revive();
				c.health.mp = c.health.MaxMp;
				c.cast.Stop();
				output.OnReset(c);
			}
		}

		/// <summary>Limits the game to the given seconds (0 = no limit).</summary>
		public void SetGameTime(ushort seconds) { time.limit = seconds; }

		public void EntryPlayer(Player player) { players.Add(player); }

		public Player GetPlayer(int id) { return players.Find(p => p.id == id); }

		public Character GetCharacter(short id) { return characters.Find(c => c.id == id); }

		public Character EntryCharacter(Parameter param, Team team, Player owner, int objId)
		{
			// The id is objId when it is positive, otherwise count + 1. For example, with two
			// characters and objId 0, the id is 3. GetCharacter returns the first match for a
			// shared id.
			var chr = new Character((short)(objId > 0 ? objId : characters.Count + 1), team, param) { owner = owner };
			if (owner != null && owner.ownCharacter == null)
				owner.ownCharacter = chr;
			characters.Add(chr);
			if (spawnPoints.ContainsKey(team))
				chr.Warp(spawnPoints[team]);
			return chr;
		}

		public void AddTower(Tower tower) { towers.Add(tower); }

		/// <summary>Arena monsters revive after the configured time.</summary>
		public void SetupMonsterParamsInArena()
		{
			foreach (var c in characters.Where(c => c.IsMonster()))
				c.baseParameter.Recovery = config.arenaMonsterRecovery;
		}

		/// <summary>The team with the higher score; Neutral on a draw.</summary>
		public Team GetWinningTeam()
		{
			if (score.aScore == score.bScore) return Team.Neutral;
			return score.aScore > score.bScore ? Team.A : Team.B;
		}

		public void End(EndReason reason)
		{
			// Only the first call reports OnBattleEnd; later reasons are ignored.
			if (IsEnd) return;
			IsEnd = true;
			output.OnBattleEnd(reason);
		}

		public void Update(float dt)
		{
			// Nothing ticks while paused, before Start or after End, including the revive timers.
			if (!IsPlaying) return;
			time.elapsed += dt;
			foreach (var c in characters)
			{
				c.activeSkill.Update(dt);
				c.dodge.restCooldown = Math.Max(0f, c.dodge.restCooldown - dt);
				c.allyTeleport.restCooldown = Math.Max(0f, c.allyTeleport.restCooldown - dt);
				UpdateCast(c, dt);
			}
			UpdateRevive(dt);
			foreach (var t in towers) UpdateTower(t, dt);
			output.BattleUpdate();
			// The time-up check runs after this frame's updates. A limit of 0 never ends the game.
			if (time.limit > 0 && time.elapsed >= time.limit)
				End(EndReason.TimeUp);
		}

		/// <summary>Damage from sender to target. Reports the hit, and the death when health runs out.</summary>
		public void Hit(Character sender, Character target, HitData hit)
		{
			// Hits on a dead target are dropped, so Kill runs only once per death.
			if (!IsPlaying || target == null || target.IsDead()) return;
			hit.sender = sender;
			// Damage is clamped to 0..hp: 30 damage on 20 hp takes 20, and negative damage takes
			// 0.
			var delta = target.health.Damage(hit.damage);
			// Only damage actually taken breaks a cast, including a capture.
			if (target.cast.IsCasting() && delta > 0f) CastCancel(target);
			output.OnHit(target, hit);
			output.OnHealthUpdate(target, target.health.hp, (short)-Math.Min(delta, short.MaxValue));
			if (target.IsDead()) Kill(target, hit);
		}

		void Kill(Character target, HitData hit)
		{
			// With Recovery 0, no timer starts and the character stays dead until Revive is
			// called.
			if (target.baseParameter.Recovery > 0)
				reviveTimers[target] = target.baseParameter.Recovery;
			// Only a kill by the other team scores. A Neutral sender adds nothing but still
			// triggers the score report.
			if (hit.sender != null && hit.sender.team != target.team)
			{
				if (hit.sender.team == Team.A) score.aScore++;
				else if (hit.sender.team == Team.B) score.bScore++;
				output.OnUpdateScore(score);
			}
			foreach (var t in towers) t.capturingCharacters.Remove(target);
			output.OnDead(target, hit);
		}

		public void Revive(Character chr)
		{
			reviveTimers.Remove(chr);
			chr.health.Revive();
			if (spawnPoints.ContainsKey(chr.team)) chr.Warp(spawnPoints[chr.team]);
			output.OnRevive(chr);
		}

		void UpdateRevive(float dt)
		{
			// The keys are copied because Revive removes entries during the loop. For example,
			// Recovery 30 revives after 30 seconds of playing time.
			foreach (var c in reviveTimers.Keys.ToList())
			{
				reviveTimers[c] -= dt;
				if (reviveTimers[c] <= 0f) Revive(c);
			}
		}

		/// <summary>Starts a skill: spends mana and cooldown, then hits the target in range.</summary>
		public bool ActiveSkill(Character chr, Character target, short index)
		{
			if (!chr.activeSkill.CanSkillInvoke(this, index)) return false;
			var skill = chr.activeSkill.skills[index];
			chr.activeSkill.Use(index);
			// Mana and cooldown are spent, and true is returned, even when the target is missing,
			// an ally or beyond skill.range.
			if (target != null && target.team != chr.team && chr.position.Distance(target.position) <= skill.range)
				Hit(chr, target, new HitData { damage = Damage(chr, target, skill.damage), isSkill = true });
			return true;
		}

		/// <summary>A normal attack on a target within the attack range.</summary>
		public bool Attack(Character chr, Character target, short attackIndex)
		{
			if (!IsPlaying || chr.IsDead() || !chr.attack.CanComboInput()) return false;
			if (target == null || target.team == chr.team || chr.position.Distance(target.position) > config.attackRange) return false;
			Hit(chr, target, new HitData { damage = Damage(chr, target, 0f) });
			return true;
		}

		static float Damage(Character chr, Character target, float power)
		{
			// Damage is Atk + power - Def/2, with a minimum of 1. Atk 20, power 10 and Def 40 give
			// 10; Def 80 gives 1.
			return Math.Max(1f, chr.baseParameter.Atk + power - target.baseParameter.Def * 0.5f);
		}

		public bool Dodge(Character chr, Vector direction)
		{
			if (!IsPlaying || !chr.dodge.CanDodge()) return false;
			chr.position = new Vector(chr.position.x + direction.x, chr.position.y + direction.y);
			chr.dodge.restCooldown = config.dodgeCooldown;
			return true;
		}

		public void CaptureCastStart(Character chr, Tower tower)
		{
			if (!IsPlaying || chr.IsDead() || tower.team == chr.team) return;
			if (chr.cast.IsCasting()) CastCancel(chr);
			// A capture cast has no end time: it lasts until it is cancelled or the tower is
			// taken. The latest starter sets capturingTeam.
			chr.cast.Start(CastType.Capture, float.MaxValue, tower);
			if (!tower.capturingCharacters.Contains(chr)) tower.capturingCharacters.Add(chr);
			tower.capturingTeam = chr.team;
		}

		public void RecallCastStart(Character chr)
		{
			if (!IsPlaying || chr.IsDead()) return;
			// Any running cast, including a capture, is cancelled first.
			CastCancel(chr);
			chr.cast.Start(CastType.Recall, config.recallTime);
		}

		public void CastCancel(Character chr)
		{
			var tower = chr.cast.tower;
			chr.cast.Stop();
			// The progress is reset only when this character was a capturer, isCapturing is then
			// false and the tower was not yet taken. In that case the old progress is reported,
			// then progress returns to 100 and capturingTeam to Neutral.
			if (tower != null && tower.capturingCharacters.Remove(chr) && !tower.isCapturing && tower.captureProgress > -100f)
			{
				output.OnTowerUpdate(tower, tower.captureProgress, tower.team, tower.capturingCharacters.ToList(), true);
				tower.captureProgress = 100f;
				tower.capturingTeam = Team.Neutral;
			}
		}

		void UpdateCast(Character c, float dt)
		{
			// Only Recall casts count down here. After recallTime seconds, the character warps to
			// its team's spawn point if one is set, and OnCastSuccess is reported either way.
			if (c.cast.castingType != CastType.Recall) return;
			c.cast.restTime -= dt;
			if (c.cast.restTime > 0f) return;
			c.cast.Stop();
			if (spawnPoints.ContainsKey(c.team))
			{
				c.Warp(spawnPoints[c.team]);
				output.OnWarp(c, spawnPoints[c.team]);
			}
			output.OnCastSuccess(c);
		}

		/// <summary>
		/// Capturers without living guardians pull the progress from 100 down to -100: at 0 a held
		/// tower turns neutral, at -100 it belongs to the capturing team.
		/// </summary>
		void UpdateTower(Tower t, float dt)
		{
			// Progress does not move while guardians live or once the tower has been taken at
			// -100.
			if (!t.isCapturing || t.isAnyGuardiansAlive || t.captureProgress <= -100f) return;
			var before = t.captureProgress;
			// Speed scales with the number of capturers: captureSpeed 20 with two capturers over
			// 0.5 s lowers progress by 20.
			t.captureProgress = Math.Max(-100f, before - config.captureSpeed * t.capturingCharacters.Count * dt);
			var chars = t.capturingCharacters.ToList();
			// The neutral step fires once, on the frame progress crosses 0, and only for a tower
			// that has a team.
			if (before > 0f && t.captureProgress <= 0f && t.team != Team.Neutral)
			{
				output.OnTowerUpdate(t, 0f, Team.Neutral, chars, false);
				t.team = Team.Neutral;
			}
			// At -100, the tower passes to the capturing team, the capturers' casts stop and the
			// list is cleared. Progress stays at -100, so the early return blocks further updates.
			if (t.captureProgress <= -100f)
			{
				output.OnTowerUpdate(t, t.captureProgress, t.capturingTeam, chars, false);
				t.team = t.capturingTeam;
				foreach (var c in chars) c.cast.Stop();
				t.capturingCharacters.Clear();
			}
		}
	}

	/// <summary>The game clock in seconds; limit 0 = none.</summary>
	public class GameTime
	{
		public float elapsed;
		public float limit;
		public bool paused;
	}

	/// <summary>Battle rules loaded from the "Config" asset.</summary>
	[Serializable]
	public class GameConfig
	{
		public float gameTime;
		public float attackRange = 3f;
		public float dodgeCooldown = 1f;
		public float recallTime = 5f;
		public float captureSpeed = 20f;
		/// <summary>
		/// Seconds an arena monster waits to revive; SetupMonsterParamsInArena copies this into
		/// each monster's Recovery.
		/// </summary>
		public int arenaMonsterRecovery = 30;
		public AllyTeleportConfig allyTeleport = new AllyTeleportConfig();

		[Serializable]
		public class AllyTeleportConfig
		{
			public float cooldownTime = 30f;
		}
	}

	/// <summary>The options a battle starts with; the arena ignores the user's pause and speed settings.</summary>
	public class BattleOptionSetup
	{
		public readonly bool isArena;

		public BattleOptionSetup(bool isArena) { this.isArena = isArena; }
	}
}
