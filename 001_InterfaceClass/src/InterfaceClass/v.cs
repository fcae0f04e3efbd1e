using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass{
	public class v : PopContainerItem
	{
		private Button button;

		public v(GameObject gameObject) : base(gameObject)
		{
			button = gameObject.GetComponent<Button>();
		}

		public override void addListiner(UnityAction call)
		{
			button.onClick.AddListener(call);
		}
	}
}
