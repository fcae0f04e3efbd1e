/*
 * Plain data holders for web API exchanges: update-check responses, known error replies, user
 * details, purchased products, and a timestamped record of each server order reply. The only logic
 * is in two constructors that fill defaults.
 */
using UnityEngine;
using System;

namespace InterfaceClass.WebAPITools
{
    /// <summary>
    /// 檢查更新回應body
    /// </summary>
    public class NewVersionInfo
    {
        public string newVersion;
        public int singlePrice;
        public int fullPrice;
        public string content;
        public string updateUrl;
    }

    /// <summary>
    /// 檢查更新回應body中更新資訊
    /// </summary>
    public class UpdateInfo
    {
        public string content;
    }

    /// <summary>
    /// 已知回應，可反序列化到這個物件中
    /// </summary>
    public class ResponseBodyWhenError
    {
        public string code;
        public string msg;
    }


    public class UserInfo
    {
        public string UserId;
        public string userName;
        public string shortPhone;
        public bool isBan;
    }

    /// <summary>
    /// [Serializable] lets Unity's serializer handle these objects as elements of
    /// PurchasedProductsInfo.products.
    /// </summary>
    [System.Serializable]
    public class PurchasedProduct
    {
        public int productId;
        public string productCode;
        public string productName;
    }

    public class PurchasedProductsInfo
    {
        [SerializeField]
        public PurchasedProduct[] products;
        public PurchasedProductsInfo()
        {
            // A new instance starts with an empty array, so it reports zero products rather than
            // null.
            this.products = new PurchasedProduct[0];
        }
    }

    /// <summary>
    /// 每次用API連接伺服器，記錄剛剛連線的時間及服務端回應內容
    /// </summary>
    public class OrderInfoFromServer
    {
        public DateTime createTime;
        public int payType;
        public string content;
        public OrderInfoFromServer(int _payType, string _content)
        {
            this.payType = _payType;
            this.content = _content;
            // createTime is local time taken when the object is built, not a time reported by the
            // server.
            this.createTime = DateTime.Now;
        }
    }
}
