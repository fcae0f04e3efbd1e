using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass{
	public class PopContainerDropdown : PopContainerItem
	{
		private Dropdown dropdown;

		public PopContainerDropdown(GameObject gameObject) : base(gameObject)
		{
			dropdown = gameObject.GetComponent<Dropdown>();
		}

		public override void setElement(int index)
		{
			dropdown.value = index;
		}

		public override void addEventListener(UnityAction<int> call)
		{
			dropdown.onValueChanged.AddListener(call);
		}
	}
}
