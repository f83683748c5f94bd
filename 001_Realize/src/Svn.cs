using UnityEngine;

/// <summary>
/// The working copy revision the build was made from, kept by the build in Resources/svn_revision.
/// </summary>
public static class Svn {
    public static string GetRevision() {
        var asset = Resources.Load<TextAsset>("svn_revision");
        string text = asset != null ? asset.text : null;
        return string.IsNullOrEmpty(text) ? "unknown" : text.Trim();
    }
}
