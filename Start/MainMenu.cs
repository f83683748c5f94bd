using System;
using Assets.UI.Button;
using Assets.UI.MoveScene;
using UnityEngine;

namespace Realize.Start
{
    /// <summary>
    /// The player's part on the main menu (MyroomScene): a scene the menu has a button for is opened by pressing that
    /// button (MainMenuControler.sceneNames by MyroomSceneControler.eBtnList id, MyroomUIObject's field of that name);
    /// any other scene is changed to directly.
    /// </summary>
    public static class MainMenu
    {
        /// <summary>The main menu after login is set up (the starts that follow it wait for this).</summary>
        public static bool IsSetUp
        {
            get
            {
                var changer = ChangeNextScene.Instance;
                return changer.IsSetupEnd && !changer.IsChanging && changer.CurrentSceneName == "MyroomScene";
            }
        }

        public static void Open(string scene)
        {
            int id = Array.IndexOf(UnityEngine.Object.FindObjectOfType<MainMenuControler>().sceneNames, scene);
            if (id <= 0)
            {
                ChangeNextScene.Instance.ChangeNext(scene);
                return;
            }
            string name = ((MyroomSceneControler.eBtnList)id).ToString();
            Console.WriteLine("main menu: pressing " + name);
            var button = (UIButton)typeof(MyroomUIObject).GetField(name).GetValue(UnityEngine.Object.FindObjectOfType<MyroomUIObject>());
            button.OnPointerClick(null);
        }
    }
}
