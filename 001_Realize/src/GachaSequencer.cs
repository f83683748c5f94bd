/// <summary>
/// Marks the gacha presentation's sequencer object; its timeline events look it up to know they play in the gacha.
/// </summary>
public class GachaSequencer : SingletonMonoBehaviour<GachaSequencer>
{
}
