using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace InterfaceClass{
	public class PopContainerInputField : PopContainerItem
	{
		private InputField inputField;

		public PopContainerInputField(GameObject gameObject) : base(gameObject)
		{
			inputField = gameObject.GetComponent<InputField>();
		}

		public override void setElement(string text)
		{
			inputField.text = text;
		}

		public override void addEventListener(UnityAction<string> call)
		{
			inputField.onEndEdit.AddListener(call);
		}
	}
}
