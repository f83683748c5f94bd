namespace Assets.UI.MoveScene
{
    /// <summary>
    /// How the screen fades around a scene change.
    /// </summary>
    public enum FADE_TYPE
    {
        Default = 0,
    }
}
