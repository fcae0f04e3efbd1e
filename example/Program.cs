using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    // Starts the main scene, then clicks the objects named by the arguments (paths such as
    // "Menu/GameManager13"), one after another, printing the screen after the start and after
    // each click. "Escape" presses the back key; "path=text" types the text into the input field
    // at the path and leaves it.
    public static class Program
    {
        public static void Main(string[] args)
        {
            MainScene.Start();
            Host.RunFrame();
            Print();
            foreach (string path in args)
            {
                Console.WriteLine("> " + path);
                if (path == "Escape")
                {
                    Host.PressKey(KeyCode.Escape);
                    Host.RunFrame();
                    Host.RunFrame();
                    Print();
                    continue;
                }
                string[] typed = path.Split('=', 2);
                Transform target = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => PathOf(t) == typed[0]);
                if (target == null)
                {
                    Console.WriteLine("no active object at " + typed[0]);
                    continue;
                }
                if (typed.Length == 2)
                {
                    InputField input = target.GetComponent<InputField>();
                    input.text = typed[1];
                    input.onEndEdit.Invoke(typed[1]);
                }
                else
                {
                    Click(target.gameObject);
                }
                Host.FlushDestroys();
                Print();
                Host.RunFrame();
            }
        }

        private static void Click(GameObject target)
        {
            Toggle toggle = target.GetComponents<Toggle>().FirstOrDefault();
            if (toggle != null)
            {
                toggle.isOn = !toggle.isOn;
                return;
            }
            target.GetComponent<Button>().onClick.Invoke();
        }

        private static void Print()
        {
            Console.WriteLine("[scene \"" + SceneManager.GetActiveScene().name + "\"]");
            foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            {
                Text text = t.GetComponents<Text>().FirstOrDefault();
                TMP_Text tmp = t.GetComponents<TMP_Text>().FirstOrDefault();
                if (text != null || tmp != null)
                {
                    Console.WriteLine("  " + PathOf(t) + ": " + (text != null ? text.text : tmp.text));
                }
            }
        }

        private static string PathOf(Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }
    }
}
