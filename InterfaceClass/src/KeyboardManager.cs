using System.Collections.Generic;
using UnityEngine;

public class KeyboardManager : MonoBehaviour
{
    public static KeyboardManager keyboardManager;

    public KeyboardInputField currentInput;

    public List<Transform> selectedTransforms = new List<Transform>();

    private void Awake()
    {
        keyboardManager = this;
    }

    public void createSelectedTransforms()
    {
        selectedTransforms.Clear();
        foreach (KeyboardInputField field in FindObjectsOfType<KeyboardInputField>())
        {
            selectedTransforms.Add(field.transform);
        }
        currentInput = selectedTransforms.Count > 0 ? selectedTransforms[0].GetComponent<KeyboardInputField>() : null;
    }
}
