using UnityEngine;
using UnityEngine.UI;

public class UpdateWindowCtrl : MonoBehaviour
{
    public Button cancelBtn;

    public void InitializeUpdateWindow()
    {
        cancelBtn.onClick.AddListener(InterfaceClass.WindowManager.DismissWindow);
    }
}
