using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class ConfirmDialog
    {
        public GameObject Root;
        public Text titleLb;
        public Text contentLb;
        public Button button1;
        public Button button2;
        private bool closeOnClick;

        public ConfirmDialog(bool closeOnClick)
        {
            this.closeOnClick = closeOnClick;
            Root = UnityEngine.Object.Instantiate((GameObject)Resources.Load("ConfirmDialog"));
            Root.SetActive(false);
            titleLb = Root.transform.Find("titleLb").GetComponent<Text>();
            contentLb = Root.transform.Find("contentLb").GetComponent<Text>();
            button1 = Root.transform.Find("Button1").GetComponent<Button>();
            button2 = Root.transform.Find("Button2").GetComponent<Button>();
            button2.gameObject.SetActive(false);
        }

        public void SetContent(string content)
        {
            contentLb.text = content;
        }

        public void SetTitleAndContent(string title, string content)
        {
            titleLb.text = title;
            contentLb.text = content;
        }

        public void Show()
        {
            Root.SetActive(true);
        }

        public void SetButton1Action(UnityAction call)
        {
            AddAction(button1, call);
        }

        public void SetButton2Action(UnityAction call)
        {
            button2.gameObject.SetActive(true);
            AddAction(button2, call);
        }

        public void ShowButton2()
        {
            button2.gameObject.SetActive(true);
        }

        public void Close()
        {
            UnityEngine.Object.Destroy(Root);
        }

        private void AddAction(Button button, UnityAction call)
        {
            button.onClick.AddListener(call);
            if (closeOnClick)
            {
                button.onClick.AddListener(Close);
            }
        }
    }
}
