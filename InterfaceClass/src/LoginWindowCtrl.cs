using UnityEngine;
using UnityEngine.UI;

public class LoginWindowCtrl : MonoBehaviour
{
    public Button cancelBtn;

    public void InitializeLoginWindow()
    {
        cancelBtn.onClick.AddListener(InterfaceClass.WindowManager.DismissWindow);
    }
}
