/*
 * Forms the base for logic symbols that can be picked for monitoring or tracing. Setting either
 * flag through its property redraws the symbol's connectors, and GetLineConnectorImage chooses the
 * image from those flags. CollectMonitorFunctionCode registers the enabled monitor slots with a
 * shared manager, and GetMonitorFuncList later reads them back from that manager in slot order.
 * The flags and both code lists are saved to XML except during copy-paste. The delete snapshot
 * records the selection so that undo can register the symbol with the form again.
 */
using CommonParts;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// ロジック　基幹モニタ
    /// </summary>
    public abstract class CustomizableLogicMonitorControl : CustomizableLogicSymbolControl
    {
        protected const string XML_TAG_FUNCTION_CODE = @"FunctionCode";
        protected const string XML_TAG_MONITOR = @"Monitor";
        protected const string XML_TAG_TRACE = @"Trace";

        /// <summary>
        /// These flags are also set directly by XML load and undo, which bypass the properties and
        /// so do not redraw the connectors.
        /// </summary>
        protected bool m_bMonitor;
        protected bool m_bTrace;
        protected CustomizableLogicSymbolWriteFunctionCodeList m_writeFuncCodeList = new CustomizableLogicSymbolWriteFunctionCodeList();
        /// <summary>
        /// Positions in this list are the slot numbers used by SetMonitorFunctionCode and
        /// GetMonitorFuncList; a slot whose Code is empty counts as disabled.
        /// </summary>
        protected CustomizableLogicSymbolMonitorFunctionCodeList m_monitorFuncCodeList = new CustomizableLogicSymbolMonitorFunctionCodeList();

        #region プロパティ
        public bool Monitor
        {
            get { return m_bMonitor; }
            // Assigning the flag redraws the connectors, so the selection shows at once.
            set
            {
                m_bMonitor = value;
                UpdateConnectorImage();
            }
        }

        public bool Trace
        {
            get { return m_bTrace; }
            set
            {
                m_bTrace = value;
                UpdateConnectorImage();
            }
        }

        public override bool IsSupportMonitorSelect
        {
            get { return true; }
        }

        public override bool IsMonitorSelected
        {
            get
            {
                return m_bMonitor;
            }
        }

        public override bool IsTraceSelected
        {
            get
            {
                return m_bTrace;
            }
        }
        #endregion

        /// <summary>
        /// Derived symbols decide how fetched values are shown; GetMonitorFuncList supplies them in
        /// slot order from the manager.
        /// </summary>
        public abstract void DisplayMonitorValue(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng);

        public virtual bool CollectMonitorFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            // A symbol held only for undo reports success without registering anything, so the
            // list-level collection loop does not stop on it.
            if (IsPossibleUndoDeleted)
            {
                // 復元可能扱いのときはモニタシンボルリストに登録されておらず
                // モニタ対象データ取得に伴うエラー発生でメッセージが伴い
                // 見かけ処理のロック状態になるのを回避

                try
                {
                }
                catch 
                { }

                return true;
            }



            // Only slots with a non-empty Code are registered. Disabled slots are skipped here but
            // still take a position in GetMonitorFuncList.
            foreach (CustomizableLogicSymbolMonitorFunctionCode monitorFuncCode in m_monitorFuncCodeList)
            {
                if (monitorFuncCode.IsEnabled)
                {
                    monitorFuncCodeMng.Regist(monitorFuncCode.Code);
                }
            }

            return true;
        }

        /// <summary>
        /// By default this reports failure, so the list's trace collection stops at the first
        /// symbol that does not override it.
        /// </summary>
        public virtual bool CollectTraceFunctionCode(CstmzRtmWaveInfo rtmWaveInfo)
        {
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // After disposal both lists are null, and any later call that walks them throws.
            if (disposing)
            {
                if (m_writeFuncCodeList != null)
                {
                    m_writeFuncCodeList.Clear();
                }
                m_writeFuncCodeList = null;

                if (m_monitorFuncCodeList != null)
                {
                    m_monitorFuncCodeList.Clear();
                }
                m_monitorFuncCodeList = null;
            }
            base.Dispose(disposing);
        }

        public override Image GetLineConnectorImage(CustomizableLogicConnectInfo connectInfo)
        {
            // Starts from the base image and replaces it only when the symbol is selected. Monitor
            // wins over trace: with both flags true, the result is Monitoring while the form is
            // monitoring and MonitorSelect otherwise.
            Image baseImage = base.GetLineConnectorImage(connectInfo);

            if (m_bMonitor)
            {
                if (CustomizableLogicForm != null && CustomizableLogicForm.IsMonitoring)
                {
                    baseImage = CustomizableLogicGlobal.GetLineConnectorImage(CustomizableLogicDef.ConnectorImages.Monitoring, IsNormalOpenConnector(connectInfo));
                }
                else
                {
                    baseImage = CustomizableLogicGlobal.GetLineConnectorImage(CustomizableLogicDef.ConnectorImages.MonitorSelect, IsNormalOpenConnector(connectInfo));
                }
            }
            else if (m_bTrace)
            {
                baseImage = CustomizableLogicGlobal.GetLineConnectorImage(CustomizableLogicDef.ConnectorImages.TraceSelect, IsNormalOpenConnector(connectInfo));
            }

            return baseImage;
        }

        protected void SetWriteFunctionCode(int nIndex, string strFuncCode, double dValue, ushort usFormat, int nStepNo)
        {
            // Without a form or inverter info nothing is stored, because the conversion needs the
            // loader model code from the inverter info.
            if (CustomizableLogicForm != null && InverterInfo != null)
            {
                CustomizableLogicSymbolWriteFunctionCode writeFuncCode = m_writeFuncCodeList[nIndex];
                writeFuncCode.Code = strFuncCode;
                // Converts dValue into a 16-bit raw value using usFormat and the model code; the
                // log line then shows both the engineering value and the raw value.
                writeFuncCode.Value = PrdAdaptor.ToUInt16(
                    (int)InverterInfo.Kisyu.GetLoaderKisyuCode(),
                    dValue,
                    usFormat);

                string strLog = string.Format(
                    CustomizableLogicResources.FunctionCode_SymbolAndInfo_Format,
                    SymbolPath, nStepNo,
                    CustomizableLogicFunc.GetFunctionCodeLogMessage(
                        writeFuncCode.Code,
                        usFormat,
                        dValue,
                        writeFuncCode.Value));

                CustomizableLogicForm.LogWriter(
                    strLog,
                    CustomizableLogicLog.LogTypes.Write,
                    GlobalDefine.LogWriteMode.ToTrace);
            }
        }

        /// <summary>
        /// There is no enable check here, so passing an empty string disables the slot, since
        /// IsEnabled tests for a non-empty code.
        /// </summary>
        protected void SetMonitorFunctionCode(int nIndex, string strFuncCode)
        {
            m_monitorFuncCodeList[nIndex].Code = strFuncCode;
        }

        /// <summary>
        /// Logs a monitored code's raw value together with that value converted back through
        /// usFormat. Nothing is logged for a null code or when there is no form.
        /// </summary>
        protected void LoggingMonitorFunctionCode(PrdParaFuncCode funcCode, ushort usFormat, int nStepNo)
        {
            if (funcCode != null && CustomizableLogicForm != null)
            {
                string strLog = string.Format(CustomizableLogicResources.FunctionCode_SymbolAndInfo_Format,
                                              SymbolPath, nStepNo,
                    CustomizableLogicFunc.GetFunctionCodeLogMessage(funcCode.FuncCode, usFormat,
                                                               PrdAdaptor.ToDouble(funcCode.Value, usFormat),
                                                               funcCode.Value));

                CustomizableLogicForm.LogWriter(
                    strLog,
                    CustomizableLogicLog.LogTypes.Write,
                    GlobalDefine.LogWriteMode.ToTrace);
            }
        }

        protected CustomizableLogicMonitorFunctionCode GetMonitorFunctionCode(int nStepNo)
        {
            CustomizableLogicMonitorFunctionCode monitorFunc = null;

            // Returns null when there are no model settings.
            if (KisyuIni != null)
            {
                monitorFunc = KisyuIni.MonitorFunctionCodeGroup.GetFunctionCode(nStepNo);
            }

            return monitorFunc;
        }

        /// <summary>
        /// Builds one entry per slot in slot order: null for a disabled slot and the manager's code
        /// for an enabled one. If any enabled code is unknown to the manager, the whole result is
        /// null. For example, slots [A, empty, B] give [A, null, B], but if B was never registered
        /// the method returns null.
        /// </summary>
        protected PrdParaMonFuncList GetMonitorFuncList(
            CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            PrdParaMonFuncList funcList = new PrdParaMonFuncList();
            foreach (CustomizableLogicSymbolMonitorFunctionCode id in m_monitorFuncCodeList)
            {
                if (id.IsEnabled)
                {
                    PrdParaFuncCode func = monitorFuncCodeMng.GetFuncCode(id.Code);
                    if (func != null)
                    {
                        funcList.Add(func);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    funcList.Add(null);
                }
            }

            return funcList;
        }

        protected override void SetImage(Image newImage)
        {
            ControlFunc.SwapImage(this, newImage);
        }

        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            base.WriteXmlElement(xmlWriter);
            // While a tree node or FB symbol is being copied, the flags and code lists are left
            // out, so a pasted copy does not take over the original's selection or its code lists.
            if (!CustomizableLogicGlobal.TreeNodeCopyPaste && !CustomizableLogicGlobal.FbSymbolCopyPaste)
            {
                xmlWriter.WriteElementString(XML_TAG_MONITOR, m_bMonitor.ToString());
            }
            if (!CustomizableLogicGlobal.TreeNodeCopyPaste && !CustomizableLogicGlobal.FbSymbolCopyPaste)
            {
                xmlWriter.WriteElementString(XML_TAG_TRACE, m_bTrace.ToString());
            }
            if (!CustomizableLogicGlobal.TreeNodeCopyPaste && !CustomizableLogicGlobal.FbSymbolCopyPaste)
            {
                m_writeFuncCodeList.WriteXml(xmlWriter);
            }
            if (!CustomizableLogicGlobal.TreeNodeCopyPaste && !CustomizableLogicGlobal.FbSymbolCopyPaste)
            {
                m_monitorFuncCodeList.WriteXml(xmlWriter);
            }
        }

        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            switch (xmlReader.Name)
            {
                // The flags are set on the fields directly, so loading does not trigger a
                // connector redraw.
                case XML_TAG_MONITOR:
                    m_bMonitor = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;

                case XML_TAG_TRACE:
                    m_bTrace = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;

                case "WriteFunctionCodes":
                    m_writeFuncCodeList.ReadXml(xmlReader);
                    break;

                case CustomizableLogicSymbolMonitorFunctionCodeList.XML_TAG_MONITOR_FUNCTION_CODES:
                    m_monitorFuncCodeList.ReadXml(xmlReader);
                    break;

                // Tags not handled here fall through to the base class, so each level reads only
                // its own elements.
                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }



        protected override List<string> GetDebugToolTipTextList()
        {
            List<string> debugToolTipTextList = base.GetDebugToolTipTextList();

            debugToolTipTextList.Add("<CustomizableLogicMonitorControl>");

            // Only enabled slots are listed, each under its own index, so gaps between slots stay
            // visible.
            for (int i = 0; i < m_writeFuncCodeList.Count; i++)
            {
                if (m_writeFuncCodeList[i].IsEnabled)
                {
                    debugToolTipTextList.Add(string.Format("WriteFunctionCode[{0}]: {1}", i, m_writeFuncCodeList[i]));
                }
            }

            for (int i = 0; i < m_monitorFuncCodeList.Count; i++)
            {
                if (m_monitorFuncCodeList[i].IsEnabled)
                {
                    debugToolTipTextList.Add(string.Format("MonitorFunctionCode[{0}]: {1}", i, m_monitorFuncCodeList[i]));
                }
            }

            return debugToolTipTextList;
        }

        public override void OnBeforeDelete(bool bRelease)
        {
            if (CustomizableLogicForm != null)
            {
                // Drops this symbol from the form's monitor and trace targets before the base
                // deletion runs.
                CustomizableLogicForm.ReleaseMonitorTarget(this);
                CustomizableLogicForm.ReleaseTraceTarget(this);
            }

            base.OnBeforeDelete(bRelease);
        }

        protected override void CreateSnapshotAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
        {
            base.CreateSnapshotAppendix(symbolSnapshot);
            // Recorded so that UndoDeleteAppendix can restore the selection.
            symbolSnapshot.MonitorSelected = m_bMonitor;
            symbolSnapshot.TraceSelected = m_bTrace;
        }

        protected override void UndoDeleteAppendix(CustomizableLogicSymbolUndoSnapshot symbolSnapshot)
        {
            base.UndoDeleteAppendix(symbolSnapshot);

            if (CustomizableLogicForm != null)
            {
                // The flag becomes whatever the form's registration returns rather than the
                // snapshot value, so a rejected registration leaves the symbol unselected.
                if (symbolSnapshot.MonitorSelected)
                {
                    m_bMonitor = CustomizableLogicForm.RegistMonitorTarget(this, false);
                }

                if (symbolSnapshot.TraceSelected)
                {
                    m_bTrace = CustomizableLogicForm.RegistTraceTarget(this, false);
                }
            }
        }

    }
}
