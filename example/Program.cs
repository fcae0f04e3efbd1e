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
    // each click.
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
                Transform target = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => PathOf(t) == path);
                if (target == null)
                {
                    Console.WriteLine("no active object at " + path);
                    continue;
                }
                Click(target.gameObject);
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
