using QRCoder;
using UnityEngine;
using UnityEngine.Networking;

namespace InterfaceClass.WebAPITools
{
    public static class WebAPITool
    {
        public static void alertErrorToResponseCode(UnityWebRequest request)
        {
            new Toast(CommonUtils.GetErrorMessage(request.responseCode), true);
        }

        public static string getProductFullName(string productName)
        {
            return productName;
        }

        public static Texture ShowQRCode(string url, int width, int height)
        {
            QRCodeData data = new QRCodeGenerator().CreateQrCode(url, QRCodeGenerator.ECCLevel.M);
            int size = data.ModuleMatrix.Count;
            Texture2D texture = new Texture2D(width, height);
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    bool dark = data.ModuleMatrix[size - 1 - y * size / height][x * size / width];
                    texture.SetPixel(x, y, dark ? Color.black : Color.white);
                }
            }
            texture.Apply();
            return texture;
        }
    }
}
