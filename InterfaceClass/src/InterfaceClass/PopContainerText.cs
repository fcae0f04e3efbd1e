using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass{
	public class PopContainerText : PopContainerItem
	{
		private Text label;

		public PopContainerText(GameObject gameObject) : base(gameObject)
		{
			label = gameObject.GetComponent<Text>();
		}

		public override void setElement(string text)
		{
			label.text = text;
		}
	}
}
