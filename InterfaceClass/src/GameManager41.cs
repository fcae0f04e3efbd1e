/*
 * Drives a Unity screen that shows the geometric properties of one section read from a shared XML
 * node and runs one of three calculations on a user input. Start sets the node id, builds the
 * input layout and settings popups, and calls set, which caches area, moments of inertia, radii of
 * gyration and section moduli from the node's attributes. init then writes those cached values and
 * the node's raw dimensions into the layout items in the current display units, and every unit or
 * decimal change calls init again. UpdateResult runs only when connectStart reports a passing
 * registration check, and it animates its result into the result label.
 */
using Algorithm;
using DG.Tweening;
using InterfaceClass;
using Umeng;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;


	/// <summary>
	/// Implements several UI interfaces; many public members simply forward to another member so
	/// that each interface entry point reaches the same logic.
	/// </summary>
	public class GameManager41 : MonoBehaviour, IUnitPanel, ISectionView, IResettable, IResultView, INodeSaver, IDataView
	{

		/// <summary>
		/// Layout items indexed by position: 20 is the mode dropdown, 21 the axis dropdown, 22 the
		/// input panel, and the others display section data.
		/// </summary>
		InputItem[] items;
		/// <summary>
		/// Settings popups: 0 unit visibility, 1 decimal places, 2 to 5 size, area, property and
		/// mass units.
		/// </summary>
		PopContainerItem[] popItems;
		Text label;
		private string nodeId;
		string _nodeType;
		string _spriteStr;
		/// <summary>
		/// Section properties cached by set in centimetre-based values; init and UpdateResult only
		/// read them, so set must run first.
		/// </summary>
		double area;
		double Ix;
		double Iy;
		double ix;
		double iy;
		double Wx;
		double Wy;

				//启动设置
		void Start()
		{
			Analytics.Event(StringDecoder.cqz(""));
			// nodeId is assigned first because the layout and popup asset names, the saved file
			// name and GoBack all use it.
			nodeId = StringDecoder.cqz("azE=");
			Transform parmTransform = GameObject.Find("Code").transform;
			label = parmTransform.Find("Focusing/ResultShowCanvas/ResultShow").GetComponent<Text>();

			// Any pending message is shown before the layout is built.
			FlushPendingMessage(AppSettings.extraInfo);
			items = HelpLayoutBuilder.BuildHelpLayout(StringDecoder.cqz("B21scy8=") + nodeId, this);
			set(node);
			items[20].AddDropdownListener(OnModeChanged);
			// The axis dropdown starts hidden, which matches mode 0 in OnModeChanged.
			items[21].SetVisible(false);

			popItems = PopFactory.LoadPopItemsFromAsset(StringDecoder.cqz("B21scy8=") + nodeId);
			#region 界面配置显示
			popItems[0].setElement(AppSettings.isShowUnit);
			popItems[0].addEventListener(switchUnit);

			popItems[1].setElement(AppSettings.Decimal + "");
			popItems[1].addEventListener(setDecimal);

			popItems[2].setElement((int)AppSettings.sizeUnit);
			popItems[2].addEventListener(switchSizeUnitType);

			popItems[3].setElement((int)AppSettings.areaUnit);
			popItems[3].addEventListener(switchAreaUnitType);

			popItems[4].setElement((int)AppSettings.propertyUnit);
			popItems[4].addEventListener(switchPropertyUnitType);

			popItems[5].setElement((int)AppSettings.massUnit);
			popItems[5].addEventListener(switchMassUnitType);
			#endregion
		}
		/// <summary>
		/// Returns 10 when the stored registration passes, otherwise -10; UpdateResult only
		/// compares the result with 10.
		/// </summary>
		private int connectStart()
		{
			try
			{
				// With no stored key, the method skips the check and returns -10.
				if (CodeStage.AntiCheat.Storage.ObscuredPrefs.HasKey(StringDecoder.crc("")))
				{
					string drts = AppSettings.registrationCode;
					// Characters 2 to 7 of the registration code must equal a six-character string
					// built from characters of the device identifier and stored preference values.
					string temp = drts.Substring(2, 6);
					string tempid = SystemInfo.deviceUniqueIdentifier.ToLower().Substring(8, 1)
						+ CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(
						StringDecoder.crc(""), "")[3].ToString()
						+ SystemInfo.deviceUniqueIdentifier.ToUpper().Substring(3, 1)
						+ CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.crc("PGVjb25k"), 0).ToString().Substring(0, 1)
						+ CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.crc("Im9udGg="), 0).ToString().Substring(CodeStage.AntiCheat.Storage.ObscuredPrefs.GetInt(StringDecoder.crc("Im9udGg="), 0).ToString().Length - 1, 1)
						+ SystemInfo.deviceUniqueIdentifier.ToLower().Substring(0, 1);
					// Both the character match and RegistrationValidator.cce must succeed.
					if (temp == tempid && ImageAdapt.RegistrationValidator.cce(StringDecoder.crc(""), drts, CodeStage.AntiCheat.Storage.ObscuredPrefs.GetString(StringDecoder.crc(""), "")))
					{
						return 10;
					}
				}
			}
			catch (System.Exception)
			{

			}
			return -10;
		}
		//顶部提示
		public void FlushPendingMessage(string toast)
		{
			// An empty string shows nothing, and extraInfo is left unchanged.
			if (toast == "")
			{
				return;
			}
			new Toast(StringDecoder.crl(""), false);
			// Clearing extraInfo means a later call with AppSettings.extraInfo shows no toast.
			AppSettings.extraInfo = "";
		}

		public void HandlePendingMessage(string toast)
		{
			FlushPendingMessage(toast);
		}

		#region 属性
		public string typeStr
		{
			get
			{
				return _nodeType;
			}
			set
			{
				_nodeType = value;
			}
		}

		public string spriteStr
		{
			get
			{
				return _spriteStr;
			}
			set
			{
				_spriteStr = value;
			}
		}

		public string GetTypeStr()
		{
			return _nodeType;
		}

		public void SetTypeStr(string value)
		{
			_nodeType = value;
		}

		public string GetSpriteStr()
		{
			return _spriteStr;
		}

		public void SetSpriteStr(string value)
		{
			_spriteStr = value;
		}
		#endregion

		#region 页面跳转
		public void GoBack()
		{
			// nodeId is stored in MainManager before the scene load so that it is already set when
			// the scene changes.
			MainManager.nodeID = nodeId;
			SceneManager.LoadScene(StringDecoder.cra(""));
		}

		public void LoadNodeScene()
		{
			GoBack();
		}
		#endregion

		#region 计算
		public void UpdateResult()
		{
			// If the check fails, senior accounts get a dialog whose first button opens the
			// contact page, and other users get the purchase container; either way no calculation
			// runs.
			if (connectStart() != 10)
			{
				if (AppSettings.isSeniorAccount)
				{
					ConfirmDialog dialog = new ConfirmDialog(true);
					dialog.SetTitleAndContent(StringDecoder.crd(""), StringDecoder.crd(""));
					dialog.Show();
					dialog.SetButton1Action(() => MainManager.mainManager.OpenContactPage());
					return;
				}
				GameObject.Find(StringDecoder.crd("")).GetComponent<MusicManager>().ReopenPurchaseContainer();
				return;
			}
			string result = "";
			double inputValue = 0;
			// Input that does not parse leaves inputValue at 0 and the calculation still runs.
			double.TryParse(items[22].value, out inputValue);
			// Mode 0 uses a node attribute and the input, and modes 1 and 2 use the axis dropdown.
			// Any other index leaves result empty, so the label is only cleared.
			switch (items[20].selectedIndex)
			{
				case 0:
					result = SteelWeightCalculator.DescribeSteelPlateMass(inputValue, double.Parse(nodeAttributes[StringDecoder.crd("Xw==")].Value));
					break;
				case 1:
					// Dropdown index 0 maps to axis 1, which uses the x-axis values; any other
					// index uses the y-axis values.
					int gyrationAxis = items[21].selectedIndex + 1;
					if (gyrationAxis == 1)
					{
						result = SectionCalculator.Slenderness(gyrationAxis, inputValue, ix);
					}
					else
					{
						result = SectionCalculator.Slenderness(gyrationAxis, inputValue, iy);
					}
					break;
				case 2:
					int inertiaAxis = items[21].selectedIndex + 1;
					if (inertiaAxis == 1)
					{
						result = SectionCalculator.EulerCriticalStress(inertiaAxis, Ix, area, inputValue);
					}
					else
					{
						result = SectionCalculator.EulerCriticalStress(inertiaAxis, Iy, area, inputValue);
					}
					break;
			}
			// The label is emptied first so that DOText types the new result in over one second
			// instead of starting from the old text.
			label.text = "";
			label.DOText(result.ToString(), 1f, true, ScrambleMode.None, null);
		}

		public void OnCalculateRequested()
		{
			UpdateResult();
		}

		void OnModeChanged(int mode)
		{
			// The title and both labels of the input panel are set for each mode; mode 0 also
			// hides the axis dropdown, and every other mode shows it.
			LabelPanel panel = items[22] as LabelPanel;
			if (mode == 0)
			{
				items[21].SetVisible(false);
				panel.label1.text = StringDecoder.crb("");
				panel.titleLb.text = StringDecoder.crb("GQ==");
				panel.label2.text = StringDecoder.crb("OA==");
				return;
			}
			if (mode == 1)
			{
				items[21].SetVisible(true);
				panel.label1.text = StringDecoder.crb("");
				panel.titleLb.text = StringDecoder.crb("GW8=");
				panel.label2.text = StringDecoder.crb("OA==");
				return;
			}
			// Every mode index other than 0 or 1 falls through to this third layout.
			items[21].SetVisible(true);
			panel.label1.text = StringDecoder.crb("");
			panel.titleLb.text = StringDecoder.crb("Ng==");
			panel.label2.text = StringDecoder.crb("Nm0=");
		}
		#endregion

        #region 页面是否显示单位 switchUnit
        void switchUnit(bool a)
        {
            AppSettings.isShowUnit = a;
            // Applies the setting to every layout item at once.
            foreach (InputItem p in items)
                p.SetUnitVisible(a);
            new Toast("模块单位已" + (AppSettings.isShowUnit ? "显示" : "隐藏"), false);
        }
        #endregion

        #region 小数位数 setDecimal
        void setDecimal(string D)
        {
            int Dec;
            // Non-numeric input is ignored silently. A number outside 0 to 10 shows an error toast
            // and resets the popup to the stored value.
            if (int.TryParse(D, out Dec))
            {
                if (Dec >= 0 && Dec <= 10)
                {
                    AppSettings.Decimal = Dec;
                    // init re-renders every displayed value with the new decimal setting.
                    init();
                    new Toast("小数位数修改为 " + AppSettings.Decimal + " 位", false);
                }
                else
                {
                    new Toast(StringDecoder.crf(""), true);
                    popItems[1].setElement(AppSettings.Decimal + "");
                }
            }
        }

        #endregion

        #region 尺寸单位 switchSizeUnitType
        void switchSizeUnitType(int st)
        {
            // The popup index is cast straight to the enum, so popup order must match the enum's
            // value order.
            AppSettings.sizeUnit = (LengthUnit)st;
            init();
            new Toast(StringDecoder.crg("jI+C5pWw6K6+572u5oiQ5YqfCuaIqumdouWwuuWvuOWNleS9jeW3suWIh+aNog=="), false);
        }
        #endregion

        #region 面积单位 switchAreaUnitType
        void switchAreaUnitType(int at)
        {
            // The area setting is stored as a LengthUnit as well.
            AppSettings.areaUnit = (LengthUnit)at;
            init();
            new Toast(StringDecoder.crh(""), false);
        }
        #endregion

        #region 属性单位 switchPropertyUnitType
        void switchPropertyUnitType(int pt)
        {
            AppSettings.propertyUnit = (LengthUnit)pt;
            init();
            new Toast(StringDecoder.cri(""), false);
        }
        #endregion

        #region 质量单位 switchMassUnitType
        void switchMassUnitType(int mt)
        {
            AppSettings.massUnit = (MassUnit)mt;
            init();
            new Toast(StringDecoder.crj(""), false);
        }

        #endregion

        #region init节点
        void set(XmlNode a)
        {
            XmlAttributeCollection attrs = a.Attributes;
            // The display name is built from four dimension attributes joined by a separator.
            items[0].value = StringDecoder.crm("JUg=") + attrs[StringDecoder.crm("IQ==")].Value + StringDecoder.crm("qpc=") + attrs[StringDecoder.crm("Kw==")].Value + StringDecoder.crm("qpc=") + attrs[StringDecoder.crm("HXc=")].Value + StringDecoder.crm("qpc=") + attrs[StringDecoder.crm("HWY=")].Value;
            double peso = double.Parse(attrs[StringDecoder.crm("BA==")].Value);

            items[10].FitUnitText();

            items[5].FitUnitText();
            //计算
            double width = double.Parse(attrs[StringDecoder.crm("IQ==")].Value) / 10;
            double height = double.Parse(attrs[StringDecoder.crm("Kw==")].Value) / 10;
            double bf = double.Parse(attrs[StringDecoder.crm("HXc=")].Value) / 10;
            double bw = double.Parse(attrs[StringDecoder.crm("HWY=")].Value) / 10;
            // The area is a middle plate of thickness bf over width minus 2bw, plus two end strips
            // of bw by height. For example, width 10, height 5, bf 1 and bw 1 give 1·8 + 5·1·2 =
            // 18.
            area = bf * (width - 2 * bw) + height * bw * 2;
            // Ix adds the middle plate's 8³/12 ≈ 42.67 to twice each strip's own term plus a
            // parallel-axis term with offset (width−bw)/2: 2·(5/12 + 5·81/4) ≈ 203.33, for a total
            // of 246.
            Ix = (bf * Math.Pow(width - 2 * bw, 3) / 12 + (bw * bw * bw * height / 12 + bw * height * (width - bw) * (width - bw) / 4) * 2);
            // With the same numbers, Iy = 8·1/12 + 1·125/6 = 21.5.
            Iy = ((width - 2 * bw) * bf * bf * bf / 12 + bw * height * height * height / 6);
            ix = SectionCalculator.RadiusOfGyration(Ix, area);
            iy = SectionCalculator.RadiusOfGyration(Iy, area);
            // The section moduli divide by half the extreme dimension, so the example gives Wx =
            // 246·2/10 = 49.2 and Wy = 21.5·2/5 = 8.6.
            Wx = Ix * 2 / width;
            Wy = Iy * 2 / height;

            //显示
            items[13].FitUnitText();
            items[14].FitUnitText();

            // Only now are all cached properties ready for display.
            init();
        }
        #endregion

        #region set 辅助方法;
        private void init()
        {
			// The raw dimensions are read from the node again in millimetres, not from the values
			// divided by 10 in set.
			items[3].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.crn("wg==")].Value), LengthUnit.mm), true);
			items[4].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.crn("yA==")].Value), LengthUnit.mm), true);
			items[5].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.crn("/nc=")].Value), LengthUnit.mm), true);
			items[6].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToSizeValue(double.Parse(nodeAttributes[StringDecoder.crn("/mY=")].Value), LengthUnit.mm), true);

			for (int i = 3; i <= 6; i++)
			{
				items[i].SetUnitText(UnitConversion.SectionSizeUnitStr);
			}
			// 截面面积
			items[8].value = AngleFormatter.FormatNumber(UnitConversion.ConvertAreaUnits(area, LengthUnit.cm), true);
			// Each unit label is the selected unit string plus a fixed suffix.
			items[8].SetUnitText(UnitConversion.SectionAreaUnitStr + StringDecoder.crn("SLI="));
			//截面惯性矩
            items[13].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Ix, LengthUnit.cm), true);
			items[14].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyUnitQuad(Iy, LengthUnit.cm), true);
			items[13].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.crn("1DQ="));
			items[14].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.crn("1DQ="));
			items[15].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(ix, LengthUnit.cm), true);
			items[16].value = AngleFormatter.FormatNumber(UnitConversion.ToPropertyUnitFromCm(iy, LengthUnit.cm), true);
			items[15].SetUnitText(UnitConversion.SectionPropertyUnitStr);
			items[16].SetUnitText(UnitConversion.SectionPropertyUnitStr);
			//截面模量
			items[17].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wx, LengthUnit.cm), true);
			items[18].value = AngleFormatter.FormatNumber(UnitConversion.ConvertLengthToPropertyScale(Wy, LengthUnit.cm), true);
		   items[17].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.crn("SLM="));
			items[18].SetUnitText(UnitConversion.SectionPropertyUnitStr + StringDecoder.crn("SLM="));

			//理论重量
			items[10].value = AngleFormatter.FormatNumber(UnitConversion.ConvertMass(double.Parse(nodeAttributes[StringDecoder.crn("5w==")].Value), MassUnit.kg), true);
			items[10].SetUnitText(UnitConversion.MassUnitStr + StringDecoder.crn("pW0="));
		}
		#endregion

		public void ClearInputs()
		{
			// Clears both the input field and the result label with their fade effects.
			items[22].objTransform.GetComponentInChildren<LabelCtrl>().FadeAndClearInput();
			label.GetComponent<LabelCtrl>().FadeAndClearLabel();
		}

		public void RefreshAllLabels()
		{
			ClearInputs();
		}

        #region 添加
		public void SaveFile(string subm)
		{
				XmlDocument xmldoc = new XmlDocument();
				// The file-time stamp makes each save name unique and is also stored in the file
				// as an attribute.
				string now = DateTime.Now.ToFileTime().ToString();
                string fileName = Application.persistentDataPath + @"/" + nodeId + StringDecoder.crk("7w==") + now + ".xml";


				// The document has a single root element whose attributes are the section name,
				// node id, type, sprite, timestamp and the current node index.
				XmlElement xmlelem = xmldoc.CreateElement(@"userinfo");
                xmlelem.SetAttribute(StringDecoder.crk("h2lsZU5hbWU="), items[0].value);
				xmlelem.SetAttribute(@"NodeId", nodeId);
				xmlelem.SetAttribute(@"nodeType", _nodeType);
                xmlelem.SetAttribute(StringDecoder.crk("knByaXRlU3Ry"), _spriteStr);
                xmlelem.SetAttribute(StringDecoder.crk("hWF0ZQ=="), now);

				xmlelem.SetAttribute(StringDecoder.crk("j29kZUluZGV4"), GameManagerHelper.NodeIndex.ToString());

                xmldoc.AppendChild(xmlelem);

				//记录下来
					xmldoc.Save(fileName);
					new Toast(StringDecoder.crk("Ka+l5oiq6Z2i5bey5pS26JeP5oiQ5YqfCuWPr+WcqOaUtuiXj+agj+S4reW/q+mAn+i/m+WFpeivpeaIqumdog=="), false);
		}

		public void ExportNodeFile(string subm)
		{
			SaveFile(subm);
		}

        #endregion


        #region Other
        public void InitOutput()
        {
        }

		public void ClearState()
		{
		}
		#endregion



        #region attrs

        /// <summary>
        /// The node lives in static GameManagerHelper state, so this screen shows whichever node
        /// was stored there before it loaded.
        /// </summary>
        XmlNode node
        {
            get { return GameManagerHelper.node; }
            set { GameManagerHelper.node = value; }
        }
		/// <summary>
		/// Each access goes through node, so the attributes always come from the node currently in
		/// GameManagerHelper.
		/// </summary>
		XmlAttributeCollection nodeAttributes
        {
            get { return node.Attributes; }
        }

        #endregion
    }
