using BehaviorDesigner.Runtime.Tasks;

namespace Realize.Battle.Controller.AI
{
	/// <summary>
	/// An attack task: while the target is within range (outside it with outOfRange) it keeps
	/// attacking (Running); otherwise it ends with Success.
	/// </summary>
	public abstract class RaAttackSkillBase : Action
	{
		public float range = 3f;
		public bool outOfRange;
		public View.Character self;
		public View.Character targetView;

		public override void OnStart()
		{
			if (self == null) self = gameObject.GetComponent<View.Character>();
		}

		public override TaskStatus OnUpdate()
		{
			if (targetView == null || targetView.IsDead() || self.IsDead()) return TaskStatus.Success;
			var inRange = self.model.position.Distance(targetView.model.position) <= range;
			if (inRange == outOfRange) return TaskStatus.Success;
			DoAttackAction();
			return TaskStatus.Running;
		}

		protected abstract void DoAttackAction();
	}
}
