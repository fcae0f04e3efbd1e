using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass{
	public class MainSceneItem
	{
		public XmlNode node;
		public Image image;
		public Text label;
		public Text vipLb;

		public MainSceneItem(XmlNode node, float width)
		{
			this.node = node;
			GameObject obj = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load(GetType().Name));
			RectTransform rect = obj.GetComponent<RectTransform>();
			rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
			image = obj.transform.Find("Image").GetComponent<Image>();
			label = obj.transform.Find("Text").GetComponent<Text>();
			label.text = node.Attributes["text"].Value;
			vipLb = obj.transform.Find("vipLb").GetComponent<Text>();
			vipLb.gameObject.SetActive(false);
			obj.GetComponent<Button>().onClick.AddListener(OnPressed);
		}

		public virtual void OnPressed()
		{
		}
	}
}
