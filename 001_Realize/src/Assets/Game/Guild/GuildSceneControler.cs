/// <summary>
/// Root of the guild scene: lets ChangeNextScene finish its change; GuildTop runs the scene.
/// </summary>
public class GuildSceneControler : SceneControlerBase
{
}
