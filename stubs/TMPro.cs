// Stand-in for TextMesh Pro's TMPro namespace: a text component that holds its text; nothing is
// drawn. This holds only the members the project's scripts call.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
