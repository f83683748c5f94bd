// Stand-in for the client's wrapper of the SmartBeat crash-report SDK (no SDK here: the ids are kept and logged).
public class RealizeSmartBeatManager
{
    public static RealizeSmartBeatManager Instance { get; } = new RealizeSmartBeatManager();

    public string Uuid { get; private set; }
    public string UserId { get; private set; }

    public void init(string uuid, string userId)
    {
        Uuid = uuid;
        UserId = userId;
        UnityEngine.Debug.Log("SmartBeat: uuid " + uuid + ", user id " + userId);
    }
}
