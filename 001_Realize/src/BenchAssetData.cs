using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The asset a bench run shows: a prefab under Resources placed on the grid, or a whole scene.
/// </summary>
[Serializable]
public class BenchAssetData {
    public string assetName = string.Empty;
    public bool isScene;
    GameObject prefab;

    public bool isEmpty {
        get { return string.IsNullOrEmpty(assetName); }
    }

    public IEnumerator Load() {
        if (isScene) {
            yield return SceneManager.LoadSceneAsync(assetName, LoadSceneMode.Additive);
        } else {
            var req = Resources.LoadAsync<GameObject>(assetName);
            yield return req;
            prefab = req.asset as GameObject;
            if (prefab == null) Debug.LogError("BenchAssetData: no asset " + assetName);
        }
    }

    public GameObject Instantiate(Vector3 pos, Quaternion rot) {
        if (prefab == null) return null;
        return UnityEngine.Object.Instantiate(prefab, pos, rot);
    }
}
