/*
 * Base for logic symbols that carry a step number. It keeps the step number, a user-assigned
 * number with its fixed flag, a priority and a reserved step count, saves and loads them as XML,
 * and draws the step label into the symbol's bitmap. StepNoText picks what is shown, and
 * SearchStepNo follows the same choice for searches. Static helpers turn raw monitor words into
 * display strings and gather monitor function codes from connected symbols, asking each connected
 * step for the code on its opposite side. Setting StepNo or StepNoUserAssign, clearing the step
 * number and a change of CheckCompleted all redraw through LoadImage.
 */
namespace ALRIRIO
{
    using CommonParts;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public abstract class CustomizableLogicStepControl : CustomizableLogicMonitorControl
    {
        public const int MONITOR_INPUT_FUNCCODE_NUM = 3;
        public const int MONITOR_OUTPUT_FUNCCODE_NUM = 2;
        protected const string XML_TAG_PRIORITY = "Priority";
        protected const string XML_TAG_RESERVED_STEP_COUNT = "ReservedStepCount";
        protected const string XML_TAG_SETEP_NO = "StepNo";
        protected const string XML_TAG_SETEP_NO_FIXED = "StepNoFixed";
        protected const string XML_TAG_SETEP_NO_USER_ASSIGN = "StepNoUserAssign";
        protected bool m_bStepNoFixed;
        /// <summary>
        /// -1 marks no priority; StepNoText then shows nothing for an unchecked, unfixed symbol.
        /// </summary>
        protected int m_nPriority = -1;
        protected int m_nReservedStepCount;
        /// <summary>
        /// -1 marks no step number; the same sentinel is used for StepNoUserAssign and is the
        /// fallback passed when these values are read from XML.
        /// </summary>
        protected int m_nStepNo = -1;
        protected int m_nStepNoUserAssign = -1;

        protected CustomizableLogicStepControl()
        {
        }

        public virtual bool AssignFunctionCode(CustomizableLogicKisyuIni kisyuIni) => 
            false;

        public virtual void ClearPriority()
        {
            this.m_nPriority = -1;
        }

        public virtual void ClearStepNo()
        {
            // Resetting CheckCompleted as well makes StepNoText fall back to the user-assigned
            // number or the priority before the symbol is redrawn.
            this.m_nStepNo = -1;
            base.CheckCompleted = false;
            this.OnStepNoChanged();
        }

        public override bool CollectMonitorFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            // While the symbol may still come back through undo, it reports success without adding
            // any code.
            if (base.IsPossibleUndoDeleted)
            {
                try
                {
                }
                catch
                {
                }
                return true;
            }
            bool flag = base.CollectMonitorFunctionCode(monitorFuncCodeMng);
            // The step-select code is filled only when the base collection succeeded and the model
            // settings ask for step selection; the current step number is converted with the
            // model's format.
            if ((flag && (base.KisyuIni != null)) && base.KisyuIni.MonitorFunctionCodeGroup.IsNeededStepSelect)
            {
                monitorFuncCodeMng.StepSelectFunctionCode.FuncCode = base.KisyuIni.StepSelectFunctionCode.Code;
                monitorFuncCodeMng.StepSelectFunctionCode.Value = PrdAdaptor.ToUInt16((double) this.m_nStepNo, base.KisyuIni.StepSelectFunctionCode.Format);
            }
            return flag;
        }

        protected virtual void DrawStepNo(Bitmap bitmap)
        {
            Label label = new Label
            {
                AutoSize = false,
                AutoEllipsis = true,
                BackColor = this.BackColor,
                ForeColor = base.CheckCompleted ? CustomizableLogicIni.LAYOUT.StepCheckedRGB : CustomizableLogicIni.LAYOUT.StepUncheckedRGB,
                TextAlign = ContentAlignment.MiddleCenter,
                Location = this.StepNoLabelLocation,
                Size = this.StepNoLabelSize
            };
            if (this.StepNoLabelFont != null)
            {
                label.Font = this.StepNoLabelFont.ChangeFont(label.Font);
            }
            label.Text = this.StepNoText;
            // Only the label's rectangle inside the bitmap is painted; subclasses place it through
            // StepNoLabelLocation and StepNoLabelSize.
            label.DrawToBitmap(bitmap, new Rectangle(label.Location, label.Size));
            // The label is temporary, so its font and the label itself are released right after
            // drawing.
            CustomizableLogicFontManager.DeleteFont(label.Font);
            label.Dispose();
            label = null;
        }

