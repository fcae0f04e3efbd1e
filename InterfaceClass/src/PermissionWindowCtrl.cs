/*
 * Clicking btn hides an overlay child under a scene object and hides this window. It then requests
 * a list of Android runtime permissions, and ten seconds later destroyWindow regenerates the
 * registration code through AppSettings and destroys the window. The click does nothing until
 * Start has attached the listener.
 */
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// 权限窗口控制器
/// 负责处理权限请求窗口
/// </summary>
public class PermissionWindowCtrl : MonoBehaviour
{
    public Button btn; // 执行权限请求的按钮

    void Start()
    {
        btn.onClick.AddListener(OnPermissionRequestClick);
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the delayed call.
    /// </summary>
    private void destroyWindow()
    {
        AppSettings.RegenerateRegistrationCode();
        Destroy(gameObject);
    }

    /// <summary>
    /// 内部方法：执行权限请求
    /// </summary>
    private void OnPermissionRequestClick()
    {
        // 获取上层遮罩并关闭
        GameObject parentMask = GameObject.Find(StringDecoder.dsn("LGFudmFz"));
        parentMask.transform.Find(StringDecoder.dsn("LG92ZXI=")).gameObject.SetActive(false);
        this.gameObject.SetActive(false);

        // 定义需要请求的权限列表 (Android API)
        string[] permissions = new string[]
        {
            "android.permission.CAMERA",
            "android.permission.READ_EXTERNAL_STORAGE",
            StringDecoder.dsn("Dm5kcm9pZC5wZXJtaXNzaW9uLkFDQ0VTU19XSUZJX1NUQVRF"),
            "android.permission.ACCESS_COARSE_LOCATION",
            "android.permission.ACCESS_FINE_LOCATION"
        };

        // The requests are sent one after another without waiting for the user's answers.
        permissions.ToList().ForEach(p => Permission.RequestUserPermission(p));

        // 延时执行后续逻辑
        Invoke("destroyWindow", 10f);
    }
}
