using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass{
	public class PopContainerToggle : PopContainerItem
	{
		private Toggle toggle;

		public PopContainerToggle(GameObject gameObject) : base(gameObject)
		{
			toggle = gameObject.GetComponent<Toggle>();
		}

		public override void setElement(bool text)
		{
			toggle.isOn = text;
		}

		public override void addEventListener(UnityAction<bool> call)
		{
			toggle.onValueChanged.AddListener(call);
		}
	}
}