        /// <summary>
        /// Takes the WA00, WA02 and WA03 formats from KisyuIni, which must be set.
        /// </summary>
        protected string GetInputMonitorValue(int nConnectIndex, ushort usWA00Value, ushort usWA02Value, ushort usWA03Value, bool bDigitalInversion) => 
            GetInputMonitorValue(nConnectIndex, usWA00Value, base.KisyuIni.MonitorFunctionCodeGroup.WA00Format, usWA02Value, base.KisyuIni.MonitorFunctionCodeGroup.WA02Format, usWA03Value, base.KisyuIni.MonitorFunctionCodeGroup.WA03Format, bDigitalInversion);

        /// <summary>
        /// Decodes the I/O type of the given input from the WA00 word. A digital input gives its
        /// bit as "0" or "1", inverted when asked. An analog input shows WA02 for index 0 or WA03
        /// for index 1, each converted with its own format. Any other index or type returns an
        /// empty string; for example, analog index 1 reads only WA03.
        /// </summary>
        public static string GetInputMonitorValue(int nConnectIndex, ushort usWA00Value, ushort usWA00Format, ushort usWA02Value, ushort usWA02Format, ushort usWA03Value, ushort usWA03Format, bool bDigitalInversion)
        {
            string str = string.Empty;
            Format95Data data = new Format95Data(usWA00Value);
            switch (data[nConnectIndex])
            {
                case Format95Data.IoType.DigitalType:
                    str = ToDigitalInOutValue(data.get_DigitalInput(nConnectIndex), bDigitalInversion);
                    break;

                case Format95Data.IoType.AnalogType:
                    switch (nConnectIndex)
                    {
                        case 0:
                            str = ToAnalogInOutValue(usWA02Value, usWA02Format);
                            break;

                        case 1:
                            str = ToAnalogInOutValue(usWA03Value, usWA03Format);
                            break;
                    }
                    break;
            }
            return str;
        }

        public virtual bool GetInputMonitorFunctionCode(CustomizableLogicMonitorFunctionCode monitorFunctionCode) => 
            false;

        public static List<CustomizableLogicMonitorFunctionCode> GetConnectedMonitorFunctionCodeList(CustomizableLogicForm form, CustomizableLogicSymbolControl symbol, CustomizableLogicConnectInfo.Types eConnectType, ref List<CustomizableLogicConnectInfo> connectInfoList)
        {
            List<CustomizableLogicMonitorFunctionCode> list = new List<CustomizableLogicMonitorFunctionCode>();
            // The caller's list is emptied first and then filled in step with the returned list,
            // so both share indexes.
            connectInfoList.Clear();
            foreach (CustomizableLogicConnectInfo info in symbol.GetConnectInfoList(eConnectType))
            {
                CustomizableLogicSymbolControl parent = null;
                // The flag is true for outgoing connections; targets are used only when a list
                // comes back and no parent symbol was set.
                CustomizableLogicSymbolConnectList referenceConnectInfoList = info.GetReferenceConnectInfoList(eConnectType == CustomizableLogicConnectInfo.Types.Out, form, ref parent);
                if ((referenceConnectInfoList != null) && (parent == null))
                {
                    foreach (CustomizableLogicSymbolConnect connect in referenceConnectInfoList.SymbolConnectList)
                    {
                        CustomizableLogicMonitorFunctionCode monitorFunctionCode = new CustomizableLogicMonitorFunctionCode();
                        // Codes that the connected symbol does not supply are dropped together
                        // with their connection info.
                        if (GetConnectedMonitorFunctionCode(connect.SymbolControl, eConnectType, monitorFunctionCode))
                        {
                            list.Add(monitorFunctionCode);
                            connectInfoList.Add(connect.ConnectInfo);
                        }
                    }
                }
            }
            return list;
        }

        protected string GetOutputMonitorValue(int nConnectIndex, ushort usWA00Value, ushort usWA04Value) => 
            GetOutputMonitorValue(nConnectIndex, usWA00Value, base.KisyuIni.MonitorFunctionCodeGroup.WA00Format, usWA04Value, base.KisyuIni.MonitorFunctionCodeGroup.WA04Format);

