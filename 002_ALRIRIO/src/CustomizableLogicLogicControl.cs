using System;
using System.Collections.Generic;
using System.Drawing;

namespace ALRIRIO
{
	/// <summary>
	/// Control of user logic symbol.
	/// </summary>
	public class CustomizableLogicLogicControl:CustomizableLogicStepControl, ICustomizableLogicWriteToInverterTarget
	{
		/// <summary>
		/// Inner type name.
		/// </summary>
		public const string INNER_TYPE = "Logic";
		/// <summary>
		/// The tag string: StepFunctionNo
		/// </summary>
		private const string XML_TAG_STEP_FUNCTION_NO = "StepFunctionNo";
		/// <summary>
		/// The tag string: InputNormalOpen
		/// </summary>
		private const string XML_TAG_INPUT_NORMAL_OPEN = "InputNormalOpen";
		/// <summary>
		/// The tag string: Parameter1
		/// </summary>
		private const string XML_TAG_PARAMETER1 = "Parameter1";
		/// <summary>
		/// The tag string: Parameter2
		/// </summary>
		private const string XML_TAG_PARAMETER2 = "Parameter2";
		/// <summary>
		/// The tag string: SpecialInputComplete.
		/// </summary>
		private const string XML_TAG_SPECIAL_INPUT_COMPLETE = "SpecialInputComplete";
		/// <summary>
		/// The tag string: ConversionFunctionCodeGroup
		/// </summary>
		private const string XML_TAG_CONVERSION_FUNCTIONCODE_GROUP = "ConversionFunctionCodeGroup"; 
		/// <summary>
		/// Number of write function code items.
		/// </summary>
		private const int WRITE_FUNC_NUM = 12; //5 + 7(Conversion)
		/// <summary>
		/// Number of monitor function code items.
		/// </summary>
		private const int MONITOR_FUNC_NUM = 10; //5 * 2(Monitor + Trace)
		/// <summary>
		/// Index of write function code: U01
		/// </summary>
		private const int INDEX_WRITE_U01 = 0;
		/// <summary>
		/// Index of write function code: U02
		/// </summary>
		private const int INDEX_WRITE_U02 = 1;
		/// <summary>
		/// Index of write function code: U03
		/// </summary>
		private const int INDEX_WRITE_U03 = 2;
		/// <summary>
		/// Index of write function code: U04
		/// </summary>
		private const int INDEX_WRITE_U04 = 3;
		/// <summary>
		/// Index of write function code: U05
		/// </summary>
		private const int INDEX_WRITE_U05 = 4;
		/// <summary>
		/// Index of write function code: CNV1
		/// </summary>
		private const int INDEX_WRITE_CONVERSION_STRAT = INDEX_WRITE_U05 + 1;
		/// <summary>
		/// Index of write function code: CNV6
		/// </summary>
		private const int INDEX_WRITE_CONVERSION_END = INDEX_WRITE_CONVERSION_STRAT + 5;
		/// <summary>
		/// Index of write function code: CNVA
		/// </summary>
		private const int INDEX_WRITE_CONVERSION_AUTOMATIC = INDEX_WRITE_CONVERSION_END + 1;
		/// <summary>
		/// Index of monitor function code: WA00
		/// </summary>
		private const int INDEX_MONITOR_WA00 = 0;
		/// <summary>
		/// Index of monitor function code: WA01
		/// </summary>
		private const int INDEX_MONITOR_WA01 = 1;
		/// <summary>
		/// Index of monitor function code: WA02
		/// </summary>
		private const int INDEX_MONITOR_WA02 = 2;
		/// <summary>
		/// Index of monitor function code: WA03
		/// </summary>
		private const int INDEX_MONITOR_WA03 = 3;
		/// <summary>
		/// Index of monitor function code: WA04
		/// </summary>
		private const int INDEX_MONITOR_WA04 = 4;
		/// <summary>
		/// Index of monitor function code: Un-01
		/// </summary>
		private const int INDEX_MONITOR_U01 = 5;
		/// <summary>
		/// Index of monitor function code: Un-02
		/// </summary>
		private const int INDEX_MONITOR_U02 = 6;
		/// <summary>
		/// Index of monitor function code: Un-03
		/// </summary>
		private const int INDEX_MONITOR_U03 = 7;
		/// <summary>
		/// Index of monitor function code: Un-04
		/// </summary>
		private const int INDEX_MONITOR_U04 = 8;
		/// <summary>
		/// Index of monitor function code: Un-05
		/// </summary>
		private const int INDEX_MONITOR_U05 = 9;

		/// <summary>
		/// The property instance.
		/// </summary>
		private CustomizableLogicStepFunctionChildBlock m_setting;
		/// <summary>
		/// U04 write value.
		/// </summary>
		private double m_dParameter1;
		/// <summary>
		/// U05 write value.
		/// </summary>
		private double m_dParameter2;
		/// <summary>
		/// List of input normal open setting.
		/// </summary>
		private bool[] m_abInputNormalOpen = new bool[3];
		/// <summary>
		/// The separator of input normal open.
		/// </summary>
		private char INPUT_NORMAL_OPEN_SEPARATOR = ',';
		/// <summary>
		/// Conversion function codes group.
		/// </summary>
		private CustomizableLogicConversionFunctionCodeGroup m_conversionFunctionCodeGroup;
		/// <summary>
		/// Special function code property list.
		/// </summary>
		private CustomizableLogicFunctionCodePropertyList m_functionCodePropertyList;
		/// <summary>
		/// U02 write value.
		/// </summary>
		private ushort m_usU02WriteValue;
		/// <summary>
		/// U03 write value.
		/// </summary>
		private ushort m_usU03WriteValue;
		/// <summary>
		/// Displaying state of monitor values.
		/// </summary>
		private bool m_bDisplayMonitor;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="setting">The property instance.</param>
		public CustomizableLogicLogicControl(CustomizableLogicStepFunctionChildBlock setting)
		{
			m_setting = setting;
			InitializeCustomMember();

			// Every input defaults to normal open; ReadXmlElement and CreateClone overwrite these
			// values afterwards.
			for (int nIndex = 0; nIndex < m_abInputNormalOpen.Length; nIndex++){
				m_abInputNormalOpen[nIndex] = true;
			}
		}

		#region Property

		/// <summary>
		///  Gets the property instance.
		/// </summary>
		public CustomizableLogicStepFunctionChildBlock Setting
		{
			get
			{
				return m_setting;
			}
		}

		/// <summary>
		/// Gets the text string of context menu.
		/// </summary>
		public string PropertyText
		{
			get
			{
				if (m_setting == null){
					return string.Empty;
				}
				return string.Format(CustomizableLogicResources.Menu_Format, m_setting.No, m_setting.Name);
			}
		}

		/// <summary>
		/// Gets the function code of U01.
		/// </summary>
		public string U01FunctionCode
		{
			get
			{
				return (m_writeFuncCodeList.Count > 0) ? m_writeFuncCodeList[0].Code : string.Empty;
			}
		}

		/// <summary>
		/// Gets whether using U04.
		/// </summary>
		public bool IsU04Enabled
		{
			get
			{
				return (m_setting != null && m_setting.U04.Enabled);
			}
		}

		/// <summary>
		/// Gets whether using U05.
		/// </summary>
		public bool IsU05Enabled
		{
			get
			{
				return (m_setting != null && m_setting.U05.Enabled);
			}
		}

		/// <summary>
		/// Gets/sets U04 write value.
		/// </summary>
		public double Parameter1
		{
			get
			{
				return m_dParameter1;
			}
			set
			{
				m_dParameter1 = value;
			}
		}

		/// <summary>
		/// Gets/sets U05 write value.
		/// </summary>
		public double Parameter2
		{
			get
			{
				return m_dParameter2;
			}
			set
			{
				m_dParameter2 = value;
			}
		}
		
		/// <summary>
		/// Gets input normal open arrangement.
		/// </summary>
		public bool[] InputNormalOpen
		{
			get
			{
				return m_abInputNormalOpen;
			}
		}

		/// <summary>
		/// Custom property types of this step.
		/// Gets the result of distribution processing that is defined in StepFunctionChildBlock.
		/// </summary>
		public CustomTypes CustomType
		{
			get
			{
				CustomTypes eType = CustomTypes.Normal;
				
				switch (this.CustomPropertyType)
				{	//Distribution
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.LinearConversion:
						eType = CustomTypes.UnconnectedKA0;
						break;
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.VariableLimiter:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Selection3:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Selection4:
						eType = CustomTypes.Input3StepNo;
						break;
					default:
						break;
				}
				return eType;
			}
		}

