using UnityEngine;
using UnityEngine.UI;

namespace InterfaceClass{
	public class z : PopContainerItem
	{
		private Text label;

		public z(GameObject gameObject) : base(gameObject)
		{
			label = gameObject.GetComponent<Text>();
		}

		public override void setElement(string text)
		{
			label.text = text;
		}
	}
}
