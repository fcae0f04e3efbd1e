using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass{
	public class PopContainerButton : PopContainerItem
	{
		private Button button;

		public PopContainerButton(GameObject gameObject) : base(gameObject)
		{
			button = gameObject.GetComponent<Button>();
		}

		public override void addEventListener(UnityAction call)
		{
			button.onClick.AddListener(call);
		}
	}
}
