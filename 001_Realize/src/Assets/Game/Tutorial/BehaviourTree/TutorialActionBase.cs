/*
 * Base for the tutorial's behaviour-tree actions: OnStart fetches the running tutorial flow before
 * calling DoOnStart, and subclasses override DoOnUpdate, which by default succeeds at once.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace Assets.Game.Tutorial.BehaviourTree
{
    /// <summary>
    /// Behaviour-tree task of the tutorial; parentControl is the running tutorial flow.
    /// </summary>
    public abstract class TutorialActionBase : Action
    {
        protected TutorialStartupFlow parentControl;

        public override void OnStart()
        {
            // Read again on each start; it is null when no tutorial flow exists.
            parentControl = TutorialStartupFlow.Instance;
            DoOnStart();
        }

        public override TaskStatus OnUpdate()
        {
            return DoOnUpdate();
        }

        protected virtual void DoOnStart()
        {
        }

        protected virtual TaskStatus DoOnUpdate()
        {
            return TaskStatus.Success;
        }
    }
}
