using UnityEngine;
using Realize.Battle.Model;
using Realize.Battle.Effect;

namespace Realize.Battle.View
{
	/// <summary>
	/// The scene object of a battle character. It follows its model's position and carries the
	/// view-side settings (dead effect, attack flash, AI).
	/// </summary>
	public class Character : MonoBehaviour
	{
		public Model.Character model;
		public Parameter localParam;
		public BehaviourTreeAIControl btAiControl;
		public BattleEffectType deadEffectType = BattleEffectType.MonsterDead;
		public bool emitDeadEffectOnDeadStart;
		public bool enableAttackFlash = true;
		public bool willRendered = true;
		public float headHeight = 2f;
		public int currentWeaponRarity;
		public HitData deadHitData;
		[System.NonSerialized] public Transform mTrans;
		public CharacterMove move;
		public CharacterCast cast;

		void Awake()
		{
			move = new CharacterMove(this);
			cast = new CharacterCast(this);
		}

		/// <summary>Binds the view to its model (set by LocalBattle.EntryCharacter) and places it.</summary>
		public void Init()
		{
			mTrans = transform;
			localParam = model.baseParameter;
			model.view = this;
			if (btAiControl == null)
				btAiControl = GetComponent<BehaviourTreeAIControl>() ?? gameObject.AddComponent<BehaviourTreeAIControl>();
			SyncTransform();
		}

		public Team team { get { return model.team; } }

		public bool IsDead() { return model == null || model.IsDead(); }

		public Vector3 GetHeadPos() { return transform.position + Vector3.up * headHeight; }

		void Update()
		{
			if (model == null) return;
			move.Update(Time.deltaTime);
			SyncTransform();
		}

		void SyncTransform()
		{
			transform.position = model.position.ToVector3(transform.position.y);
		}
	}

	/// <summary>Moves a character toward its destination at speed (units/s): the model's position is the truth, the transform follows.</summary>
	public class CharacterMove
	{
		readonly Character view;
		public Vector3? destination;
		public float speed = 5f;

		public CharacterMove(Character view) { this.view = view; }

		public void SetDestination(Vector3 position) { destination = position; }

		internal void Update(float dt)
		{
			if (destination == null || view.model.IsDead()) return;
			var to = Model.Vector.FromVector3(destination.Value);
			var pos = view.model.position;
			var d = pos.Distance(to);
			var step = speed * dt;
			if (d <= step)
			{
				view.model.position = to;
				destination = null;
			}
			else
				view.model.position = new Model.Vector(pos.x + (to.x - pos.x) * step / d, pos.y + (to.y - pos.y) * step / d);
		}

		public void Warp(Alignment alignment)
		{
			destination = null;
			view.model.Warp(alignment);
			view.transform.position = alignment.position.ToVector3(view.transform.position.y);
		}
	}

	/// <summary>The cast state of a character as the view sees it.</summary>
	public class CharacterCast
	{
		readonly Character view;

		public CharacterCast(Character view) { this.view = view; }

		public Model.Character.Cast model { get { return view.model.cast; } }
	}
}
