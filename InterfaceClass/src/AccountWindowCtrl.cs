/*
 * Runs an account window in Unity. Opening it shows an overlay, wires the two buttons and, if a
 * token is stored, starts a coroutine that makes up to three authenticated GET requests in turn:
 * user info, purchased products, then a count for one chosen product. The results are built into
 * one rich-text block and written to the label. The fetched products are kept in a field, so
 * ShowPurchasedProducts can later append the product list once without another request. Logout
 * removes a stored PlayerPrefs key and closes the window through the same handler as cancel.
 */
using System.Collections;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class AccountWindowCtrl : MonoBehaviour
{
	public Button confirmBtn;

	public Button cancelBtn;

	public TextMeshProUGUI label;

	public TxtMeshProWithSuperLink txtMeshProWithSuperLink;

	/// <summary>
	/// Set once the product list has been appended to the label, so the list is added only once per
	/// window instance.
	/// </summary>
	private bool isHaveProductInfoLoaded;

	public InterfaceClass.WebAPITools.UserInfo userInfo;

	/// <summary>
	/// Filled by the second request in getInfo and read later by ShowPurchasedProducts; null until
	/// that request succeeds.
	/// </summary>
	private InterfaceClass.WebAPITools.PurchasedProductsInfo purchasedProductsInfo;

	/// <summary>
	/// Cleared on each open and set only when getInfo picks a product with hasProductInfo true.
	/// </summary>
	public string purchasedCode;

	public void OpenAccountWindow()
	{
		GameObject.Find(StringDecoder.dtw("YGFudmFz")).transform.Find(StringDecoder.dtw("YG92ZXI=")).gameObject.SetActive(true);
		// Hands this instance to the link text component before any text is shown.
		txtMeshProWithSuperLink.script = this;
		purchasedCode = null;
		confirmBtn.onClick.AddListener(onLogoutHandler);
		cancelBtn.onClick.AddListener(showAllHandler);
		// Without a token nothing can be fetched, so the window closes at once and a toast is
		// shown.
		if (AppSettings.TokenStr == null)
		{
			showAllHandler();
			new InterfaceClass.Toast(StringDecoder.dtw(""), true);
		}
		else
		{
			StartCoroutine(getInfo(AppSettings.TokenStr));
		}
	}

	/// <summary>
	/// Builds the label text in prepareString across requests that depend on each other, and
	/// assigns it to the label once at the end, so earlier text stays until every request has
	/// finished. Each request times out after 10 seconds and sends the token in a header.
	/// </summary>
	private IEnumerator getInfo(string tokenStr)
	{
		string uri = AppSettings.serverHttp + StringDecoder.dts("");
		UnityWebRequest myReq = UnityWebRequest.Get(uri);
		myReq.timeout = 10;
		myReq.SetRequestHeader(StringDecoder.dts(""), StringDecoder.dts("") + tokenStr);
		yield return myReq.SendWebRequest();
		StringBuilder prepareString = new StringBuilder();
		prepareString.AppendLine(StringDecoder.dts(""));
		if (myReq.isNetworkError || myReq.isHttpError)
		{
			InterfaceClass.WebAPITools.WebAPITool.alertErrorToResponseCode(myReq);
		}
		else
		{
			userInfo = JsonUtility.FromJson<InterfaceClass.WebAPITools.UserInfo>(myReq.downloadHandler.text);
			// A blank name adds a wrapped placeholder line plus one extra line instead of the
			// name.
			if (string.IsNullOrWhiteSpace(userInfo.userName))
			{
				prepareString.AppendLine(StringDecoder.dts("") + InterfaceClass.RichTextHelper.WrapWithAttributeValue(StringDecoder.dts(""), StringDecoder.dts("")));
				prepareString.AppendLine(StringDecoder.dts(""));
			}
			else
			{
				prepareString.AppendLine(StringDecoder.dts("") + userInfo.userName + StringDecoder.dts("") + InterfaceClass.RichTextHelper.WrapWithAttributeValue(StringDecoder.dts(""), StringDecoder.dts("")));
			}
			if (string.IsNullOrWhiteSpace(userInfo.shortPhone))
			{
				prepareString.AppendLine(StringDecoder.dts("") + InterfaceClass.RichTextHelper.WrapWithAttributeValue(StringDecoder.dts(""), StringDecoder.dts("")));
				prepareString.AppendLine(StringDecoder.dts(""));
			}
			else
			{
				prepareString.AppendLine(StringDecoder.dts("") + userInfo.shortPhone);
			}
			if (userInfo.isBan)
			{
				prepareString.AppendLine(StringDecoder.dts("") + InterfaceClass.RichTextHelper.WrapWithAttributeValue(StringDecoder.dts(""), StringDecoder.dts("")));
			}
			prepareString.AppendLine();
		}
		// Becomes true only if the products request succeeds, and gates the closing hint block at
		// the end.
		bool showAccountHints = false;
		// The products request is skipped when the user is banned.
		if (userInfo != null && !userInfo.isBan)
		{
			uri = AppSettings.serverHttp + StringDecoder.dts("");
			// The previous request is disposed before the variable is reused, because each
			// UnityWebRequest holds native resources; the last one is disposed after all branches.
			myReq.Dispose();
			myReq = UnityWebRequest.Get(uri);
			myReq.timeout = 10;
			myReq.SetRequestHeader(StringDecoder.dts(""), StringDecoder.dts("") + tokenStr);
			yield return myReq.SendWebRequest();
			if (myReq.isNetworkError || myReq.isHttpError)
			{
				InterfaceClass.WebAPITools.WebAPITool.alertErrorToResponseCode(myReq);
			}
			else
			{
				showAccountHints = true;
				string purchasedKey = "";
				bool hasProductInfo = false;
				// The response body is placed between two decoded pieces before JsonUtility maps
				// it onto PurchasedProductsInfo.
				purchasedProductsInfo = JsonUtility.FromJson<InterfaceClass.WebAPITools.PurchasedProductsInfo>(StringDecoder.dts("") + myReq.downloadHandler.text + StringDecoder.dts(""));
				// Codes that share productCode1's first two characters count as the same family;
				// each code is expected to be at least two characters, or Substring throws.
				string prodCodeRegular = AppSettings.productCode1.Substring(0, 2);
				// productCode1 or productCode3 wins at once and stops the scan. Otherwise the last
				// family code in list order becomes purchasedKey, and hasProductInfo is set only
				// by productCode2. For example, with products [A, B] where both share the prefix
				// and B equals productCode2, purchasedKey ends as B with hasProductInfo true.
				for (int i = 0; i < purchasedProductsInfo.products.Length; i++)
				{
					string prodCode = purchasedProductsInfo.products[i].productCode;
					if (prodCode == AppSettings.productCode1)
					{
						purchasedKey = prodCode;
						hasProductInfo = true;
						break;
					}
					if (prodCode == AppSettings.productCode3)
					{
						purchasedKey = prodCode;
						hasProductInfo = true;
						break;
					}
					if (prodCode.Substring(0, 2) == prodCodeRegular)
					{
						purchasedKey = prodCode;
						if (prodCode == AppSettings.productCode2)
						{
							hasProductInfo = true;
						}
					}
				}
				// No matching code: one wrapped line and no third request.
				if (purchasedKey == "")
				{
					string s = StringDecoder.dts("") + InterfaceClass.RichTextHelper.WrapWithAttributeValue(StringDecoder.dts(""), StringDecoder.dts("")) + StringDecoder.dts("");
					prepareString.AppendLine(s);
				}
				else if (hasProductInfo)
				{
					purchasedCode = purchasedKey;
					prepareString.AppendLine(StringDecoder.dts(""));
					if (AppSettings.isSeniorAccount)
					{
						prepareString.AppendLine(StringDecoder.dts(""));
					}
					else
					{
						prepareString.AppendLine(StringDecoder.dts("") + InterfaceClass.RichTextHelper.WrapWithAttributeValue(StringDecoder.dts(""), StringDecoder.dts("")) + StringDecoder.dts(""));
					}
					// The extra line is added only for a family code, since productCode1 and
					// productCode3 return before this point.
					if (purchasedKey != AppSettings.productCode1 && purchasedKey != AppSettings.productCode3)
					{
						string s2 = StringDecoder.dts("") + InterfaceClass.RichTextHelper.WrapWithAttributeValue(StringDecoder.dts(""), StringDecoder.dts("")) + StringDecoder.dts("");
						prepareString.AppendLine(s2);
					}
				}
				else
				{
					prepareString.AppendLine(StringDecoder.dts("") + InterfaceClass.RichTextHelper.WrapWithAttributeValue(StringDecoder.dts(""), StringDecoder.dts("")) + StringDecoder.dts(""));
				}
				if (purchasedKey != "")
				{
					// The third URL is formatted from the server base, the chosen code and the
					// platform code.
					uri = string.Format(StringDecoder.dts(""), AppSettings.serverHttp, purchasedKey, AppSettings.platformCode);
					myReq.Dispose();
					myReq = UnityWebRequest.Get(uri);
					myReq.timeout = 10;
					myReq.SetRequestHeader(StringDecoder.dts(""), StringDecoder.dts("") + tokenStr);
					yield return myReq.SendWebRequest();
					if (myReq.isNetworkError || myReq.isHttpError)
					{
						InterfaceClass.WebAPITools.WebAPITool.alertErrorToResponseCode(myReq);
					}
					else if (int.Parse(myReq.downloadHandler.text) < 1 & hasProductInfo && !AppSettings.isSeniorAccount)
					{
						prepareString.AppendLine(InterfaceClass.RichTextHelper.WrapTextExtension(StringDecoder.dts("")) + StringDecoder.dts(""));
					}
				}
			}
		}
		if (showAccountHints)
		{
			prepareString.AppendLine();
			// Compares the saved PlayerPrefs value with either the phone or the user name to
			// choose between two hint lines.
			if (PlayerPrefs.HasKey(StringDecoder.dts("")) && (PlayerPrefs.GetString(StringDecoder.dts("")) == userInfo.shortPhone || PlayerPrefs.GetString(StringDecoder.dts("")) == userInfo.userName))
			{
				prepareString.AppendLine(StringDecoder.dts(""));
			}
			else
			{
				prepareString.AppendLine(InterfaceClass.RichTextHelper.WrapWithAttributeValue(StringDecoder.dts(""), StringDecoder.dts("")) + StringDecoder.dts(""));
			}
			prepareString.AppendLine();
			prepareString.Append(InterfaceClass.RichTextHelper.WrapWithAttributeValue(StringDecoder.dts(""), StringDecoder.dts("")) + StringDecoder.dts(""));
		}
		myReq.Dispose();
		label.text = prepareString.ToString();
	}

	/// <summary>
	/// Deleting the stored key ends the saved login; the window then closes through the same path
	/// as cancel.
	/// </summary>
	private void onLogoutHandler()
	{
		PlayerPrefs.DeleteKey(StringDecoder.dtx("xG9rZW4="));
		new InterfaceClass.Toast(StringDecoder.dtx(""), false);
		showAllHandler();
	}

	/// <summary>
	/// Does nothing until getInfo has stored products. The first call appends the list to the
	/// label; later calls only show a toast.
	/// </summary>
	public void ShowPurchasedProducts()
	{
		if (purchasedProductsInfo == null)
		{
			return;
		}
		if (!isHaveProductInfoLoaded)
		{
			string s = StringDecoder.dtz("FLyaCg==");
			if (purchasedProductsInfo.products.Length == 0)
			{
				s += StringDecoder.dtz("");
			}
			else
			{
				s += StringDecoder.dtz("");
				for (int i = 0; i < purchasedProductsInfo.products.Length; i++)
				{
					// The last product gets a different trailing separator from the ones before
					// it.
					if (i == purchasedProductsInfo.products.Length - 1)
					{
						s = s + InterfaceClass.WebAPITools.WebAPITool.getProductFullName(purchasedProductsInfo.products[i].productName) + StringDecoder.dtz("GICC");
					}
					else
					{
						s = s + InterfaceClass.WebAPITools.WebAPITool.getProductFullName(purchasedProductsInfo.products[i].productName) + StringDecoder.dtz("GICB");
					}
				}
			}
			TextMeshProUGUI textMeshProUGUI = label;
			textMeshProUGUI.text += s;
			isHaveProductInfoLoaded = true;
		}
		else
		{
			new InterfaceClass.Toast(StringDecoder.dtz(""), true);
		}
	}

	public void RefreshPurchasedProducts()
	{
		ShowPurchasedProducts();
	}

	/// <summary>
	/// Hides the overlay that the open methods turned on, then dismisses the window through
	/// WindowManager.
	/// </summary>
	private void showAllHandler()
	{
		GameObject.Find(StringDecoder.dty("aWFudmFz")).transform.Find(StringDecoder.dty("aW92ZXI=")).gameObject.SetActive(false);
		InterfaceClass.WindowManager.DismissWindow();
	}

	/// <summary>
	/// Does the same steps as OpenAccountWindow, including re-adding the button listeners and
	/// refetching.
	/// </summary>
	public void ReopenAccountWindow()
	{
		GameObject.Find(StringDecoder.dtw("YGFudmFz")).transform.Find(StringDecoder.dtw("YG92ZXI=")).gameObject.SetActive(true);
		txtMeshProWithSuperLink.script = this;
		purchasedCode = null;
		confirmBtn.onClick.AddListener(onLogoutHandler);
		cancelBtn.onClick.AddListener(showAllHandler);
		if (AppSettings.TokenStr == null)
		{
			showAllHandler();
			new InterfaceClass.Toast(StringDecoder.dtw(""), true);
		}
		else
		{
			StartCoroutine(getInfo(AppSettings.TokenStr));
		}
	}

	/// <summary>
	/// Sends the token as part of the URL, not as a header. On failure it logs the body and shows a
	/// toast with a message for the response code; success produces no output.
	/// </summary>
	private IEnumerator validateToken(string tokenStr)
	{
		string uri = AppSettings.serverHttp + StringDecoder.dtt("") + tokenStr;
		UnityWebRequest myReq = UnityWebRequest.Get(uri);
		myReq.timeout = 10;
		yield return myReq.SendWebRequest();
		if (myReq.isNetworkError || myReq.isHttpError)
		{
			Debug.LogError(myReq.downloadHandler.text);
			new InterfaceClass.Toast(CommonUtils.GetErrorMessage(myReq.responseCode), true);
		}
		myReq.Dispose();
	}

	/// <summary>
	/// Fills a JSON template with the phone and template type and encodes it with Encoding.Default.
	/// It sends the result as a raw body, using a method name from the decoder, and shows a success
	/// or error toast.
	/// </summary>
	private IEnumerator getVerificationCode(string targetPhone, int smsTemplateType)
	{
		string strJsonData = string.Format(StringDecoder.dtu("0nsicGhvbmUiOiJ7MH0iLCJzbXNUZW1wbGF0ZVR5cGUiOnsxfX19"), targetPhone, smsTemplateType);
		byte[] binaryData = System.Text.Encoding.Default.GetBytes(strJsonData);
		string s = AppSettings.serverHttp + StringDecoder.dtu("");
		UnityWebRequest myReq = new UnityWebRequest(s, StringDecoder.dtu("+U9TVA=="));
		myReq.uploadHandler = new UploadHandlerRaw(binaryData);
		// A buffer download handler is attached so the error body can be logged.
		myReq.downloadHandler = new DownloadHandlerBuffer();
		myReq.SetRequestHeader(StringDecoder.dtu(""), StringDecoder.dtu(""));
		yield return myReq.SendWebRequest();
		if (myReq.isNetworkError || myReq.isHttpError)
		{
			Debug.LogError(myReq.downloadHandler.text);
			new InterfaceClass.Toast(CommonUtils.GetErrorMessage(myReq.responseCode), true);
		}
		else
		{
			new InterfaceClass.Toast(StringDecoder.dtu(""), false);
		}
		myReq.Dispose();
	}

	/// <summary>
	/// Fetches the product list on its own, without the stored field, and appends it to the label
	/// with the same layout as ShowPurchasedProducts. It also sets the loaded flag, so a later
	/// ShowPurchasedProducts call only shows a toast.
	/// </summary>
	private IEnumerator loadPurchasedProducts()
	{
		string tokenStr = AppSettings.TokenStr;
		string uri = AppSettings.serverHttp + StringDecoder.dtv("");
		UnityWebRequest myReq = UnityWebRequest.Get(uri);
		myReq.timeout = 10;
		myReq.SetRequestHeader(StringDecoder.dtv(""), StringDecoder.dtv("QWVhcmVyIA==") + tokenStr);
		yield return myReq.SendWebRequest();
		if (myReq.isNetworkError || myReq.isHttpError)
		{
			InterfaceClass.WebAPITools.WebAPITool.alertErrorToResponseCode(myReq);
		}
		else
		{
			string s = StringDecoder.dtv("7LyaCg==");
			InterfaceClass.WebAPITools.PurchasedProductsInfo productsInfo = JsonUtility.FromJson<InterfaceClass.WebAPITools.PurchasedProductsInfo>(StringDecoder.dtv("") + myReq.downloadHandler.text + StringDecoder.dtv("fg=="));
			// Zero products adds a single decoded line instead of the list.
			int count = productsInfo.products.Length;
			if (count == 0)
			{
				s += StringDecoder.dtv("");
			}
			else
			{
				s += StringDecoder.dtv("");
				for (int i = 0; i < count; i++)
				{
					string productName = InterfaceClass.WebAPITools.WebAPITool.getProductFullName(productsInfo.products[i].productName);
					string separator = i == count - 1 ? StringDecoder.dtv("4ICC") : StringDecoder.dtv("4ICB");
					s += productName + separator;
				}
			}
			label.text += s;
			isHaveProductInfoLoaded = true;
		}
		myReq.Dispose();
	}
}
