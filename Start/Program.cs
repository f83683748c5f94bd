using System;
using System.Collections.Generic;
using Assets.API.User;
using Assets.Game.Common;
using Assets.Game.MainMenu.Login;
using Assets.UI.MoveScene;
using Realize.Net.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Realize.Start
{
    /// <summary>
    /// Unity's part of a run: data path, the master DB (built from the seed if missing), the boot scene's persistent
    /// objects, the scene builders, the title scene, then frames until the given frame count (or Application.Quit).
    /// Exits 1 if login failed, the --then scene has no builder or was not set up, or an exception escaped a frame or a coroutine.
    /// Arguments: [--data DIR] [--then SCENE] [--frames N] [--name NEWUSER] [--quest ID] [--arena BATTLEID] [--scenario ID]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string then = null, name = null;
            int frames = 3000;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--data": EngineHost.DataPath = args[i + 1]; break;
                    case "--then": then = args[i + 1]; break;
                    case "--frames": frames = int.Parse(args[i + 1]); break;
                    case "--name": name = args[i + 1]; break;
                    case "--quest": QuestStart.Begin(int.Parse(args[i + 1])); break;
                    case "--arena": ArenaStart.battleId = int.Parse(args[i + 1]); break;
                    case "--scenario": then = ScenarioScene.Name; ScenarioStart.ChapterId = args[i + 1]; break;
                    default: Console.Error.WriteLine("usage: Start [--data DIR] [--then SCENE] [--frames N] [--name NEWUSER] [--quest ID] [--arena BATTLEID] [--scenario ID]"); return 2;
                }
            }

            if (then != null && !Scenes.Builders.ContainsKey(then))
            {
                Console.Error.WriteLine("no builder for scene " + then + " (Start/Scenes.cs)");
                return 1;
            }

            var scenes = new List<string>();
            var errors = new List<string>();
            string exception = null;
            Application.logMessageReceived += (text, stack, type) => { if (type == LogType.Exception && exception == null) exception = text; };
            MasterSeed.Build();
            Boot(errors);
            Scenes.RegisterAll();
            ArenaStart.Begin();
            SceneManager.LoadScene(ErrorSettings.GO_TO_TITLE_SCENE);

            var changer = ChangeNextScene.Instance;
            bool menuDone = false;
            UserCreate entered = null;
            LoginSession watched = null;
            var steps = new List<string>();
            int frame = 0;
            for (; frame < frames && !EngineHost.QuitRequested; frame++)
            {
                try { EngineHost.Step(); }
                catch (Exception e) { Debug.LogException(e); break; }
                // Game time is fixed per frame; the short sleep lets the server's answers arrive between frames.
                System.Threading.Thread.Sleep(1);
                if (changer.IsSetupEnd && (scenes.Count == 0 || scenes[scenes.Count - 1] != changer.CurrentSceneName))
                {
                    scenes.Add(changer.CurrentSceneName);
                }
                var title = UnityEngine.Object.FindObjectOfType<TitleSceneControler>();
                if (title != null && title.Session != null && title.Session != watched)
                {
                    watched = title.Session;
                    watched.onRequest.AddListener(steps.Add);
                    watched.onSucceeded.AddListener(step => steps.Add(step + " succeeded"));
                }
                // A device with no saved UUID gets the entry form: the player's part, typing a name and pressing create.
                var form = UnityEngine.Object.FindObjectOfType<UserCreate>();
                if (form != null && form != entered && form.gameObject.activeInHierarchy)
                {
                    entered = form;
                    var field = form.transform.Find("Field").GetComponent<UnityEngine.UI.InputField>();
                    if (name != null) field.text = name;
                    Console.WriteLine("new user: " + field.text);
                    form.transform.Find("Button").GetComponent<Assets.UI.Button.UIButton>().OnPointerClick(null);
                }
                // After login, once the main menu is set up: the start asked for.
                if (!menuDone && MainMenu.IsSetUp)
                {
                    menuDone = true;
                    if (then != null) MainMenu.Open(then);
                }
                ScenarioStart.Frame();
            }
            EngineHost.Quit();

            Console.WriteLine("frames run: " + frame);
            Console.WriteLine("scenes set up: " + string.Join(", ", scenes));
            Console.WriteLine("login steps: " + string.Join(", ", steps));
            Console.WriteLine("failed requests: " + (errors.Count == 0 ? "none" : string.Join(", ", errors)));
            var dialog = Assets.UI.Dialog.DialogControler.Instance.CurrentDialog;
            Console.WriteLine("open dialog: " + (dialog == null ? "none" : dialog.Id + " " + dialog.titleText.text + " " + dialog.messageText.text));
            Console.WriteLine("logged in: " + ApiUser.Instance.isLoginFlow + ", user " + ApiUser.Instance.GetPublicId()
                + ", " + ApiUser.Instance.GetTHeros().Count + " heroes, " + ApiUser.Instance.GetTWeapons().Count + " weapons");
            Console.WriteLine("first exception: " + (exception ?? "none"));
            return ApiUser.Instance.isLoginFlow && (then == null || scenes.Contains(then)) && exception == null ? 0 : 1;
        }

        /// <summary>The boot scene's objects, kept across scene loads.</summary>
        static void Boot(List<string> errors)
        {
            var api = ApiClient.Instance;
            UnityEngine.Object.DontDestroyOnLoad(api.gameObject);
            api.connectionError.AddListener(r => errors.Add(r.path + " (connection error)"));
            api.serverError.AddListener(r => errors.Add(r.path + " (" + r.error.ErrorCode + ")"));
            foreach (var obj in new MonoBehaviour[]
            {
                ChangeNextScene.Instance, FadeController.Instance, Assets.UI.Dialog.DialogControler.Instance,
                UIControler.Instance, Assets.UI.Button.UIButtonController.Instance, Assets.UI.Icon.UIIconController.Instance,
                ApiUser.Instance, Realize.Net.Master.MasterDataCache.Instance,
                Assets.Game.Common.Notification.PushManager.Instance, Assets.UI.Mission.MissionController.Instance,
            })
            {
                UnityEngine.Object.DontDestroyOnLoad(obj.gameObject);
            }
        }
    }
}
