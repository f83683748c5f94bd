// Stand-in for the client's wrapper of the PartyTrack ad-tracking SDK (no SDK here: the user id is kept and logged).
public class PartyTrackManager
{
    public static PartyTrackManager Instance { get; } = new PartyTrackManager();

    public string UserId { get; private set; }

    public void SendUserId(string userId)
    {
        UserId = userId;
        UnityEngine.Debug.Log("PartyTrack: user id " + userId);
    }
}
