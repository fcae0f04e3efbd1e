using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass{
	public class MainSceneItem
	{
		public XmlNode fr;
		public Image fu;
		public Text fv;
		public Text vipLb;

		public MainSceneItem(XmlNode node, float width)
		{
			fr = node;
			GameObject obj = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load(GetType().Name));
			RectTransform rect = obj.GetComponent<RectTransform>();
			rect.sizeDelta = new Vector2(width, rect.sizeDelta.y);
			fu = obj.transform.Find("Image").GetComponent<Image>();
			fv = obj.transform.Find("Text").GetComponent<Text>();
			fv.text = node.Attributes["text"].Value;
			vipLb = obj.transform.Find("vipLb").GetComponent<Text>();
			vipLb.gameObject.SetActive(false);
			obj.GetComponent<Button>().onClick.AddListener(OnPressed);
		}

		public virtual void OnPressed()
		{
		}
	}
}
