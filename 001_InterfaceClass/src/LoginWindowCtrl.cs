using UnityEngine;
using UnityEngine.UI;

public class LoginWindowCtrl : MonoBehaviour
{
    public Button cancelBtn;

    public void bku()
    {
        cancelBtn.onClick.AddListener(InterfaceClass.WindowManager.DismissWindow);
    }
}
