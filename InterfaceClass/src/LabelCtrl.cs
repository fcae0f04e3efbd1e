/*
 * Blinks the attached Text by fading it to transparent four times, then empties either the
 * enclosing input field or the Text itself and restores an opaque colour; the Reset methods do the
 * same as the matching Clear methods.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LabelCtrl : MonoBehaviour
{
	private void ClearParentInput()
	{
		// The custom keyboard field is cleared only when it is enabled and its content type isn't
		// Standard; otherwise a standard InputField ancestor is tried.
		if (KeyboardInputField.isEnabled)
		{
			KeyboardInputField componentInParent = base.transform.GetComponentInParent<KeyboardInputField>();
			if (componentInParent != null && componentInParent.contentType != KeyboardInputField.ContentType.Standard)
			{
				componentInParent.Text = "";
				// A three-argument Color has alpha 1, which undoes the fade to transparent.
				base.GetComponent<Text>().color = new UnityEngine.Color(0.6078f, 0.6078f, 0.6078f);
				return;
			}
		}
		InputField componentInParent2 = base.transform.GetComponentInParent<InputField>();
		if (componentInParent2 != null)
		{
			componentInParent2.text = "";
			base.GetComponent<Text>().color = new UnityEngine.Color(0.6078f, 0.6078f, 0.6078f);
		}
	}

	public void FadeAndClearInput()
	{
		// Four 0.2 s loops give 0.8 s of blinking before the callback runs.
		base.GetComponent<Text>().DOFade(0f, 0.2f).SetLoops(4).SetEase(Ease.Linear).OnComplete(new TweenCallback(this.ClearParentInput));
	}

	public void FadeAndClearLabel()
	{
		base.GetComponent<Text>().DOFade(0f, 0.2f).SetLoops(4).SetEase(Ease.Linear).OnComplete(new TweenCallback(this.ClearLabel));
	}

	private void ClearLabel()
	{
		base.GetComponent<Text>().text = "";
		base.GetComponent<Text>().color = UnityEngine.Color.black;
	}

	public void FadeAndResetInput()
	{
		base.GetComponent<Text>().DOFade(0f, 0.2f).SetLoops(4).SetEase(Ease.Linear).OnComplete(new TweenCallback(this.ClearParentInput));
	}

	public void FadeAndResetLabel()
	{
		base.GetComponent<Text>().DOFade(0f, 0.2f).SetLoops(4).SetEase(Ease.Linear).OnComplete(new TweenCallback(this.ClearLabel));
	}
}
