// Stand-in for Opsive Behavior Designer's runtime: Task/Action with its lifecycle calls, TaskStatus and the task attributes.
using System;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    public abstract partial class Task
    {
        public UnityEngine.GameObject gameObject { get; set; }
        public UnityEngine.Transform transform => gameObject?.transform;
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() => TaskStatus.Success;
        public virtual void OnEnd() { }
        public virtual void OnReset() { }
    }
    public abstract partial class Action : Task { }

    [AttributeUsage(AttributeTargets.Class)] public partial class TaskCategoryAttribute : Attribute { public TaskCategoryAttribute(string category) { Category = category; } public string Category { get; } }
    [AttributeUsage(AttributeTargets.Class)] public partial class TaskDescriptionAttribute : Attribute { public TaskDescriptionAttribute(string description) { Description = description; } public string Description { get; } }
}

namespace BehaviorDesigner.Runtime
{
    public partial class Behavior : UnityEngine.MonoBehaviour { }
}
