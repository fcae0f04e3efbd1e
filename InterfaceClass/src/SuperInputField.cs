/*
 * Extends InputField so that drags on the field also reach the ScrollRect from
 * InterfaceClass.HelpLayoutBuilder.HelpScroll, letting the help view scroll through it. It raises
 * m_FocusDone whenever the field is selected and m_TabDone on each Tab press while the field is
 * focused; both are serializable UnityEvents that can be wired in the Inspector or through the
 * properties. ApplyKeyboardVisibility decides whether the field or its sibling button is shown.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SuperInputField : InputField
{
	public SuperInputField.FocusEvent onFocusDone
	{
		get
		{
			return this.m_FocusDone;
		}
		set
		{
			this.m_FocusDone = value;
		}
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		this.scrollRect.OnEndDrag(eventData);
	}

	/// <summary>
	/// HelpScroll is read on every drag event, so it must be set whenever the field can be dragged.
	/// </summary>
	private ScrollRect scrollRect
	{
		get
		{
			return InterfaceClass.HelpLayoutBuilder.HelpScroll;
		}
	}

    public void ApplyKeyboardVisibility()
	{
		string text = "";
		int num = 0;
		// The digits after the fifth character of the name select the sibling: "Input3" or
		// "Input03" looks for "Button3", and a name with no numeric suffix looks for "Button".
		if (base.gameObject.name.Length > 5 && int.TryParse(base.gameObject.name.Substring(5, base.gameObject.name.Length - 5), out num))
		{
			text = num.ToString();
		}
		Transform transform = base.transform.parent.Find("Button" + text);
		if (base.contentType != InputField.ContentType.DecimalNumber && base.contentType != InputField.ContentType.IntegerNumber)
		{
			if (transform != null)
			{
				transform.gameObject.SetActive(false);
			}
			base.gameObject.SetActive(true);
		}
		else
		{
			// Numeric fields show either the button or the field, depending on
			// KeyboardInputField.isEnabled.
			if (transform != null)
			{
				transform.gameObject.SetActive(KeyboardInputField.isEnabled);
			}
			base.gameObject.SetActive(!KeyboardInputField.isEnabled);
		}
	}

	public SuperInputField.TabDoneEvent onTabDone
	{
		get
		{
			return this.m_TabDone;
		}
		set
		{
			this.m_TabDone = value;
		}
	}

	public override void OnDrag(PointerEventData eventData)
	{
		base.OnDrag(eventData);
		this.scrollRect.OnDrag(eventData);
	}

	public override void OnSelect(BaseEventData eventData)
	{
		base.OnSelect(eventData);
		this.m_FocusDone.Invoke();
	}

	private void Update()
	{
		if (base.isFocused)
		{
			if (Input.GetKeyDown(KeyCode.Tab))
			{
				this.m_TabDone.Invoke();
			}
		}
	}

	public override void OnBeginDrag(PointerEventData a)
	{
		base.OnBeginDrag(a);
		this.scrollRect.OnBeginDrag(a);
	}

	[SerializeField]
	private SuperInputField.TabDoneEvent m_TabDone = new SuperInputField.TabDoneEvent();

	[SerializeField]
	private SuperInputField.FocusEvent m_FocusDone = new SuperInputField.FocusEvent();

	private bool isOnDrag = false;

	[Serializable]
	public class TabDoneEvent : UnityEvent
	{
	}

	[Serializable]
	public class FocusEvent : UnityEvent
	{
	}
}
