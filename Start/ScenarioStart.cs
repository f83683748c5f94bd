using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.UI.MoveScene;
using Newtonsoft.Json;
using Realize.Scenario;
using Realize.Scenario.Data;
using Realize.Scenario.Resource;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Start
{
    /// <summary>
    /// The scenario menu's part (the menu is not in the first commit): once ScenarioScene is set up (opened after the main
    /// menu, as --then opens a scene), the chapter is read from the data folder, the text asset
    /// Resources/Scenario/scechap_ID (JSON of ScenarioChapterData; the shipped one is copied there when missing), and
    /// played with ScenarioManager.Play. Frame also does the player's part and prints it: a tap once a message is typed
    /// out (its next icon shows), the first choice, the close button of a reward window.
    /// </summary>
    public static class ScenarioStart
    {
        public static string ChapterId;
        static ScenarioManager playing;
        static readonly HashSet<ScenarioMessageSet> read = new HashSet<ScenarioMessageSet>();

        /// <summary>Called once per frame by the program.</summary>
        public static void Frame()
        {
            var changer = ChangeNextScene.Instance;
            if (ChapterId == null || !changer.IsSetupEnd || changer.CurrentSceneName != ScenarioScene.Name) return;
            var manager = SingletonMonoBehaviour<ScenarioManager>.Instance;
            if (manager != playing)
            {
                playing = manager;
                manager.StartCoroutine(Play(manager));
                return;
            }

            var message = SingletonMonoBehaviour<ScenarioResourceMessage>.Instance;
            foreach (var set in message.balloonRoot.GetComponentsInChildren<ScenarioMessageSet>())
            {
                if (read.Contains(set) || !set.transform.Find("nextIcon").gameObject.activeSelf) continue;
                read.Add(set);
                Console.WriteLine("message: " + set.GetSpeakerText().text + ": " + set.GetMessageText().text);
                manager.transform.Find("Screen").GetComponent<Button>().OnPointerClick(null);
            }
            var choice = message.selectorButtonList.FirstOrDefault(b => b.gameObject.activeInHierarchy);
            if (choice != null && !message.selectorWindow.IsProcess())
            {
                // Pressed before the window takes presses, it stays up; then the press is tried again next frame.
                choice.GetComponent<Button>().OnPointerClick(null);
                if (!choice.gameObject.activeSelf) Console.WriteLine("choice: " + choice.GetComponentInChildren<Text>(true).text + " (jump " + choice.jumpId + ")");
            }
            foreach (var close in SingletonMonoBehaviour<ScenarioResourceEffect>.Instance.systemEffectRoot.GetComponentsInChildren<Button>())
            {
                var window = close.transform.parent;
                Console.WriteLine("reward: " + window.name + " " + string.Join(" / ", window.GetComponentsInChildren<Text>().Select(t => t.text)));
                close.OnPointerClick(null);
            }
        }

        static IEnumerator Play(ScenarioManager manager)
        {
            string path = "Scenario/scechap_" + ChapterId;
            string file = Path.Combine(EngineHost.DataPath, "Resources", path);
            string shipped = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            var asset = Resources.Load<TextAsset>(path);
            if (asset == null && File.Exists(shipped))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.Copy(shipped, file + ".json");
                asset = Resources.Load<TextAsset>(path);
            }
            if (asset == null) throw new FileNotFoundException("scenario chapter not found: " + file + ".*");
            var chapter = JsonConvert.DeserializeObject<ScenarioChapterData>(asset.text);
            Console.WriteLine("scenario: chapter " + ChapterId + ", " + chapter.messageList.Count + " messages, " + chapter.actionList.Count + " actions");
            yield return manager.Play(chapter);
            Console.WriteLine("scenario: chapter " + ChapterId + " played to the end");
        }
    }
}
