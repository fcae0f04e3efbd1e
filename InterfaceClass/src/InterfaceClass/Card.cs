using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass
{
    public class Card
    {
        public GameObject gc;
        public Text titleLb;
        public Text contentLb;
        public Image image;

        public Card(GameObject gameObject)
        {
            gc = gameObject;
            titleLb = gameObject.transform.Find("titleLb").GetComponent<Text>();
            contentLb = gameObject.transform.Find("contentLb").GetComponent<Text>();
            image = gameObject.transform.Find("image").GetComponent<Image>();
            gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
        }

        public virtual void OnClick()
        {
        }

        protected static string _0g116dB(long value)
        {
            return value.ToString();
        }
    }
}
