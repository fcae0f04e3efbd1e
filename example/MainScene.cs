using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    // The host's part of the scenes, which are not written: the main scene holds MainManager and
    // the objects its scripts find; every other scene is the page scene, where GameManagerHelper
    // adds the page named by GameManagerHelper.ScriptName.
    public static class MainScene
    {
        public const string Name = "";

        public static void Start()
        {
            Host.Reset();
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name == Name)
                {
                    Build();
                }
                else
                {
                    new GameObject("GameManagerHelper").AddComponent<GameManagerHelper>();
                    new GameObject("").AddComponent<MusicManager>();
                    new GameObject("KeyboardManager").AddComponent<KeyboardManager>();
                }
            };
            Build();
        }

        private static void Build()
        {
            GameObject manager = new GameObject("MainManager");
            GameObject setPhone = new GameObject("SetPhoneWindow");
            setPhone.transform.SetParent(manager.transform, false);
            setPhone.SetActive(false);
            SetPhoneWindowCtrl setPhoneWindow = setPhone.AddComponent<SetPhoneWindowCtrl>();
            setPhoneWindow.inputs = new InputField[4];
            for (int i = 0; i < setPhoneWindow.inputs.Length; i++)
            {
                GameObject input = new GameObject("input" + i);
                input.transform.SetParent(setPhone.transform, false);
                setPhoneWindow.inputs[i] = input.AddComponent<InputField>();
            }
            manager.AddComponent<MainManager>();
            new GameObject("").AddComponent<MusicManager>();
            new GameObject("PermissionWindow").AddComponent<PermissionWindowCtrl>();
        }
    }
}