		/// <summary>
		/// Gets whether address label of U04 is read-only.
		/// </summary>
		public bool IsU04Readonly
		{
			get
			{
				bool bIsReadonly = false;
				switch (this.CustomType)
				{
					case CustomTypes.Input3StepNo:
						bIsReadonly = true; //I3-X.step address is read-only
						break;
					default:
						break;
				}
				return bIsReadonly;
			}
		}

		/// <summary>
		/// Gets whether address label of U05 is read-only.
		/// </summary>
		public bool IsU05Readonly
		{
			get
			{
				return false; //all type are changeable
			}
		}

		/// <summary>
		/// Gets whether prepared special input data.
		/// </summary>
		public bool SpecialInputComplete
		{
			get
			{
				bool result = false;
				switch (this.CustomPropertyType)
				{
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
						result = m_conversionFunctionCodeGroup.InputComplete;
						break;
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
						// For the FunctionCode types, input counts as complete once the property
						// list accepts the Parameter1/Parameter2 pair.
						result = m_functionCodePropertyList.IsEnabled(m_dParameter1, Parameter2);
						break;
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.PidDancerOutputGainFrequency:
						result = true;
						break;
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Normal:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.VariableLimiter:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.LinearConversion:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Selection3:
					case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Selection4:
						break;
					default:
						break;
				}
				return result;
			}
		}

		/// <summary>
		/// Gets conversion function code group.
		/// </summary>
		public CustomizableLogicConversionFunctionCodeGroup ConversionFunctionCodeGroup
		{
			get
			{
				return m_conversionFunctionCodeGroup;
			}
		}

		/// <summary>
		/// Gets special function code type (initial character).
		/// </summary>
		public string SpecialFunctionCodeType
		{
			get
			{
				if (InverterInfo != null && InverterInfo.Kisyu != null)
				{
					// Parameter1 is truncated to a byte to select the function code type initial;
					// values above 255 wrap.
					return PrdParaFuncCode.GetInitial(
						(byte)m_dParameter1, (int)InverterInfo.Kisyu.GetLoaderKisyuCode());
				}
				return "";
			}
		}

		/// <summary>
		/// Gets special function code "TYPE-NUMBER", "d2-03", "C5-11".
		/// </summary>
		public string SpecialFunctionCode
		{
			get
			{
				string result = string.Empty;
				if (!string.IsNullOrEmpty(SpecialFunctionCodeNumber) &&
					!string.IsNullOrEmpty(SpecialFunctionCodeType))
				{
					result = SpecialFunctionCodeType + SpecialFunctionCodeNumber;
				}
				return result;
			}
		}

		/// <summary>
		/// Gets special function code number string "3-03", "2C-05".
		/// </summary>
		public string SpecialFunctionCodeNumber
		{
			get
			{
				string strNumberString;
				// Parameter2 is truncated to an int and rendered as a zero-filled number; when
				// formatting fails, the result is empty, and so SpecialFunctionCode is empty too.
				if (!CustomizableLogicFunc.GetFunctionCodeNumberZeroFill(
									(int)Parameter2, out strNumberString))
				{
					return string.Empty;
				}
				return strNumberString;
			}
		}

		/// <summary>
		/// Gets special function code specification list.
		/// </summary>
		public CustomizableLogicFunctionCodePropertyList FunctionCodePropertyList
		{
			get
			{
				return m_functionCodePropertyList;
			}
		}

		/// <summary>
		/// Gets whether displaying a property dialog on context menu.
		/// </summary>
		public override bool IsSupportProperty
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets whether trace setting using a step-selected trace function code is supported.
		/// </summary>
		public override bool IsSupportTraceSelect
		{
			get
			{
				bool bSupport = false;
				if (KisyuIni != null)
				{
					// Trace selection is supported only when the monitor group does not need a
					// step selection.
					bSupport = !KisyuIni.MonitorFunctionCodeGroup.IsNeededStepSelect;
				}
				return bSupport;
			}
		}

		/// <summary>
		/// Gets the text string of this symbol used in symbol tree.
		/// </summary>
		public override string SymbolName
		{
			get
			{
				if (m_setting == null){
					return string.Empty;
				}
				if (!IsAncestorLocked)
				{
					return m_setting.Name;
				}
				return CustomizableLogicResources.Locked_Symbol;
			}
		}

		/// <summary>
		/// Gets whether this symbol is the write target.
		/// </summary>
		public bool IsWriteTarget
		{
			get
			{
				// A symbol that is deleted but can still be undone is never a write target, and
				// neither is one whose write slots have not been assigned.
				return (!IsPossibleUndoDeleted &&
					m_writeFuncCodeList.Count == WRITE_FUNC_NUM);
			}
		}

		/// <summary>
		/// Gets using symbol type name.
		/// </summary>
		protected override string InnerType
		{
			get
			{
				return INNER_TYPE;
			}
		}

		/// <summary>
		/// Gets size of step number label.
		/// </summary>
		protected override Size StepNoLabelSize
		{
			get
			{
				return CustomizableLogicDef.LOGIC_SYMBOL_STEP_NO_SIZE;
			}
		}

		/// <summary>
		/// Gets font manager of step number label
		/// </summary>
		protected override CustomizableLogicFontManager StepNoLabelFont
		{
			get
			{
				return CustomizableLogicIni.LAYOUT.GetLogicStepNoFont();
			}
		}

		/// <summary>
		/// Gets number of input port.
		/// </summary>
		private int InputCount
		{
			get
			{	//2 by default
				return (m_setting != null) ? m_setting.InputCount : 2;
			}
		}

		/// <summary>
		/// Gets number of output port.
		/// </summary>
		private int OutputCount
		{
			get
			{	//1 by default
				return (m_setting != null) ? m_setting.OutputCount : 1;
			}
		}

		/// <summary>
		/// Custom property type of the step function.
		/// </summary>
		private CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes CustomPropertyType
		{
			get
			{
				return (m_setting != null) ? m_setting.CustomPropertyType : CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Normal;
			}
		}

		/// <summary>
		/// Gets whether write a function code of U02.
		/// </summary>
		private bool IsWriteU02FunctionCode
		{
			get
			{
				bool bIsWrite = false;
				if (m_setting != null && m_setting.InputCount >= 1)
				{
					bIsWrite = !CustomizableLogicErrorCheck.IsUnconnectedKA0(m_inList[0]);
				}
				return bIsWrite;
			}
		}

		/// <summary>
		/// Gets whether write a function code of U03.
		/// </summary>
		private bool IsWriteU03FunctionCode
		{
			get
			{
				return (m_setting != null && m_setting.InputCount >= 2);
			}
		}

		/// <summary>
		/// Gets center coordinates for displaying symbol image
		/// </summary>
		private int CustomSymbolImageYCenter
		{
			get
			{
				// Input3StepNo uses y 50 instead of 40, to match its 20-pixel taller body.
				int nYCenter = 40;
				switch (this.CustomType)
				{
					case CustomTypes.Input3StepNo:
						nYCenter = 50;
						break;
					default:
						break;
				}
				return nYCenter;
			}
		}

		#endregion

		#region Public method
		/// <summary>
		/// Gets whether the arbitrary input port is capable of changing to normal open.
		/// </summary>
		/// <param name="nConnectIndex">The connection index.</param>
		/// <returns></returns>
		public bool CanInputOpenCloseSetting(int nConnectIndex)
		{
			bool bResult = false;
			//Change setting if a digital connecting port
			if (0 <= nConnectIndex && nConnectIndex < m_inList.Count &&
				nConnectIndex < m_setting.InputCount)
			{
				bResult = (m_setting.GetInputType(nConnectIndex) == CustomizableLogicDef.SignalTypes.Digital);
			}
			return bResult;
		}

		/// <summary>
		/// Gets  function code collection. 
		/// </summary>
		/// <returns></returns>
		public CustomizableLogicWrapFuncCodeCollection GetFuncCodeCollection()
		{
			if (CustomizableLogicForm == null)
			{
				return null;
			}
			return CustomizableLogicForm.GetFuncCodeCollection();
		}

