/*
 * Sets up and runs one benchmark pass. CreateAndStartBench makes a persistent builder object and
 * loads the test scene. The builder's Start coroutine resets the shared BenchTimer, waits for that
 * scene, places the test asset, counts down and starts the benchmark. Update ends the run once the
 * timer holds measureCount reports: it stores the timer in BenchResult, destroys the placed
 * objects and itself, and returns to the menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class BenchTestObjectBuilder : MonoBehaviour {
    private const string testSceneName = "_BenchTestScene";
    string testTitle = string.Empty;
    BenchAssetData testAsset = new BenchAssetData();
    BenchMeasureSettingsData measureSetting = new BenchMeasureSettingsData();
    readonly List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Awake sets this to 2, so the countdown lasts two one-second steps; while it is above zero,
    /// OnGUI shows it instead of progress.
    /// </summary>
    int benchCountDown = 3;

    //
    // Static Methods
    //
    public static void CreateAndStartBench(string testTitle, BenchAssetData testAsset, BenchMeasureSettingsData settingData) {
        var objBuilder = new GameObject("BenchTestObjectBuilder");
        objBuilder.transform.position = Vector3.zero;
        objBuilder.transform.rotation = Quaternion.identity;
        objBuilder.transform.localScale = Vector3.one;

        // AddComponent runs Awake at once, but Start runs later, so the fields set next are in
        // place when Start reads measureSetting.
        BenchTestObjectBuilder compObjBuilder = objBuilder.AddComponent<BenchTestObjectBuilder>();
        compObjBuilder.testTitle = testTitle;
        compObjBuilder.testAsset = testAsset;
        compObjBuilder.measureSetting = settingData;

        UnityEngine.Object.DontDestroyOnLoad(objBuilder); // シーン切り替えでも保持させる

        // シーン切り替え
        SceneManager.LoadScene(testSceneName);
    }

    //
    // MonoBehaviour Methods
    //
    void Awake() {
        benchCountDown = 2;
    }

    IEnumerator Start() {
        // Update runs every frame during the waits below and reads the timer's report count, so
        // the reset must come first.
        TimerReset();
        // 計測用シーンに切り替わったら
        yield return new WaitUntil(() => SceneManager.GetActiveScene().name == testSceneName);
        // オブジェクト生成
        yield return BuildObjects();
        // カウントダウン
        while (benchCountDown > 0) {
            yield return new WaitForSeconds(1f);
            benchCountDown--;
        }
        // 計測開始
        StartBenchmark();
    }

    void OnGUI() {
        GUI.Label(new Rect(100f, 30f, 512f, 20f), testTitle);
        if (benchCountDown > 0) {
            GUI.Label(new Rect(100f, 50f, 512f, 20f), "count down: " + benchCountDown);
        }
        else {
            GUI.Label(new Rect(100f, 50f, 512f, 20f), string.Format("measure {0}/{1}", TimerMeasureNum(), measureSetting.measureCount));
        }
    }

    void Update() {
        // A measureCount of zero or less never ends the run here.
        if (measureSetting.measureCount > 0 && TimerMeasureNum() >= measureSetting.measureCount) {
            TimerReport(testTitle);
            Dispose();
            // Destroying the builder also removes the floor, its child; Dispose covers only the
            // placed instances.
            UnityEngine.Object.Destroy(this.gameObject);
            Bench.BackToMenuScene();
        }
    }

    //
    // Methods
    //
    private IEnumerator BuildObjects() {
        // These cases end the coroutine without loading anything or unloading unused assets.
        if (measureSetting.zRowNum < 1 || measureSetting.xColNum < 1 || testAsset == null) yield break;

        if (testAsset.isEmpty) {
            Debug.Log("----- empty testAsset");
            yield break;
        }

        if (testAsset.isScene) {
            // シーン配置
            yield return StartCoroutine(testAsset.Load());
        }
        else {
            // 地面
            float minx = Mathf.Min(measureSetting.topLeft.x, measureSetting.bottomRight.x);
            float miny = Mathf.Min(measureSetting.topLeft.y, measureSetting.bottomRight.y);
            float minz = Mathf.Min(measureSetting.topLeft.z, measureSetting.bottomRight.z);
            float wx = Mathf.Abs(measureSetting.topLeft.x - measureSetting.bottomRight.x);
            float wz = Mathf.Abs(measureSetting.topLeft.z - measureSetting.bottomRight.z);
            CreateFloor(wx, wz, new Color(.5f, .5f, .5f, 1f));
            // アセット読み込み
            yield return StartCoroutine(testAsset.Load());
            // オブジェクト配置
            for (int iz = 0; iz < measureSetting.zRowNum; iz++) {
                // Dividing by count-1 puts the first and last objects on the edges: x from -10 to
                // 10 with xColNum 3 steps by 10, giving -10, 0, 10. Max(1, ...) keeps a single row
                // or column from dividing by zero and places it at the min edge.
                float z = (float)iz * wz / Mathf.Max(1, measureSetting.zRowNum - 1) + minz;
                for (int ix = 0; ix < measureSetting.xColNum; ix++) {
                    float x = (float)ix * wx / Mathf.Max(1, measureSetting.xColNum - 1) + minx;
                    var pos = new Vector3(x, miny, z);
                    var obj = testAsset.Instantiate(pos, Quaternion.identity);
                    if (obj != null) objects.Add(obj);
                }
            }
        }

        // Waits for the unload to finish before Start begins the countdown.
        yield return Resources.UnloadUnusedAssets();
    }

    void CreateFloor(float _wx, float _wz, Color col) {
        // Half extents put the quad's center at its own origin, and the object is placed at world
        // origin.
        var wx = _wx * .5f;
        var wz = _wz * .5f;
        var mesh = new Mesh();
        mesh.name = "FloorPlane";
        mesh.vertices = new Vector3[] {
            new Vector3(-wx, 0f, -wz), 
            new Vector3( wx, 0f, -wz), 
            new Vector3(-wx, 0f,  wz), 
            new Vector3( wx, 0f,  wz), 
        };
        // Both triangles wind clockwise seen from +y, Unity's front-face order, so the floor faces
        // up.
        mesh.triangles = new int[] {
            1, 0, 2,
            1, 2, 3
        };
        mesh.RecalculateNormals();

        var objFloor = new GameObject("FloorPlane", typeof(MeshRenderer), typeof(MeshFilter));
        objFloor.transform.SetParent(this.gameObject.transform);

        objFloor.transform.position = Vector3.zero;
        objFloor.transform.rotation = Quaternion.identity;
        objFloor.transform.localScale = Vector3.one;
        objFloor.GetComponent<MeshFilter>().mesh = mesh;

        var render = objFloor.GetComponent<MeshRenderer>();
        var material = new Material(Shader.Find("Unlit/Color"));
        material.SetColor("_Color", col);
        render.material = material;
    }

    void Dispose() {
        foreach (var obj in objects) {
            UnityEngine.Object.Destroy(obj);
        }
        objects.Clear();
    }

    void StartBenchmark() {
        Debug.Log("BenchTestObjectBuilder.StartBenchmark:" + testTitle);
        BenchSceneMain game = BenchSceneMain.BenchStart();
        game.showGUI = false;
    }

    //
    // BenchTimer operation
    //
    void TimerReset() {
        BenchTimer.ClearInstance();
        BenchTimer.Instance.dumpLog = false;
        BenchTimer.Instance.SetMeasureFrameNum(this.measureSetting.measureFrameNum);
    }

    int TimerMeasureNum() {
        // Both the progress label and the end check in Update count these reports.
        return BenchTimer.Instance.reportList.Count;
    }

    void TimerReport(string title) {
        // Stores the timer under the test title before Update destroys this builder.
        BenchResult.Instance.AddTimerData(title, BenchTimer.Instance);
        Debug.Log("BenchTestObjectBuilder.TimerReport:" + testTitle);
    }
}
