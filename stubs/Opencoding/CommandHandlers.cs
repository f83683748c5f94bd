// Stand-in for Opencoding's CommandHandlerSystem (in-game debug console commands): keeps the registered handler objects; no console runs them.
using System.Collections.Generic;

namespace Opencoding.CommandHandlerSystem
{
    public static partial class CommandHandlers
    {
        static readonly List<object> handlers = new List<object>();
        public static void RegisterCommandHandlers(object handler) { if (!handlers.Contains(handler)) handlers.Add(handler); }
        public static void UnregisterCommandHandlers(object handler) => handlers.Remove(handler);
    }
}