        /// <summary>
        /// Unlike inputs, the output type comes from one field for the whole word. Digital output
        /// is never inverted, and analog output reads WA04.
        /// </summary>
        public static string GetOutputMonitorValue(int nConnectIndex, ushort usWA00Value, ushort usWA00Format, ushort usWA04Value, ushort usWA04Format)
        {
            string str = string.Empty;
            Format95Data data = new Format95Data(usWA00Value);
            switch (data.OutputType)
            {
                case Format95Data.IoType.DigitalType:
                    str = ToDigitalInOutValue(data.DigitalOutput, false);
                    break;

                case Format95Data.IoType.AnalogType:
                    str = ToAnalogInOutValue(usWA04Value, usWA04Format);
                    break;
            }
            return str;
        }

        public virtual bool GetOutputMonitorFunctionCode(CustomizableLogicMonitorFunctionCode monitorFunctionCode) => 
            false;

        private static bool GetConnectedMonitorFunctionCode(CustomizableLogicSymbolControl connectedSymbol, CustomizableLogicConnectInfo.Types eConnectType, CustomizableLogicMonitorFunctionCode monitorFunctionCode)
        {
            bool flag = false;
            CustomizableLogicStepControl control = connectedSymbol as CustomizableLogicStepControl;
            if (control != null)
            {
                // The sides cross: along an outgoing link the connected symbol is asked for its
                // input code, and along an incoming link for its output code. Symbols that are not
                // step controls give false.
                switch (eConnectType)
                {
                    case CustomizableLogicConnectInfo.Types.Out:
                        flag = control.GetInputMonitorFunctionCode(monitorFunctionCode);
                        break;

                    case CustomizableLogicConnectInfo.Types.In:
                        flag = control.GetOutputMonitorFunctionCode(monitorFunctionCode);
                        break;
                }
            }
            return flag;
        }

        protected override List<string> GetDebugToolTipTextList()
        {
            List<string> debugToolTipTextList = base.GetDebugToolTipTextList();
            debugToolTipTextList.Add("<CustomizableLogicStepControl>");
            debugToolTipTextList.Add(string.Format("nStepNo: {0}", this.m_nStepNo));
            debugToolTipTextList.Add(string.Format("StepNoFixed: {0}", this.m_bStepNoFixed));
            debugToolTipTextList.Add(string.Format("StepNoUserAssign: {0}", this.m_nStepNoUserAssign));
            debugToolTipTextList.Add(string.Format("Priority: {0}", this.m_nPriority));
            return debugToolTipTextList;
        }

        public override bool IsSeatchTarget(ICustomizableLogicSearch search, out string strResultString)
        {
            strResultString = string.Empty;
            // Base criteria are tried first; the step number is only checked when they fail.
            if (base.IsSeatchTarget(search, out strResultString))
            {
                return true;
            }
            if (search.IsSearchStepNo && this.SearchStepNo(search.SearchString))
            {
                strResultString = string.Format(CustomizableLogicResources.Search_ResiultString_Symbol, this.SymbolName, this.StepNoText);
                return true;
            }
            return false;
        }

        protected override void OnCheckCompletedChanged()
        {
            this.LoadImage();
        }

