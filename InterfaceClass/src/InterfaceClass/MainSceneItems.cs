/*
 * Builds main-menu buttons and popup controls from XML nodes. Each of the three button types reads
 * its sprite and targets from node attributes. When a node's flag attribute matches and the local
 * registration check fails, the button shows vipLb, and pressing it then reopens the purchase
 * container instead of navigating. Each button runs the same check again on press. PopFactory
 * reads an XML text asset, sizes the popup panel to its child count, wraps one instantiated prefab
 * per child in a PopContainerItem subclass chosen by the child's type attribute, and passes each
 * wrapper its node through setElements.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using CodeStage.AntiCheat.Storage;
using DG.Tweening;
using ImageAdapt;
using InterfaceClass;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Xml;

namespace InterfaceClass{
	/// <summary>
	/// Menu button that opens another page of items, after setting the script the next scene link
	/// should use.
	/// </summary>
	public class VipSceneButton : MainSceneItem
	{
		public string ScriptName;
		public string PageName;

		public VipSceneButton(XmlNode node, float width) : base(node, width)
		{
			// The sprite attribute is read without a null check, so a node lacking it throws
			// NullReferenceException before any other field is set.
			Sprite sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.ecg("") + node.Attributes[StringDecoder.ecg("c2lj")].Value);
			image.sprite = sprite;
			// PageName stays null when the attribute is absent, while ScriptName below falls back
			// to an empty string.
			if (node.Attributes[StringDecoder.ecg("e21s")] != null)
			{
				PageName = node.Attributes[StringDecoder.ecg("e21s")].Value;
			}
			if (node.Attributes[StringDecoder.ecg("cGNyaXB0")] != null)
			{
				ScriptName = node.Attributes[StringDecoder.ecg("cGNyaXB0")].Value;
			}
			else
			{
				ScriptName = "";
			}
			// The registration check only runs when the flag attribute matches, because &&
			// short-circuits. On a match and a result other than 102, the button is marked with
			// vipLb, and OnPressed reads that mark later.
			if (node.Attributes[StringDecoder.ecg("dUlQ")] != null && node.Attributes[StringDecoder.ecg("dUlQ")].Value == StringDecoder.ecg("d3J1ZQ==") && CheckRegistration() != 102)
			{
				if (AppSettings.isSeniorAccount)
				{
					ConfirmDialog dialog = new ConfirmDialog(true);
					dialog.SetTitleAndContent(StringDecoder.ecg(""), StringDecoder.ecg(""));
					dialog.Show();
					dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
				}
				vipLb.gameObject.SetActive(true);
			}
			// Labels longer than 15 characters are capped at size 45 so they fit the button.
			if (label.text.Length > 15)
			{
				label.fontSize = 45;
				label.resizeTextMaxSize = 45;
			}
		}

		/// <summary>
		/// Returns 102 only when both comparisons below pass. Any exception, such as a registration
		/// code shorter than 8 characters, a null code, a device identifier shorter than 9
		/// characters or a stored string shorter than 4, is swallowed and yields 111.
		/// </summary>
		private int CheckRegistration()
		{
			try
			{
				if (ObscuredPrefs.HasKey(StringDecoder.ech("")))
				{
					string code = AppSettings.registrationCode;
					// Takes characters 2 to 7 of the code. For "ABCDEFGHIJ" this gives "CDEFGH",
					// which must equal the six characters assembled below, in that order.
					string part = code.Substring(2, 6);
					string[] chars = new string[6];
					chars[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
					chars[1] = ObscuredPrefs.GetString(StringDecoder.ech(""), "")[3].ToString();
					chars[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
					// The first character of the stored integer's decimal text is used. A negative
					// value contributes "-".
					chars[3] = ObscuredPrefs.GetInt(StringDecoder.ech(""), 0).ToString().Substring(0, 1);
					string month = ObscuredPrefs.GetInt(StringDecoder.ech("SW9udGg="), 0).ToString();
					// The last digit of the stored integer is used. A stored 12 gives "2", and the
					// default 0 gives "0".
					chars[4] = month.Substring(month.Length - 1, 1);
					chars[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
					if (part == string.Concat(chars) && RegistrationValidator.cce(StringDecoder.ech(""), code, ObscuredPrefs.GetString(StringDecoder.ech(""), "")))
					{
						return 102;
					}
				}
			}
			catch (Exception)
			{
			}
			return 111;
		}

		public override void OnPressed()
		{
			// The check runs again at press time, so a registration completed after the button was
			// built unlocks it without rebuilding.
			if (!vipLb.gameObject.activeInHierarchy || CheckRegistration() == 102)
			{
				SceneLinkButton.TargetScript = ScriptName;
				MainManager.mainManager.LoadItemsFromResource(PageName);
				return;
			}
			GameObject.Find(StringDecoder.eci("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
		}
	}

	/// <summary>
	/// Menu button that starts a game scene running the script named by its node.
	/// </summary>
	public class VipScriptButton : MainSceneItem
	{
		public string ScriptId;
		public string SceneKey;

		public VipScriptButton(XmlNode node, float width) : base(node, width)
		{
			Sprite sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.ecj("") + node.Attributes[StringDecoder.ecj("MGlj")].Value);
			image.sprite = sprite;
			// The script attribute is required. A missing attribute throws here.
			ScriptId = node.Attributes[StringDecoder.ecj("M2NyaXB0")].Value;
			// Same gating as VipSceneButton, except that a passing check here returns 88.
			if (node.Attributes[StringDecoder.ecj("NklQ")] != null && node.Attributes[StringDecoder.ecj("NklQ")].Value == StringDecoder.ecj("NHJ1ZQ==") && CheckRegistration() != 88)
			{
				if (AppSettings.isSeniorAccount)
				{
					ConfirmDialog dialog = new ConfirmDialog(true);
					dialog.SetTitleAndContent(StringDecoder.ecj(""), StringDecoder.ecj(""));
					dialog.Show();
					dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
				}
				vipLb.gameObject.SetActive(true);
			}
		}

		public override void OnPressed()
		{
			if (!vipLb.gameObject.activeInHierarchy || CheckRegistration() == 88)
			{
				// extraInfo is cleared before the scene loads, so the script starts without
				// leftover data from an earlier launch.
				AppSettings.extraInfo = "";
				GameManagerHelper.ScriptName = StringDecoder.ecl("") + ScriptId;
				SceneManager.LoadScene(StringDecoder.ecl("i2FtZVNjZW5l"));
				return;
			}
			GameObject.Find(StringDecoder.ecl("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
		}

		/// <summary>
		/// Same six-character comparison and validator call as in VipSceneButton, but returns 88 on
		/// success and 99 otherwise, including after any swallowed exception.
		/// </summary>
		private int CheckRegistration()
		{
			try
			{
				if (ObscuredPrefs.HasKey(StringDecoder.eck("")))
				{
					string code = AppSettings.registrationCode;
					string part = code.Substring(2, 6);
					string[] chars = new string[6];
					chars[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
					chars[1] = ObscuredPrefs.GetString(StringDecoder.eck(""), "")[3].ToString();
					chars[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
					chars[3] = ObscuredPrefs.GetInt(StringDecoder.eck(""), 0).ToString().Substring(0, 1);
					string month = ObscuredPrefs.GetInt(StringDecoder.eck("JW9udGg="), 0).ToString();
					chars[4] = month.Substring(month.Length - 1, 1);
					chars[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
					if (part == string.Concat(chars) && RegistrationValidator.cce(StringDecoder.eck(""), code, ObscuredPrefs.GetString(StringDecoder.eck(""), "")))
					{
						return 88;
					}
				}
			}
			catch (Exception)
			{
			}
			return 99;
		}
	}

	/// <summary>
	/// Menu button that opens the child items of its own node in place.
	/// </summary>
	public class VipPanelButton : MainSceneItem
	{
		public VipPanelButton(XmlNode node, float width) : base(node, width)
		{
			if (node.Attributes[StringDecoder.ecm("1klQ")] != null && node.Attributes[StringDecoder.ecm("1klQ")].Value == StringDecoder.ecm("1HJ1ZQ==") && CheckRegistration() != 102)
			{
				if (AppSettings.isSeniorAccount)
				{
					ConfirmDialog dialog = new ConfirmDialog(true);
					dialog.SetTitleAndContent(StringDecoder.ecm(""), StringDecoder.ecm(""));
					dialog.Show();
					dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
				}
				vipLb.gameObject.SetActive(true);
			}
			// Without the sprite attribute the default itemAImage is used and the constructor
			// returns early, so the colour attribute is only applied when a sprite attribute is
			// present.
			if (node.Attributes[StringDecoder.ecm("0Glj")] == null)
			{
				image.sprite = MainManager.mainManager.itemAImage;
				return;
			}
			Sprite sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.ecm("") + node.Attributes[StringDecoder.ecm("0Glj")].Value);
			image.sprite = sprite;
			if (node.Attributes[StringDecoder.ecm("")] != null)
			{
				image.color = RichTextHelper.ParseColorHex(node.Attributes[StringDecoder.ecm("")].Value);
			}
		}

		private int CheckRegistration()
		{
			try
			{
				if (ObscuredPrefs.HasKey(StringDecoder.ecn("")))
				{
					string code = AppSettings.registrationCode;
					string part = code.Substring(2, 6);
					string[] chars = new string[6];
					chars[0] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1);
					chars[1] = ObscuredPrefs.GetString(StringDecoder.ecn(""), "")[3].ToString();
					chars[2] = SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1);
					chars[3] = ObscuredPrefs.GetInt(StringDecoder.ecn(""), 0).ToString().Substring(0, 1);
					string month = ObscuredPrefs.GetInt(StringDecoder.ecn(""), 0).ToString();
					chars[4] = month.Substring(month.Length - 1, 1);
					chars[5] = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
					if (part == string.Concat(chars) && RegistrationValidator.cce(StringDecoder.ecn(""), code, ObscuredPrefs.GetString(StringDecoder.ecn(""), "")))
					{
						return 102;
					}
				}
			}
			catch (Exception)
			{
			}
			return 111;
		}

		public override void OnPressed()
		{
			if (!vipLb.gameObject.activeInHierarchy || CheckRegistration() == 102)
			{
				// Passes the node held by the base item, so the children shown come from the same
				// XML element that built this button.
				MainManager.mainManager.OpenNodeItems(node);
				return;
			}
			GameObject.Find(StringDecoder.eco("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
		}
	}

	public static class PopFactory
	{
		/// <summary>
		/// Passing false to SetParent keeps the prefab's local layout values instead of preserving
		/// its world position. A resource that fails to load reaches Instantiate as null and
		/// throws.
		/// </summary>
		public static GameObject InstantiatePrefab(Transform parent, string resName)
		{
			GameObject obj = UnityEngine.Object.Instantiate<GameObject>((GameObject)Resources.Load(StringDecoder.ecq("") + resName));
			obj.transform.SetParent(parent, false);
			return obj;
		}

		public static PopContainerItem[] LoadPopItemsFromAsset(string resName)
		{
			// The container is found by name under the root object on every call. If either object
			// is missing, this throws before the asset is read.
			Transform container = GameObject.Find(StringDecoder.ecp("FmFudmFz")).transform.Find(StringDecoder.ecp("")).transform;
			TextAsset text_asset = (TextAsset)Resources.Load(resName, typeof(TextAsset));
			XmlDocument doc = new XmlDocument();
			// With no resolver set, the XML loader does not fetch external DTDs or entities.
			doc.XmlResolver = null;
			doc.Load(new StringReader(text_asset.text));
			XmlNodeList nodelist = doc.SelectSingleNode(StringDecoder.ecp("")).ChildNodes;

			float height = 300f;
			// Three children fit the panel's default layout. Any other count resizes it to 100
			// units per child: for example, 5 children give height 500, a 400 by 550 panel, and a
			// background sprite whose name ends in "500".
			if (nodelist.Count != 3)
			{
				height = nodelist.Count * 100f;
				container.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(400f, height + 50f);
				container.parent.GetComponent<Image>().sprite = CommonUtils.LoadSpriteFromResources(StringDecoder.ecp("") + height);
				// Leaves a 50-unit strip at the top of the resized panel clear of the item
				// container.
				container.GetComponent<RectTransform>().offsetMax = new Vector2(0f, -50f);
				container.GetComponent<RectTransform>().offsetMin = new Vector2(0f, 0f);
			}

			int num = nodelist.Count;
			PopContainerItem[] itemList = new PopContainerItem[num];

			for (int i = 0; i < num; i++)
			{
				// Every child node, comment nodes included, must carry the type attribute. A
				// comment node has no attributes collection, so this line throws for it.
				string type = nodelist[i].Attributes[StringDecoder.ecp("")].Value;
				if (type == StringDecoder.ecp("F3Ru"))
				{
					itemList[i] = new PopContainerButton(InstantiatePrefab(container, type));
				}
				else if (type == StringDecoder.ecp("AW9nZ2xl"))
				{
					itemList[i] = new PopContainerToggle(InstantiatePrefab(container, type));
				}
				else if (type == StringDecoder.ecp(""))
				{
					itemList[i] = new PopContainerDropdown(InstantiatePrefab(container, type));
				}
				else if (type == StringDecoder.ecp("HG5wdXQy"))
				{
					itemList[i] = new PopContainerInputField(InstantiatePrefab(container, type));
				}
				else if (type == StringDecoder.ecp(""))
				{
					itemList[i] = new PopContainerText(InstantiatePrefab(container, type));
				}

				// A type matching no branch leaves the slot null, and this call then throws
				// NullReferenceException.
				itemList[i].setElements(nodelist[i]);
			}
			return itemList;
		}
	}

	/// <summary>
	/// Base wrapper for one popup control. Every member is a no-op or a plain stored value, so each
	/// subclass overrides only what its control supports, and calls it does not override do
	/// nothing.
	/// </summary>
	public abstract class PopContainerItem{
		public GameObject gameObject;
		private int selectedIndex_ ;
		public PopContainerItem(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public virtual void addEventListener(UnityAction<int> call)
		{
			
		}
		public virtual void setElements(XmlNode node)
		{
			
		}
		
		public virtual void addEventListener(UnityAction<bool> call)
		{
			
		}

		/// <summary>
		/// Defaults to 0 until a subclass or caller sets it.
		/// </summary>
		public virtual int selectedIndex { get { return selectedIndex_ ;} set { selectedIndex_= value;} }


		public virtual void setElement (string text)
		{
		}
 
		/// <summary>
		/// The listener overloads differ only by delegate type, so the compiler picks one from the
		/// lambda's parameter type: none, int, bool or string.
		/// </summary>
		public virtual void addEventListener (UnityAction call)
		{
		}
			
		public virtual void setElement(int index)
		{
			
		}

		public virtual void addEventListener (UnityAction<string> call)
		{		
		}
		public virtual void setElement (bool text)
		{

		}
	}	

}
