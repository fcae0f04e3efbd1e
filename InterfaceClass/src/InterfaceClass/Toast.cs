/*
 * Shows a short text notice that fades away and then destroys itself. The constructor instantiates
 * a prefab from Resources under a named parent object, finds its label, and calls ShowError or
 * ShowMessage, which differ only in label colour. Both start matching fade tweens on the
 * background image and the label, and the background tween's completion destroys the instance.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public partial class Toast
    {
        public GameObject Root;

        public DOTweenAnimation Animation;
        public Text Label;

        public void ShowError(string message)
        {
            Label.color = Color.red;
            Root.SetActive(true);
            Label.text = message;
            float duration = 0.8f;
            // Messages over 15 characters get 1.5 seconds instead of 0.8. The same value is both
            // the delay and the fade length, so a 20-character message is gone after about 3
            // seconds and a 10-character one after about 1.6.
            if (message.Length > 15)
            {
                duration = 1.5f;
            }

            Root.GetComponent<Image>().DOFade(0, duration).SetDelay(duration).SetEase(Ease.InQuart).OnComplete(DestroyRoot);
            Label.DOFade(0, duration).SetDelay(duration).SetEase(Ease.InQuart);
        }

        public void ShowMessage(string message)
        {
            Label.color = Color.white;
            Root.SetActive(true);
            Label.text = message;
            float duration = 0.8f;
            if (message.Length > 15)
            {
                duration = 1.5f;
            }

            Root.GetComponent<Image>().DOFade(0, duration).SetDelay(duration).SetEase(Ease.InQuart).OnComplete(DestroyRoot);
            Label.DOFade(0, duration).SetDelay(duration).SetEase(Ease.InQuart);
        }

        private static GameObject CreateRoot(Transform parent)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate((GameObject)Resources.Load(_0g116dB(1459684625)));
            // Passing false keeps the prefab's local layout relative to the new parent instead of
            // its world position.
            gameObject.transform.SetParent(parent, false);
            return gameObject;
        }

        private void DestroyRoot()
        {
            UnityEngine.Object.Destroy(Root);
        }

        public Toast(string message, bool isError = false)
        {
            Transform transform = GameObject.Find(_0g116dB(264554167)).transform;
            Root = CreateRoot(transform);
            Transform transform2 = Root.transform;
            Label = transform2.Find(_0g116dB(20865)).GetComponent<Text>();

            Animation = transform2.GetComponent<DOTweenAnimation>();

            if (isError)
            {
                ShowError(message);
            }
            else
            {
                ShowMessage(message);
            }
        }
    }
}
