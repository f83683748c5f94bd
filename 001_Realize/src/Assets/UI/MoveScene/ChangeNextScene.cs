using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.UI.MoveScene
{
    /// <summary>
    /// Scene changes: fade out, the old scene's teardown, load, the new scene's setup, fade in; keeps the back stack.
    /// </summary>
    public class ChangeNextScene : SingletonMonoBehaviour<ChangeNextScene>
    {
        readonly Stack<string> prevStack = new Stack<string>();

        /// <summary>BGM of the scene being set up (a scene may set it in its setup).</summary>
        public string SceneBGM { get; set; }

        public string CurrentSceneName { get; private set; }
        SceneControlerBase currentScene;
        public bool IsChanging { get; private set; }
        public bool IsSetupEnd { get; private set; }
        public IEnumerable<string> PrevStack { get { return prevStack; } }

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        public void ChangeNext(string sceneName, bool addStack = true, FADE_TYPE fadeIn = FADE_TYPE.Default, FADE_TYPE fadeOut = FADE_TYPE.Default)
        {
            // A change already running wins; a second request in the meantime is dropped.
            if (IsChanging)
            {
                Debug.LogWarning("ChangeNext(" + sceneName + ") ignored: changing to another scene");
                return;
            }
            IsChanging = true;
            StartCoroutine(ChangeProc(sceneName, addStack, fadeIn, fadeOut));
        }

        public void ClearPrevStack()
        {
            prevStack.Clear();
        }

        IEnumerator ChangeProc(string sceneName, bool addStack, FADE_TYPE fadeIn, FADE_TYPE fadeOut)
        {
            var fade = SingletonMonoBehaviour<FadeController>.Instance;
            yield return fade.FadeOut(fadeOut);
            if (currentScene != null)
            {
                yield return currentScene.EndSceneUnique();
            }
            if (addStack && !string.IsNullOrEmpty(CurrentSceneName))
            {
                prevStack.Push(CurrentSceneName);
            }
            currentScene = null;
            IsSetupEnd = false;
            SceneBGM = null;
            Debug.Log("ChangeNextScene: load " + sceneName);
            SceneManager.LoadScene(sceneName);
            // The new scene's controller calls SetupScene from its Start; a scene without one is set up once loaded.
            yield return null;
            yield return null;
            if (currentScene == null && UnityEngine.Object.FindObjectOfType<SceneControlerBase>() == null)
            {
                CurrentSceneName = sceneName;
                IsSetupEnd = true;
            }
            yield return new WaitUntil(() => IsSetupEnd);
            yield return fade.FadeIn(fadeIn);
            IsChanging = false;
        }

        /// <summary>
        /// Runs a scene controller's setup; called by the controller when its scene starts.
        /// </summary>
        public IEnumerator SetupScene(SceneControlerBase scene)
        {
            currentScene = scene;
            CurrentSceneName = SceneManager.GetActiveScene().name;
            IsSetupEnd = false;
            yield return scene.SetupSceneUnique();
            IsSetupEnd = true;
            Debug.Log("ChangeNextScene: " + CurrentSceneName + " set up" + (string.IsNullOrEmpty(SceneBGM) ? "" : ", BGM " + SceneBGM));
        }
    }
}