        protected virtual void OnStepNoChanged()
        {
            this.LoadImage();
        }

        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);
            // During tree-node or FB-symbol copy and paste the step data is left out, so a pasted
            // copy keeps its defaults of -1, false and 0.
            if (!CustomizableLogicGlobal.TreeNodeCopyPaste && !CustomizableLogicGlobal.FbSymbolCopyPaste)
            {
                xmlWriter.WriteElementString("StepNo", this.m_nStepNo.ToString());
                xmlWriter.WriteElementString("StepNoUserAssign", this.m_nStepNoUserAssign.ToString());
                xmlWriter.WriteElementString("StepNoFixed", this.m_bStepNoFixed.ToString());
                xmlWriter.WriteElementString("Priority", this.m_nPriority.ToString());
                xmlWriter.WriteElementString("ReservedStepCount", this.m_nReservedStepCount.ToString());
            }
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                case "StepNo":
                    // Each value has its own fallback (-1, false or 0) passed to ConversionFunc;
                    // unknown element names go to the base reader.
                    this.m_nStepNo = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
                    break;

                case "StepNoUserAssign":
                    this.m_nStepNoUserAssign = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
                    break;

                case "StepNoFixed":
                    this.m_bStepNoFixed = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;

                case "Priority":
                    this.m_nPriority = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
                    break;

                case "ReservedStepCount":
                    this.m_nReservedStepCount = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                    break;

                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }

        protected virtual bool SearchStepNo(string strSearch)
        {
            // Mirrors StepNoText: a checked symbol matches on its step number, and an unchecked
            // one only on a fixed user-assigned number. The priority is never searched.
            if (base.CheckCompleted)
            {
                if (CustomizableLogicFunc.SearchNumber(this.m_nStepNo, strSearch))
                {
                    return true;
                }
            }
            else if (this.m_bStepNoFixed && CustomizableLogicFunc.SearchNumber(this.m_nStepNoUserAssign, strSearch))
            {
                return true;
            }
            return false;
        }

        public virtual bool SetInOutFunctionCode() => 
            false;

        public virtual void ShowProrityStepFixSettingDialog(CustomizableLogicForm form, CustomizableLogicCanvasControl canvasControl)
        {
            using (CustomizableLogicStepPrioritySettingDialog dialog = new CustomizableLogicStepPrioritySettingDialog(this, form, canvasControl))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // OK only marks the document modified; no redraw happens here.
                    base.SetModify();
                }
            }
        }

        private static string ToAnalogInOutValue(ushort usValue, ushort usFormat) => 
            PrdAdaptor.ToDouble(usValue, usFormat).ToString();

        private static string ToDigitalInOutValue(bool bValue, bool bInverse)
        {
            if (bInverse)
            {
                bValue = !bValue;
            }
            // For example, true with inversion gives "0".
            return (!bValue ? "0" : "1");
        }

        public virtual void UpdateStepNo()
        {
            this.LoadImage();
        }

        public int ReservedStepCount
        {
            get => 
                this.m_nReservedStepCount;
            set
            {
                this.m_nReservedStepCount = value;
            }
        }

        public override bool IsSupportStepNoSetting =>
            true;

        /// <summary>
        /// True only once the check has completed and a step number has been set.
        /// </summary>
        public bool IsStepNoDecided =>
            (base.CheckCompleted && (this.m_nStepNo != -1));

        public int Priority
        {
            get => 
                this.m_nPriority;
            // Unlike StepNo, setting the priority does not redraw; UpdateStepNo does.
            set
            {
                this.m_nPriority = value;
            }
        }

        protected virtual Point StepNoLabelLocation =>
            Point.Empty;

        /// <summary>
        /// Each concrete subclass must give the size of the step-number label.
        /// </summary>
        protected abstract Size StepNoLabelSize { get; }

        protected virtual CustomizableLogicFontManager StepNoLabelFont =>
            null;

        /// <summary>
        /// Checked symbols show the step number; unchecked ones show the user-assigned number when
        /// it is fixed, and otherwise the priority. A -1 in the chosen field gives an empty label
        /// rather than trying the next one. For example, an unchecked, fixed symbol with user
        /// number -1 shows nothing even with priority 3.
        /// </summary>
        protected virtual string StepNoText
        {
            get
            {
                string str = string.Empty;
                if (base.CheckCompleted)
                {
                    if (this.m_nStepNo != -1)
                    {
                        str = string.Format(CustomizableLogicResources.StepNo_Label_Format, this.m_nStepNo);
                    }
                }
                else if (this.m_bStepNoFixed)
                {
                    if (this.m_nStepNoUserAssign != -1)
                    {
                        str = string.Format(CustomizableLogicResources.StepNo_Label_Format, this.m_nStepNoUserAssign);
                    }
                }
                else if (this.m_nPriority != -1)
                {
                    str = string.Format(CustomizableLogicResources.Priority_Label_Format, this.m_nPriority);
                }
                return str;
            }
        }

        public int StepNo
        {
            get => 
                this.m_nStepNo;
            set
            {
                this.m_nStepNo = value;
                this.OnStepNoChanged();
            }
        }

        public bool StepNoFixed
        {
            get => 
                this.m_bStepNoFixed;
            // Does not redraw; the change shows at the next LoadImage.
            set
            {
                this.m_bStepNoFixed = value;
            }
        }

        public int StepNoUserAssign
        {
            get => 
                this.m_nStepNoUserAssign;
            set
            {
                this.m_nStepNoUserAssign = value;
                this.OnStepNoChanged();
            }
        }
    }
}