		/// <summary>
		/// Clears resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				//Release managed objects
				m_setting = null;
				m_abInputNormalOpen = null;
				m_conversionFunctionCodeGroup = null;
				m_functionCodePropertyList = null;
			}
			//Releas unmanaged objects
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets whether the logic is supported by this inverter.
		/// </summary>
		/// <param name="kisyuInfo">Information of the connecting inverter.</param>
		/// <returns>True: supported.</returns>
		public virtual bool IsTargetKisyu(CustomizableLogicKisyuInfo kisyuInfo)
		{
			return (m_setting != null && m_setting.IsTargetKisyu(kisyuInfo));
		}

		/// <summary>
		/// Gets the I/O port type.
		/// </summary>
		/// <param name="eConnectType">The I/O property of the port.</param>
		/// <param name="nConnectIndex">The index of the port.</param>
		/// <returns>The I/O port type.</returns>
		public override CustomizableLogicDef.SignalTypes GetSignalType(CustomizableLogicConnectInfo.Types eConnectType, int nConnectIndex)
		{
			CustomizableLogicDef.SignalTypes eType = CustomizableLogicDef.SignalTypes.None;
			if (m_setting != null)
			{
				switch (eConnectType)
				{
					case CustomizableLogicConnectInfo.Types.In:	//Input port.
						eType = m_setting.GetInputType(nConnectIndex);
						break;
					case CustomizableLogicConnectInfo.Types.Out:	//Output port.
						eType = m_setting.OutputType;
						break;
					default:
						break;
				}
			}
			return eType;
		}

		/// <summary>
		/// Gets whether the arbitrary connecting port is normal open.
		/// </summary>
		/// <param name="connectInfo"></param>
		/// <returns></returns>
		public override bool IsNormalOpenConnector(CustomizableLogicConnectInfo connectInfo)
		{
			// Output ports and unknown connectors are always reported as normal open.
			bool bNormalOpen = true;
			if (m_inList.Contains(connectInfo))
			{
				// connectInfo.Index is used directly as an index into the three-element array, so
				// input ports must have index 0 to 2.
				bNormalOpen = m_abInputNormalOpen[connectInfo.Index];
			}
			return bNormalOpen;
		}

		/// <summary>
		/// Instance initialization.
		/// </summary>
		public override void Initialize()
		{
			//Euqal upon3.6 is retention size to property. Because undo is not guaranteed.
			Size = this.GetCustomSymbolSize(false);
			m_bDisplayMonitor = false;
			
			LoadImage();
			CreateConnector();
		}

