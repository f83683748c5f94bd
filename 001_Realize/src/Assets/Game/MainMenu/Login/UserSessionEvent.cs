using UnityEngine.Events;

namespace Assets.Game.MainMenu.Login
{
    /// <summary>
    /// Login step events; the argument is the step name.
    /// </summary>
    public class UserSessionEvent : UnityEvent<string>
    {
    }
}