		/// <summary>
		/// Displaying a property dialog.
		/// </summary>
		public override void ShowPropertyDialog()
		{
			// No dialog opens without an inverter, or when the inverter's model does not support
			// this logic; an error naming the symbol is shown instead.
			if (InverterInfo == null ||	InverterInfo.Kisyu == null ||
				!IsTargetKisyu(InverterInfo.Kisyu))
			{
				Common.dispError(string.Format(CustomizableLogicResources.OutputText_NotUsedSymbol, SymbolName));
				return;
			}
			using (CustomizableLogicPropertyDialog dialog = CreatePropertyDialog())
			{
				if (dialog != null)
				{
					// The dialog opens read-only when the symbol is not editable; connector images
					// and the modified flag are updated only after OK.
					dialog.ReadOnly = !IsEditable;
					if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						// Update connect images are displayed on connect configuration change process
						UpdateConnectorImage();
						SetModify();
					}
				}
			}
		}

		/// <summary>
		/// Creating instance that includes property by copy and duplication.
		/// </summary>
		/// <returns></returns>
		public override CustomizableLogicSymbolControl CreateClone()
		{
			// The clone shares the same setting instance but gets its own copy of the conversion
			// group, and its normal-open array is copied element by element.
			CustomizableLogicLogicControl clone = new CustomizableLogicLogicControl(m_setting);

			//Display setting
			clone.m_dParameter1 = m_dParameter1;
			clone.m_dParameter2 = m_dParameter2;
			//input normal open setting
			for (int nIndex = 0; nIndex < m_abInputNormalOpen.Length; nIndex++)
			{
				clone.m_abInputNormalOpen[nIndex] = m_abInputNormalOpen[nIndex];
			}

			//Conversion function code
			if (m_conversionFunctionCodeGroup != null)
			{
				clone.m_conversionFunctionCodeGroup = new CustomizableLogicConversionFunctionCodeGroup();
				clone.m_conversionFunctionCodeGroup.CopyFrom(m_conversionFunctionCodeGroup);
			}

			return clone;
		}

		/// <summary>
		/// Gets the function code value that is connected in arbitrary port.
		/// </summary>
		/// <param name="sender">The symbol control that notice the request.</param>
		/// <param name="nIndex">The current port index.</param>
		/// <param name="nStepNo">The step number symbol control that notice the request.</param>
		/// <param name="strFunctionCode">String of function code.</param>
		/// <param name="bNonrmalOpen">True: Normal open arrangement, False: Normal closed.</param>
		/// <param name="usValue">The function code value that is connected in arbitrary port.</param>
		/// <returns>True: success</returns>
		public override bool GetInputFunctionCodeValue(CustomizableLogicSymbolControl sender, int nIndex, int nStepNo, string strFunctionCode, bool bNonrmalOpen, out ushort usValue)
		{
			// The base value is replaced when this step has a number of 1 or more and an output
			// setting exists for it; when the setting is missing, a warning is logged and the base
			// result is returned unchanged.
			bool bResult = base.GetInputFunctionCodeValue(sender, nIndex, nStepNo, strFunctionCode, bNonrmalOpen, out usValue);
			if (m_nStepNo >= 1)
			{
				CustomizableLogicOutputOperationOutput setting = CustomizableLogicGlobal.GetOutputSetting(m_nStepNo);
				if (setting != null)
				{
					//Get the parameter of configuration file
					usValue = ConversionFunc.parse<ushort>(setting.GetU02No(bNonrmalOpen), 0);
					bResult = true;
				}
				else
				{
					CustomizableLogicForm.LogWriter(new CustomizableLogicLog(
						string.Format(CustomizableLogicResources.FunctionCodeAssign_Logic_Failed3
						, SymbolPath, CustomizableLogicIni.SIGNALINF.GetOutputOperationFilePath(), m_nStepNo),
						CustomizableLogicLog.LogTypes.Warning, 0, string.Empty, CanvasControl, this));
				}
			}
			return bResult;
		}

		/// <summary>
		/// Sets the function code value acquired by GetInputFunctionCodeValue() function to  write file.
		/// </summary>
		/// <param name="sender">The symbol control that notice the request.</param>
		/// <param name="nStepNo">The step number symbol control that notice the request.</param>
		/// <returns></returns>
		public override bool SetOutputFunctionCode(CustomizableLogicSymbolControl sender, int nStepNo)
		{
			return true;	//Not routing input port
		}

		/// <summary>
		/// Sets a function code for monitor monitor.
		/// </summary>
		/// <param name="monitorFuncCodeMng">The management object of monitoring function code.</param>
		public override void CollectNecessaryReadFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
		{
			if (IsPossibleUndoDeleted)
			{
				return;
			}
			switch (this.CustomPropertyType)
			{
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
					m_conversionFunctionCodeGroup.CollectNecessaryReadFunctionCode(monitorFuncCodeMng);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Gets whether arbitrary character string is included in the property. (Including lower case character.)
		/// </summary>
		/// <param name="search">Character string that want to retrieve.</param>
		/// <param name="strResultString">Characters string that presented in the tree.</param>
		/// <returns>True: include, False: not included</returns>
		public override bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
		{
			if (base.IsSeatchTarget(search, out strResultString))
			{
				return true;
			}
			if (search.IsSearchLogicName && m_setting != null && CustomizableLogicFunc.SearchString(m_setting.Name, search.SearchString))
			{
				strResultString = this.PropertyText;
				return true;
			}
			if (search.IsSearchLogicNo && m_setting != null && CustomizableLogicFunc.SearchNumber(m_setting.No, search.SearchString))
			{
				strResultString = this.PropertyText;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The processing of changing inverter.
		/// </summary>
		/// <param name="newInverterInfo"></param>
		public override void OnInverterChanged(CustomizableLogicInverterInfo newInverterInfo)
		{
			SetSpecialFunctionCodePropertyList(false);	//Update specified function code
		}

		/// <summary>
		/// Sets the function codes.
		/// </summary>
		/// <param name="kisyuIni">The configuration file. (*.ini) object of the inverter.</param>
		/// <returns>True: assigned, False: not assigned</returns>
		public override bool AssignFunctionCode(CustomizableLogicKisyuIni kisyuIni)
		{
			// Monitor codes are assigned only when the write codes succeed, because &&
			// short-circuits.
			return SetWriteFunctionCode() && SetMonitorFunctionCode();
		}

		/// <summary>
		/// Sets the function code that connected to input/output port to write file.
		/// </summary>
		/// <returns></returns>
		public override bool SetInOutFunctionCode()
		{
			bool result = false;
			// Nothing is resolved until AssignFunctionCode has filled all 12 write slots; without
			// them the method returns false and the cached U02/U03 values keep their previous
			// contents.
			if (m_setting != null && m_writeFuncCodeList.Count == (int)WRITE_FUNC_NUM)
			{	// If prepared the write function codes
				result = true;
				// 1. Write function code of connection port
				if (m_setting.InputCount >= 1)
				{
					// Slot 1 (U02) and slot 2 (U03) supply the function code asked of the upstream
					// symbol; the values are cached in fields that SetWriteFunctionCode reads
					// later, so this must run before AssignFunctionCode.
					if (!GetInputFunctionCodeValue(0, m_writeFuncCodeList[1].Code, out m_usU02WriteValue))
					{
						result = false;
					}
				}
				// If connected input port 2 or more
				if (m_setting.InputCount >= 2)
				{
					if (!GetInputFunctionCodeValue(1, m_writeFuncCodeList[2].Code, out m_usU03WriteValue))
					{
						result = false;
					}
				}
				// 2. Write function code of variable parameter (Distribution processing that is defined in logic no file)
				switch (CustomType)
				{
					case CustomTypes.Input3StepNo:
						// Step defined by input port 3 (Variable Parameter)
						ushort usU04Value = 0;

						if (GetInputFunctionCodeValue(2, string.Empty, out usU04Value))
						{
							m_dParameter1 = (double)usU04Value;
						}
						else
						{
							result = false;
						}
						break;
					default:
						break;

				}
				// 3. Write function code of connection port to the out symbol control
				foreach (CustomizableLogicConnectInfo connectInfo in m_outList)	//Depends on the number of output port.
				{
					// The non-short-circuit & keeps every output port notified even after one of
					// them fails.
					result = result & SetOutputFunctionCode(connectInfo.Index);
				}
			}
			return result;
		}

		/// <summary>
		/// collect trace function code.
		/// </summary>
		/// <returns></returns>
		public override bool CollectTraceFunctionCode(CstmzRtmWaveInfo rtmWaveInfo)
		{
			//Digital block
			CustomizableLogicFunc.CreateDigitalBlock(m_nStepNo);

			// WA01: Display the running time.
			rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogTimer(
				m_nStepNo, m_monitorFuncCodeList[INDEX_MONITOR_WA01].Code, KisyuIni.MonitorFunctionCodeGroup.WA01Format, KisyuIni.TraceMonitorSeting.Analog.WA01));

			// Input value
			switch (m_setting.U02InputType)
			{
				case CustomizableLogicDef.SignalTypes.Digital:
					// Operates two digital connections to one input
					if (m_setting.InputCount == 1 && m_setting.WriteU02ToU03)
					{
						rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogDi(
							m_nStepNo, 2, m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code, KisyuIni.MonitorFunctionCodeGroup.WA00Format, KisyuIni.TraceMonitorSeting.Analog.DI2, m_setting));
					}
					else
					{
						rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogDi(
							m_nStepNo, 1, m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code, KisyuIni.MonitorFunctionCodeGroup.WA00Format, KisyuIni.TraceMonitorSeting.Analog.DI1, m_setting));
					}
					break;
				case CustomizableLogicDef.SignalTypes.Analog:
					rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogInput(
						m_nStepNo, 1, m_monitorFuncCodeList[INDEX_MONITOR_WA02].Code, KisyuIni.MonitorFunctionCodeGroup.WA02Format, KisyuIni.TraceMonitorSeting.Analog.WA02));
					break;
				default:
					break;
			}

			switch (m_setting.U03InputType)
			{
				case CustomizableLogicDef.SignalTypes.Digital:
					rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogDi(
						m_nStepNo, 2, m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code, KisyuIni.MonitorFunctionCodeGroup.WA00Format, KisyuIni.TraceMonitorSeting.Analog.DI2, m_setting));
					break;
				case CustomizableLogicDef.SignalTypes.Analog:
					rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogInput(
						m_nStepNo, 2, m_monitorFuncCodeList[INDEX_MONITOR_WA03].Code, KisyuIni.MonitorFunctionCodeGroup.WA03Format, KisyuIni.TraceMonitorSeting.Analog.WA03));
					break;
				default:
					break;
			}

			//Output value
			switch (m_setting.OutputType)
			{
				case CustomizableLogicDef.SignalTypes.Digital:
					rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogDo(
						m_nStepNo, m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code, KisyuIni.MonitorFunctionCodeGroup.WA00Format, KisyuIni.TraceMonitorSeting.Analog.DO, m_setting));
					break;
				case CustomizableLogicDef.SignalTypes.Analog:
					rtmWaveInfo.AnalogList.Add(CustomizableLogicFunc.CreateAnalogOutput(
						m_nStepNo, m_monitorFuncCodeList[INDEX_MONITOR_WA04].Code, KisyuIni.MonitorFunctionCodeGroup.WA04Format, KisyuIni.TraceMonitorSeting.Analog.WA04));
					break;
				default:
					break;
			}

			return true;
		}

		/// <summary>
		/// Gets value out of monitor-acquired value, and store the value to decided TraceMonitorValue.txt.
		/// </summary>
		/// <param name="monitorFuncCodeMng">The management object of monitoring function code.</param>
		public override void DisplayMonitorValue(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
		{
			// The list returned here is indexed by the INDEX_MONITOR constants, so it must follow
			// the slot order set by SetMonitorFunctionCode.
			PrdParaMonFuncList funcCodeList = GetMonitorFuncList(monitorFuncCodeMng);
			if (funcCodeList == null)
			{
				return;
			}
			// The canvas is 100 wide and uses the monitoring height (100, or 120 for
			// Input3StepNo); the logic image goes at the top and the monitor text starts at the
			// non-monitoring height (60 or 80).
			Bitmap bmp = new Bitmap(100, this.GetCustomSymbolHeight(true));
			//Store monitor reading result as log.
			LoggingMonitorFunctionCode(	funcCodeList[INDEX_MONITOR_WA00], KisyuIni.MonitorFunctionCodeGroup.WA00Format, m_nStepNo);
			LoggingMonitorFunctionCode(	funcCodeList[INDEX_MONITOR_WA01], KisyuIni.MonitorFunctionCodeGroup.WA01Format, m_nStepNo);
			LoggingMonitorFunctionCode( funcCodeList[INDEX_MONITOR_WA02], KisyuIni.MonitorFunctionCodeGroup.WA02Format, m_nStepNo);
			LoggingMonitorFunctionCode(	funcCodeList[INDEX_MONITOR_WA03], KisyuIni.MonitorFunctionCodeGroup.WA03Format, m_nStepNo);
			LoggingMonitorFunctionCode(	funcCodeList[INDEX_MONITOR_WA04], KisyuIni.MonitorFunctionCodeGroup.WA04Format, m_nStepNo);
			using (Graphics grp = Graphics.FromImage(bmp))
			{
				using (Bitmap bitmapLogic = DrawLogic())
				{
					grp.DrawImage(bitmapLogic, Point.Empty);
				}
				using (Bitmap bitmapMonitor = DrawMonitor(funcCodeList))
				{
					grp.DrawImage(bitmapMonitor, new Point(
						0, this.GetCustomSymbolHeight(false)));
				}
				// The output value uses WA00 for a digital output and WA04 for an analog one; it
				// is drawn only for single-output steps.
				if (m_setting.OutputCount == 1)
				{
					DrawOutputValue(bmp, GetOutputMonitorValue(0,
						funcCodeList[INDEX_MONITOR_WA00].Value, funcCodeList[INDEX_MONITOR_WA04].Value));
				}
			}
			SetImage(bmp);

			// Enlarge the symbol if the monitor texts are shown at the first time
			if (!m_bDisplayMonitor)
			{
				Size = (Size)CustomizableLogicFunc.Convert_ViewPoint(
					(Point)this.GetCustomSymbolSize(true), this.DisplayScale);
				// Be careful to convert
				Draggable.Scale100Size = (Size)CustomizableLogicFunc.Convert_GridPoint((Point)this.Size, this.DisplayScale);
				
				m_bDisplayMonitor = true;
			}
		}

		/// <summary>
		/// Gets the function code of input port of the existence layer symbol control instance.
		/// </summary>
		/// <param name="monitorFunctionCode">Set of function code groups. The function code is stored.</param>
		/// <returns></returns>
		public override bool GetInputMonitorFunctionCode(CustomizableLogicMonitorFunctionCode monitorFunctionCode)
		{
			bool bResult = false;
			// Both monitor getters fail until SetMonitorFunctionCode has filled all 10 slots.
			if (m_monitorFuncCodeList.Count == MONITOR_FUNC_NUM)
			{
				//Return monitor function code and correspond to store output model
				monitorFunctionCode.WA00FunctionCode = m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code; 
				monitorFunctionCode.WA02FunctionCode = m_monitorFuncCodeList[INDEX_MONITOR_WA02].Code;
				monitorFunctionCode.WA03FunctionCode = m_monitorFuncCodeList[INDEX_MONITOR_WA03].Code;
				bResult = true;
			}
			return bResult;
		}

		/// <summary>
		///  Gets the function code that used by output port of own symbol.
		/// </summary>
		/// <param name="monitorFunctionCode">Set of function code groups. The function code is stored.</param>
		/// <returns>True: success</returns>
		public override bool GetOutputMonitorFunctionCode(CustomizableLogicMonitorFunctionCode monitorFunctionCode)
		{
			bool bResult = false;
			if (m_monitorFuncCodeList.Count == MONITOR_FUNC_NUM)
			{
				//Return monitor function code and correspond to store output model
				monitorFunctionCode.WA00FunctionCode = m_monitorFuncCodeList[INDEX_MONITOR_WA00].Code;
				monitorFunctionCode.WA04FunctionCode = m_monitorFuncCodeList[INDEX_MONITOR_WA04].Code;
				bResult = true;
			}
			return bResult;
		}

		/// <summary>
		/// The processing at the time of outputting function code. 
		/// The arrangement of function code acquiring class is passed to the argument, and a function code is added.
		/// </summary>
		/// <param name="writeFuncCodeList"></param>
		/// <returns></returns>
		public bool CollectWriteFunctionCode(CustomizableLogicInverterFunctionCodeList writeFuncCodeList)
		{
			if (IsPossibleUndoDeleted)
			{
				// Returns true so that a deleted but undoable symbol does not fail the whole
				// collection.
				return true;	//Neglected deleted symbol can be undone currently
			}
			
			bool bResult = false;
			if (m_writeFuncCodeList.Count == WRITE_FUNC_NUM)
			{
				foreach (CustomizableLogicSymbolWriteFunctionCode wrtieFuncCodeItem in m_writeFuncCodeList)
				{
					// Slots that were never set or were skipped stay disabled and are left out.
					if (wrtieFuncCodeItem.IsEnabled)
					{	//exclude empty character string.
						writeFuncCodeList.Add(wrtieFuncCodeItem, this);
					}
				}
				bResult = true;
			}
			return bResult;
		}

		/// <summary>
		/// Store comparison result.
		/// </summary>
		/// <param name="bDifference">Difference existence.</param>
		public void SetCompareResult(bool bDifference)
		{
			// Pink marks a difference; otherwise the layout's background colour is restored.
			this.BackColor = bDifference ? Color.Pink : CustomizableLogicIni.LAYOUT.SymbolBackRGB;
		}
		#endregion

		#region Protected method
		/// <summary>
		/// Creating I/O port.
		/// </summary>
		protected override void CreateConnector()
		{
			//Delete connect log
			m_inList.ReduceCount(InputCount);
			m_outList.ReduceCount(OutputCount);

			//not resize when size is changed because be fixed.
			switch (InputCount)
			{
				case 1:
					// A single input sits at the image centre (y 40, or 50 for Input3StepNo); two
					// inputs sit at y 30 and 50. Other counts get no regular input ports.
					m_inList.MoveOrAdd(0, CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, CustomSymbolImageYCenter));
					break;
				case 2:
					m_inList.MoveOrAdd(0, CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, 30));
					m_inList.MoveOrAdd(1, CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, 50));
					break;
				default:
					break;
			}
			switch (OutputCount)
			{
				case 1:
					m_outList.MoveOrAdd(0, CustomizableLogicConnectInfo.Directions.Right, this, new Point(100, this.CustomSymbolImageYCenter));
					break;
				default:
					break;
			}
			// This must run last, because the extra Input3StepNo port takes its index from
			// m_inList.Count after the regular ports are in place.
			CreateCustomConnectInfo();	//Create custom connection port
		}

		/// <summary>
		/// Load function code info.
		/// </summary>
		protected override void LoadImage()
		{
			// If the showing monitor results, shrink the symbol size to a previous one.
			if (m_bDisplayMonitor)
			{
				Size = (Size)CustomizableLogicFunc.Convert_ViewPoint(
					(Point)this.GetCustomSymbolSize(false), DisplayScale);
				// Be careful to convert
				Draggable.Scale100Size = (Size)CustomizableLogicFunc.Convert_GridPoint((Point)Size, DisplayScale);
				
				m_bDisplayMonitor = false;
			}
			SetImage(DrawLogic());
		}

		/// <summary>
		/// Function for xml file writing.
		/// </summary>
		/// <param name="xmlWriter"></param>
		protected override void WriteXmlElement(System.Xml.XmlWriter xmlWriter)
		{
			base.WriteXmlElement(xmlWriter);
			if (m_setting != null){
				xmlWriter.WriteElementString(XML_TAG_STEP_FUNCTION_NO, m_setting.No);
			}
			// The flags are saved as a comma-separated list in input order, and ReadXmlElement
			// splits them on the same separator.
			xmlWriter.WriteElementString(XML_TAG_INPUT_NORMAL_OPEN, CommonParts.CommonFunc.Join(m_abInputNormalOpen, INPUT_NORMAL_OPEN_SEPARATOR.ToString()));
			xmlWriter.WriteElementString(XML_TAG_PARAMETER1, m_dParameter1.ToString());
			xmlWriter.WriteElementString(XML_TAG_PARAMETER2, m_dParameter2.ToString());

			switch (this.CustomPropertyType)
			{
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
					// Conversion data is written only for the Conversion type, whose group
					// InitializeCustomMember always creates, so it is never null here.
					m_conversionFunctionCodeGroup.WriteXmlElement(xmlWriter);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Function for xml file reading.
		/// </summary>
		/// <param name="xmlReader"></param>
		protected override void ReadXmlElement(System.Xml.XmlReader xmlReader)
		{
			string strElementName = xmlReader.Name;
			switch (strElementName)
			{
				case XML_TAG_STEP_FUNCTION_NO:
					// The setting is replaced by its step function number, so the conversion group
					// and property list have to be rebuilt for the new custom type.
					m_setting = CustomizableLogicGlobal.GetStepFunctionChildBlock(xmlReader.ReadElementString());
					//Initialize member variable after read step number
					this.InitializeCustomMember();
					break;
				case XML_TAG_INPUT_NORMAL_OPEN:
					// Extra values beyond the three inputs are ignored; an entry that cannot be
					// parsed becomes true (normal open), and entries that are missing keep their
					// current values.
					string[] strInputNormalOpenState = xmlReader.ReadElementString().Split((char)INPUT_NORMAL_OPEN_SEPARATOR);
					for (int nIndex = 0; nIndex < strInputNormalOpenState.Length; nIndex++)
					{
						if (nIndex < m_abInputNormalOpen.Length)
						{
							m_abInputNormalOpen[nIndex] = ConversionFunc.toBool(strInputNormalOpenState[nIndex], true);
						}
					}
					break;
				case XML_TAG_PARAMETER1:
					m_dParameter1 = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
					break;
				case XML_TAG_PARAMETER2:
					m_dParameter2 = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
					break;
				default:
					// Unknown elements go to the conversion group first, and to the base class
					// only when the group is absent or does not take the element.
					if (m_conversionFunctionCodeGroup == null || !m_conversionFunctionCodeGroup.ReadXmlElement(xmlReader))
					{	//Skip if interfere with the xml version of "Normal" logic
						base.ReadXmlElement(xmlReader);
					}
					break;
			}
		}

		/// <summary>
		/// Display tool tip.
		/// </summary>
		protected override List<string> GetToolTipTextList()
		{
			List<string> toolTipTextList = base.GetToolTipTextList();
			if (m_setting != null)
			{
				toolTipTextList.Add(m_setting.ToolTipText);
			}
			return toolTipTextList;
		}

		/// <summary>
		/// Displaying tool tip for debugging.
		/// </summary>
		/// <returns></returns>
		protected override List<string> GetDebugToolTipTextList()
		{
			List<string> toolTipTextList = base.GetDebugToolTipTextList();
			toolTipTextList.Add("<CustomizableLogicLogicControl>");
			if (m_setting != null)
			{
				toolTipTextList.Add(string.Format("CustomPropertyType: {0}",
					m_setting.CustomPropertyType));
			}
			foreach (CustomizableLogicConnectInfo info in GetConnectInfoList(CustomizableLogicConnectInfo.Types.InOut))
			{
				toolTipTextList.Add(string.Format("Connector: {0}{1} / {2}",
					info.Type, info.Index + 1, info.SignalType));
			}
			return toolTipTextList;
		}
		#endregion

		#region Private method
		/// <summary>
		/// Drawing step logic image.
		/// </summary>
		/// <returns></returns>
		private Bitmap DrawLogic()
		{
			const int LOGIC_IMG_SPACE = 21;
			Bitmap bmp = new Bitmap(100, this.GetCustomSymbolHeight(false));
			using (Graphics grp = Graphics.FromImage(bmp))
			{
				if (m_setting != null){
					grp.DrawImage(m_setting.Image, new Point(0, LOGIC_IMG_SPACE));
				}
				DrawStepNo(bmp);
			}
			return bmp;
		}

		/// <summary>
		/// Drawing monitor function code.
		/// </summary>
		/// <param name="funcCodeList"></param>
		/// <returns></returns>
		private Bitmap DrawMonitor(PrdParaMonFuncList funcCodeList)
		{
			Bitmap bmp = new Bitmap(100, 40);
			List<string> captionList = new List<string>();
			List<string> valueList = new List<string>();
			using (Graphics grp = Graphics.FromImage(bmp))
			{
				//Acquire the monitor value
				//Write monitor value to log
				if (m_setting.TimerCount)
				{
					if (m_setting.U05.IsMonitorVisible())
					{
						LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_U05], 
							m_setting.U05.DataFormat, m_nStepNo);
					}
					captionList.Add(CustomizableLogicResources.Monitor_TimerCount);
					valueList.Add(PrdAdaptor.ToDouble(funcCodeList[INDEX_MONITOR_WA01].Value, KisyuIni.MonitorFunctionCodeGroup.WA01Format).ToString());
				}
				if (m_setting.U04.IsMonitorVisible())
				{
					LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_U04], 
						m_setting.U04.DataFormat, m_nStepNo);
					captionList.Add(CustomizableLogicFunc.ToShortParameterCaption(
						m_setting.U04.GetMonitorCaption()));
					valueList.Add(PrdAdaptor.ToDouble(funcCodeList[INDEX_MONITOR_U04].Value, 
						m_setting.U04.DataFormat).ToString());
				}
				if (m_setting.U05.IsMonitorVisible())
				{
					LoggingMonitorFunctionCode(funcCodeList[INDEX_MONITOR_U05], 
						m_setting.U05.DataFormat, m_nStepNo);
					captionList.Add(CustomizableLogicFunc.ToShortParameterCaption(
						m_setting.U05.GetMonitorCaption()));
					valueList.Add(PrdAdaptor.ToDouble(funcCodeList[INDEX_MONITOR_U05].Value, 
						m_setting.U05.DataFormat).ToString());
				}
				//Monitor caption
				if (captionList.Count >= 1)
				{
					// Captions take x 0 to 40 and values take x 40 to 100 of the 100-pixel-wide
					// bitmap; the entries of both lists are drawn one per line, in matching order.
					DrawMonitorValues(bmp, 0, 
						40, 
						ContentAlignment.TopLeft, captionList);
				}
				// Monitor value
				if (valueList.Count >= 1)
				{
					DrawMonitorValues(bmp, 
						40, 
						60,
						ContentAlignment.TopLeft, valueList);
				}
			}
			return bmp;
		}

		/// <summary>
		/// Drawing monitor caption.
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="nLeft"></param>
		/// <param name="nWidth"></param>
		/// <param name="eAlignment"></param>
		/// <param name="textList"></param>
		private void DrawMonitorValues(Bitmap bitmap, int nLeft, int nWidth, ContentAlignment eAlignment, List<string> textList)
		{
			CustomizableLogicMonitorValueLabel label = new CustomizableLogicMonitorValueLabel(this.BackColor, eAlignment);
			label.Location = new Point(nLeft, 0);
			label.Width = nWidth;
			label.Height = this.GetCustomSymbolHeight(true);
			label.Font = CustomizableLogicIni.LAYOUT.GetLogicMonitorValueFont().ChangeFont(label.Font);

			// The label is rendered straight into the bitmap, and its font and the label are
			// released right after.
			label.DrawToBitmap(bitmap, string.Join("\n", textList.ToArray()));

			CustomizableLogicFontManager.DeleteFont(label.Font);
			label.Dispose();
			label = null;
		}

		/// <summary>
		/// Drawing monitor value of output.
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="strValue"></param>
		private void DrawOutputValue(Bitmap bitmap, string strValue)
		{
			const int MONITOR_LEFT = 65;
			CustomizableLogicMonitorValueLabel label = new CustomizableLogicMonitorValueLabel(this.BackColor, ContentAlignment.BottomRight);
			label.Location = new Point(MONITOR_LEFT, 0);
			label.Size = CustomizableLogicDef.LOGIC_SYMBOL_OUTPUT_VALUE_SIZE;
			label.Font = CustomizableLogicIni.LAYOUT.GetLogicMonitorValueFont().ChangeFont(label.Font);

			label.DrawToBitmap(bitmap, strValue);

			CustomizableLogicFontManager.DeleteFont(label.Font);
			label.Dispose();
			label = null;
		}

		/// <summary>
		/// Creating setting dialog instance.
		/// </summary>
		/// <returns></returns>
		private CustomizableLogicPropertyDialog CreatePropertyDialog()
		{
			CustomizableLogicPropertyDialog dialog = null;

			// A specific logic class is used.
			switch (m_setting.CustomPropertyType)
			{
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Normal:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.PidDancerOutputGainFrequency:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.LinearConversion:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.VariableLimiter:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Selection3:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Selection4:
					dialog = new CustomizableLogicLogicPropertyDialog(this);
					break;
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
					dialog = new CustomizableLogicConversionPropertyDialog(this);
					// For Conversion, the display values are refreshed after the dialog is created
					// but before it is shown.
					SetConversionDisplayValue();
					break;
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
					dialog = new CustomizableLogicFunctionCodeProrertyDialog(this);
					break;
				default:
					break;
			}

			return dialog;
		}

		/// <summary>
		/// Gets the function code value that is connected in arbitrary input port.
		/// </summary>
		private bool GetInputFunctionCodeValue(int nConnectIndex, string strFunctionCode, out ushort usInputWriteValue)
		{
			const bool OUTPUT_RESULT_DEFAULT = true;
			const bool OUTPUT_RESULT_ERROR = false;

			bool bResult = OUTPUT_RESULT_ERROR;
			//Initialize U02/U03 value
			usInputWriteValue = 0;

			//Acquired symbol with the connection + check the write file again.
			CustomizableLogicSymbolControl referenceSymbolControl = null;
			// nConnectIndex must be below m_inList.Count; for Input3StepNo, index 2 exists only
			// because CreateCustomConnectInfo appended a third input port after the regular ones.
			CustomizableLogicConnectInfo connectInfo = m_inList[nConnectIndex];
			CustomizableLogicSymbolConnectList connectList = connectInfo.GetReferenceConnectInfoList(false, CustomizableLogicForm, ref referenceSymbolControl);

			// There is a path to reach the step symbol.
			if (connectList != null && referenceSymbolControl == null)
			{
				bResult = true;
				foreach (CustomizableLogicSymbolConnect receiveInfo in connectList.SymbolConnectList)
				{
					//Check cluster connect
					CustomizableLogicForm.LogWriter("!!GetInputFunctionCodeValue(): " + receiveInfo.SymbolControl.SymbolPath
						+ " --> Connect to --> " + SymbolPath + " (Input" + (nConnectIndex + 1) + ")",
						CustomizableLogicLog.LogTypes.Trace, 1);
					CustomTypes eCustomType = this.CustomType;
					// Input 3 of an Input3StepNo step carries no function code value; the value
					// written is the step number of the connected step symbol, cast to ushort.
					if (eCustomType == CustomTypes.Input3StepNo && nConnectIndex == 2)
					{
						if (receiveInfo.SymbolControl is CustomizableLogicStepControl)
						{
							usInputWriteValue = (ushort)(receiveInfo.SymbolControl as CustomizableLogicStepControl).StepNo;
							bResult = bResult;// true
						}
						else
						{	// Maybe cluster. Create process later.
							// Anything other than a step symbol on input 3 cannot yield a step
							// number, so the port reports failure.
							bResult = bResult & OUTPUT_RESULT_ERROR;	//The function code can base upon not determines
						}
					}
					else
					{
						//If connected and causing step symbol control, change to normal open state connect.
						if (connectInfo.SignalType == CustomizableLogicDef.SignalTypes.Digital &&
							!(receiveInfo.SymbolControl is CustomizableLogicLogicControl) &&
							!m_abInputNormalOpen[nConnectIndex])
						{
							CustomizableLogicForm.LogWriter(new CustomizableLogicLog(
								string.Format(CustomizableLogicResources.AssignFunctionCode_SelectNormalOpen, SymbolName, nConnectIndex + 1),
								CustomizableLogicLog.LogTypes.Normal, 0, string.Empty, CanvasControl, this));
							m_abInputNormalOpen[nConnectIndex] = true;
							connectInfo.UpdateConnectorImage();
						}
						// When several symbols feed one port, each call overwrites
						// usInputWriteValue, so the last symbol in SymbolConnectList decides the
						// value written.
						bResult = bResult & receiveInfo.SymbolControl.GetInputFunctionCodeValue(
							this, nConnectIndex, m_nStepNo, strFunctionCode, m_abInputNormalOpen[nConnectIndex], out usInputWriteValue);
					}
				}
			}
			else if (referenceSymbolControl == this)
			{	//Depends on connecting with own step symbol control
				bResult = referenceSymbolControl.GetInputFunctionCodeValue(
							this, nConnectIndex, m_nStepNo, strFunctionCode, m_abInputNormalOpen[nConnectIndex], out usInputWriteValue);
			}
			else if (CustomizableLogicErrorCheck.IsUnconnectedKA0(connectInfo))
			{	//Release this error when unconnected KA0
				bResult = OUTPUT_RESULT_DEFAULT;
			}
			else
			{	//Outputs log when step could not be read into the path start.
				CustomizableLogicForm.LogWriter(new CustomizableLogicLog(
					string.Format(CustomizableLogicResources.FunctionCodeAssign_Logic_Failed2, SymbolPath, 1), //Front of the input connected step.
					CustomizableLogicLog.LogTypes.Warning, 0, string.Empty, CanvasControl, this));
			}
			
			return bResult;
		}

		/// <summary>
		/// Request to output port symbol a function code setting.
		/// </summary>
		private bool SetOutputFunctionCode(int nConnectIndex)
		{
			bool bResult = true;
			CustomizableLogicSymbolControl referenceSymbolControl = null;
			CustomizableLogicSymbolConnectList connectList = m_outList[nConnectIndex].GetReferenceConnectInfoList(true, CustomizableLogicForm, ref referenceSymbolControl);
			//Step symbol control at the subsequent route exists
			if (connectList != null && referenceSymbolControl == null)
			{
				foreach (CustomizableLogicSymbolConnect connectInfo in connectList.SymbolConnectList)
				{
					CustomizableLogicForm.LogWriter("!!SetOutputFunctionCode(): " + this.SymbolPath
							+ " (Output" + (nConnectIndex + 1) + ") --> Connect to --> " + connectInfo.SymbolControl.SymbolPath,
							CustomizableLogicLog.LogTypes.Trace, 1);
					bResult = bResult & connectInfo.SymbolControl.SetOutputFunctionCode(this, m_nStepNo);
				}
			}
			return bResult;
		}

		/// <summary>
		/// Register function code at write function code list.
		/// </summary>
		private bool SetWriteFunctionCode()
		{
			bool bResult = false;
			// Clear is given WRITE_FUNC_NUM, so the list size stays at 12 even when slots are left
			// unset; IsWriteTarget and CollectWriteFunctionCode both depend on that count.
			m_writeFuncCodeList.Clear(WRITE_FUNC_NUM);
			ushort usSetSettingNo = 0;
			//Function code setting based on kisyu configuration file.
			if (KisyuIni != null && m_setting != null && ushort.TryParse(m_setting.No, out usSetSettingNo))
			{
				CustomizableLogicStepFunctionCode funcCode = KisyuIni.StepFunctionCodeGroup.GetFunctionCode(m_nStepNo);
				if (funcCode != null)
				{
					// (1) U01: Logic no setting
					SetWriteFunctionCode(INDEX_WRITE_U01, funcCode.U01FunctionCode, usSetSettingNo, KisyuIni.StepFunctionCodeGroup.U01Format, m_nStepNo);

					// (2) U02/U03: Connected function code setting
					// Twice as many as input digital connecting port, arrange as-is if only once.
					if (m_setting.InputCount == 1 && m_setting.WriteU02ToU03)
					{	
						//Write the function code to U03 
						SetWriteFunctionCode(INDEX_WRITE_U03, funcCode.U03FunctionCode, m_usU02WriteValue, KisyuIni.StepFunctionCodeGroup.U03Format, m_nStepNo);
					}
					else
					{
						// U02 is skipped when input 1 is an unconnected KA0; U03 is written only
						// when the step has two or more inputs.
						if (IsWriteU02FunctionCode)
						{
							SetWriteFunctionCode(INDEX_WRITE_U02, funcCode.U02FunctionCode, m_usU02WriteValue, KisyuIni.StepFunctionCodeGroup.U02Format, m_nStepNo);
						}
						if (IsWriteU03FunctionCode)
						{
							SetWriteFunctionCode(INDEX_WRITE_U03, funcCode.U03FunctionCode, m_usU03WriteValue, KisyuIni.StepFunctionCodeGroup.U03Format, m_nStepNo);
						}
					}

					// (3) U04 write setting
					SetWriteFunctionCode(INDEX_WRITE_U04, m_setting.U04, funcCode.U04FunctionCode, m_dParameter1);

					// (4)  U05 write setting
					SetWriteFunctionCode(INDEX_WRITE_U05, m_setting.U05, funcCode.U05FunctionCode, m_dParameter2);

					// (5) Custom function code Write 
					SetWriteCustomFunctionCode();

					bResult = true;
				}
			}
			return bResult;
		}

		/// <summary>
		/// Write Custom function code settings.
		/// </summary>
		private void SetWriteCustomFunctionCode()
		{
			// Conversion items fill slots 5 through 10 (CNV1 to CNV6); any beyond six are dropped
			// without notice. The automatic item always uses slot 11.
			int nWriteFunctionCodeIndex = INDEX_WRITE_CONVERSION_STRAT;//start of CNV

			//Conversion function code
			switch (m_setting.CustomPropertyType)
			{
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
					// A true result selects normal conversion from the reference list plus the
					// automatic item; false selects linear conversion from the factor list with no
					// automatic item.
					if (m_conversionFunctionCodeGroup.GetConversionType())
					{	//Normal conversion
						foreach (CustomizableLogicConversionFunctionCodeItem item in ConversionFunctionCodeGroup.GetConversionReferenceList())
						{
							if (nWriteFunctionCodeIndex <= INDEX_WRITE_CONVERSION_END)
							{
								SetWriteFunctionCode(nWriteFunctionCodeIndex,
									item.FunctionCode, item.Value, item.DataFormat, m_nStepNo);
								nWriteFunctionCodeIndex++;
							}
						}
						CustomizableLogicConversionFunctionCodeItem automaticItem = ConversionFunctionCodeGroup.GetAutomaticCalculationItem();
						if (automaticItem != null)
						{
							SetWriteFunctionCode(INDEX_WRITE_CONVERSION_AUTOMATIC,
								automaticItem.FunctionCode, automaticItem.Value, automaticItem.DataFormat, m_nStepNo);
						}
					}
					else
					{	//Linear conversion
						foreach (CustomizableLogicConversionFunctionCodeItem item in ConversionFunctionCodeGroup.GetConversionFactorList())
						{
							if (nWriteFunctionCodeIndex <= INDEX_WRITE_CONVERSION_END)
							{
								SetWriteFunctionCode(nWriteFunctionCodeIndex,
									item.FunctionCode, item.Value, item.DataFormat, m_nStepNo);
								nWriteFunctionCodeIndex++;
							}
						}
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Create a write function code information from the parameter and register to the list.
		/// </summary>
		/// <param name="nIndex"></param>
		/// <param name="parameter"></param>
		/// <param name="strFunctionCode"></param>
		/// <param name="dValue"></param>
		private void SetWriteFunctionCode(int nIndex, CustomizableLogicStepFunctionParameter parameter, string strFunctionCode, double dValue)
		{
			// A disabled parameter leaves its slot empty, and CollectWriteFunctionCode then skips
			// that slot.
			if (parameter.Enabled)
			{
				SetWriteFunctionCode(nIndex, strFunctionCode, dValue, parameter.DataFormat, m_nStepNo);
			}
		}

		/// <summary>
		/// Set the function code for monitor.
		/// </summary>
		private bool SetMonitorFunctionCode()
		{
			bool bResult = false;
			// The 10 monitor slots hold WA00 to WA04 first and then Un-01 to Un-05; the
			// INDEX_MONITOR constants, DisplayMonitorValue and DrawMonitor all rely on that order.
			m_monitorFuncCodeList.Clear(MONITOR_FUNC_NUM);
			CustomizableLogicMonitorFunctionCode monitorFunctionCode = GetMonitorFunctionCode(m_nStepNo);
			// KisyuIni is dereferenced before any null check here, unlike in SetWriteFunctionCode.
			CustomizableLogicStepFunctionCode funcCode = KisyuIni.StepFunctionCodeGroup.GetFunctionCode(m_nStepNo);
			if (monitorFunctionCode != null && funcCode != null && m_setting != null)
			{	//Monitor function code
				SetMonitorFunctionCode(INDEX_MONITOR_WA00, monitorFunctionCode.WA00FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA01, monitorFunctionCode.WA01FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA02, monitorFunctionCode.WA02FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA03, monitorFunctionCode.WA03FunctionCode);
				SetMonitorFunctionCode(INDEX_MONITOR_WA04, monitorFunctionCode.WA04FunctionCode);
				// With plural read, only the U04/U05 values that are visible in the monitor are
				// read, and the Un-01 to Un-03 slots stay empty. Otherwise all five U codes are
				// registered.
				if (KisyuIni.CanPluralityRead)
				{	//Write a true function code only when it is double scan.				
					if (m_setting.U04.IsMonitorVisible())
					{
						SetMonitorFunctionCode(INDEX_MONITOR_U04, funcCode.U04FunctionCode);
					}
					if (m_setting.U05.IsMonitorVisible())
					{
						SetMonitorFunctionCode(INDEX_MONITOR_U05, funcCode.U05FunctionCode);
					}
				}
				else
				{	//Write both function codes.
					SetMonitorFunctionCode(INDEX_MONITOR_U01, funcCode.U01FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U02, funcCode.U02FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U03, funcCode.U03FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U04, funcCode.U04FunctionCode);
					SetMonitorFunctionCode(INDEX_MONITOR_U05, funcCode.U05FunctionCode);
				}
				bResult = true;
			}
			return bResult;
		}

		/// <summary>
		/// Set TYPE-NUMBER string.
		/// </summary>
		/// <param name="bSetDefaultParameter"></param>
		/// <returns></returns>
		public bool SetSpecialFunctionCodePropertyList(bool bSetDefaultParameter)
		{
			bool bResult = false;
			switch (CustomPropertyType)
			{
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
					CustomizableLogicWrapFuncCodeCollection funcCollection = GetFuncCodeCollection();
					if (funcCollection != null)
					{
						m_functionCodePropertyList = CustomizableLogicGlobal.GetCustomFunctionCodeList(
							funcCollection, CustomPropertyType);
						if (m_functionCodePropertyList == null)
						{
							return false;
						}
						if (bSetDefaultParameter)
						{
							m_functionCodePropertyList.SetDefaultParameter(ref m_dParameter1, ref m_dParameter2);
						}
						bResult = true;
					}
					break;
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
					// The dialog is created only for the side effects of its constructor; it is
					// never shown.
					using (CustomizableLogicConversionPropertyDialog dlg = new CustomizableLogicConversionPropertyDialog(this))
					{	
						//Acquire ConversionXX function code that is controlled by autotune feature automatically.
					}
					break;
			}
			return bResult;
		}

		/// <summary>
		/// Set this display value to property object from logging reading result.
		/// </summary>
		private void SetConversionDisplayValue()
		{
			if (CustomizableLogicForm != null)
			{
				// Only the display codes that have a last monitored value are pushed into the
				// group before the conversion dialog opens.
				List<string> funcCodeList = m_conversionFunctionCodeGroup.GetDisplayFunctionCodeList();
				if (funcCodeList.Count >= 1)
				{
					m_conversionFunctionCodeGroup.SetMonitorFunctionCodeList(CustomizableLogicForm.GetLastMonitorFuncCodeList(funcCodeList));
				}
			}
		}

		/// <summary>
		/// Initialize property.
		/// </summary>
		private void InitializeCustomMember()
		{
			// Exactly one of the two helpers is kept, depending on the type: the conversion group
			// for Conversion, the function code property list for the FunctionCode types
			// (SetSpecialFunctionCodePropertyList fills it), and neither for the other types.
			switch (this.CustomPropertyType)
			{
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
					m_conversionFunctionCodeGroup = null;
					break;
				case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
					// An existing group is kept, so a re-read of the step number after the XML
					// conversion elements does not lose them.
					if (m_conversionFunctionCodeGroup == null)
					{
						m_conversionFunctionCodeGroup = new CustomizableLogicConversionFunctionCodeGroup();
					}
					m_functionCodePropertyList = null;
					break;
				default:
					m_conversionFunctionCodeGroup = null;
					m_functionCodePropertyList = null;
					break;
			}
		}

		/// <summary>
		/// Gets + caption height to the height of symbol when caption is displayed.
		/// </summary>
		/// <param name="bMonitoring"></param>
		/// <returns></returns>
		private int GetCustomSymbolHeight(bool bMonitoring)
		{
			// Base height is 60, or 100 while monitoring; Input3StepNo adds 20, giving 80 or 120.
			int nAdditionalHeight = bMonitoring ? 100 : 60;
			switch (this.CustomType)
			{
				case CustomTypes.Input3StepNo:	//+20
					nAdditionalHeight += 20;
					break;
				default:
					break;
			}
			return nAdditionalHeight;
		}

		/// <summary>
		/// Gets + caption size to the size of symbol when caption is displayed.
		/// </summary>
		/// <param name="bMonitoring">Whether result is shown.</param>
		/// <returns>Size.</returns>
		private Size GetCustomSymbolSize(bool bMonitoring)
		{
			return new Size(100, this.GetCustomSymbolHeight(bMonitoring));
		}

		/// <summary>
		/// Create IET on the step at time of display trace result.
		/// </summary>
		private void CreateCustomConnectInfo()
		{
			// Add input terminal only when IET is shown.
			// Create without resize (already verified input range while shipping)
			switch (this.CustomType)
			{
				case CustomTypes.Input3StepNo: // Add : body bottom
					m_inList.Add(new CustomizableLogicConnectInfo(
						m_inList.Count, CustomizableLogicConnectInfo.Types.In, 
						CustomizableLogicConnectInfo.Directions.Left, this,
						new Point(0, GetCustomSymbolHeight(false) - 10))); //take height part fo the IET symbol
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Write double click event.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			ShowPropertyDialog();
			base.OnDoubleClick(e);
		}
		#endregion

		#region Enum
		/// <summary>
		/// Types of custom logic.
		/// </summary>
		public enum CustomTypes
		{
			/// <summary>
			/// Normal.
			/// </summary>
			Normal,
			/// <summary>
			/// Unconnected KA0.
			/// </summary>
			UnconnectedKA0,
			/// <summary>
			/// Step no. of designated by input 3 variable.
			/// </summary>
			Input3StepNo,
		}
		#endregion
	}
}
