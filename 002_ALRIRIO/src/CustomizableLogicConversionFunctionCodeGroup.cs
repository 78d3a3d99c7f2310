/*
 * Holds one conversion setting: six coefficient items (mantissa and exponent of Ka, Kb and Kc) for
 * manual conversion, six reference-point items X1,Y1 to X3,Y3 for automatic calculation, one extra
 * reference value, and the chosen method and completion flags. The constructor builds the item
 * lists in a fixed order, and CopyFrom and the comma-joined XML values rely on that order. In
 * automatic mode the coefficient function codes are registered for monitor reading. Values read
 * back are stored in those items and flagged as read from the inverter. Settings persist as one
 * XML element holding invariant-culture numbers.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// 換算機能(Conversion)ロジックのファンクションコードグループ。
    /// 手動換算は換算係数(Ka,Kb,Kcの仮数・指数)、自動計算は換算基準点(X1,Y1～X3,Y3)と自動計算の参考値を書き込む
    /// </summary>
    public class CustomizableLogicConversionFunctionCodeGroup
    {
        /// <summary>
        /// ReadGroupElement matches on these same constants, so renaming one changes the stored
        /// format for both writing and reading.
        /// </summary>
        private const string XML_TAG_GROUP = "ConversionFunctionCodeGroup";
        private const string XML_TAG_CONVERSION_TYPE = "ConversionType";
        private const string XML_TAG_INPUT_COMPLETE = "InputComplete";
        private const string XML_TAG_FACTOR = "ConversionFactor";
        private const string XML_TAG_REFERENCE = "ConversionReference";
        private const string XML_TAG_AUTOMATIC = "AutomaticCalculation";
        /// <summary>
        /// Separates the per-item values, as in 1.5,0,2,0,0,0 for six items. Invariant-culture
        /// formatting keeps the decimal mark a period, so it never clashes with this comma.
        /// </summary>
        private const char VALUE_SEPARATOR = ',';

        /// <summary>換算係数(手動換算)</summary>
        private readonly List<CustomizableLogicConversionFunctionCodeItem> m_factorList = new List<CustomizableLogicConversionFunctionCodeItem>();

        /// <summary>換算基準点(自動計算)</summary>
        private readonly List<CustomizableLogicConversionFunctionCodeItem> m_referenceList = new List<CustomizableLogicConversionFunctionCodeItem>();

        /// <summary>自動計算の参考値</summary>
        private readonly CustomizableLogicConversionFunctionCodeItem m_automaticItem = new CustomizableLogicConversionFunctionCodeItem(string.Empty);

        /// <summary>換算方法 true:自動計算 false:手動換算</summary>
        private bool m_bAutoCalculation;

        /// <summary>入力済みかどうか</summary>
        private bool m_bInputComplete;

        /// <summary>
        /// Index i in these lists pairs with the i-th comma value in XML and with index i of the
        /// other group in CopyFrom, so the order of these Add calls is part of the stored format.
        /// </summary>
        public CustomizableLogicConversionFunctionCodeGroup()
        {
            m_factorList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_CalculationCoefficientKaMantissa));
            m_factorList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_CalculationCoefficientKaExponential));
            m_factorList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_CalculationCoefficientKbMantissa));
            m_factorList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_CalculationCoefficientKbExponential));
            m_factorList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_CalculationCoefficientKcMantissa));
            m_factorList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_CalculationCoefficientKcExponential));

            m_referenceList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_ConversionPointX1));
            m_referenceList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_ConversionPointY1));
            m_referenceList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_ConversionPointX2));
            m_referenceList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_ConversionPointY2));
            m_referenceList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_ConversionPointX3));
            m_referenceList.Add(new CustomizableLogicConversionFunctionCodeItem(CustomizableLogicResources.FunctionCode_ConversionPointY3));
        }

        /// <summary>
        /// 換算方法と入力値が確定しているかどうか
        /// </summary>
        public bool InputComplete
        {
            get { return m_bInputComplete; }
        }

        /// <summary>
        /// 換算方法を取得する
        /// </summary>
        /// <returns>true:自動計算(換算基準点) false:手動換算(換算係数)</returns>
        public bool GetConversionType()
        {
            return m_bAutoCalculation;
        }

        /// <summary>
        /// 入力を確定する
        /// </summary>
        /// <param name="bAutoCalculation">換算方法 true:自動計算 false:手動換算</param>
        public void SetCheckCompletion(bool bAutoCalculation)
        {
            // Nothing here sets m_bInputComplete back to false; only CopyFrom or reading XML can
            // do that.
            m_bAutoCalculation = bAutoCalculation;
            m_bInputComplete = true;
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers edit this group's items in place.
        /// </summary>
        public List<CustomizableLogicConversionFunctionCodeItem> GetConversionFactorList()
        {
            return m_factorList;
        }

        public List<CustomizableLogicConversionFunctionCodeItem> GetConversionReferenceList()
        {
            return m_referenceList;
        }

        /// <summary>
        /// 自動計算の参考値
        /// </summary>
        public CustomizableLogicConversionFunctionCodeItem GetAutomaticCalculationItem()
        {
            return m_automaticItem;
        }

        /// <summary>
        /// 他のグループの内容をコピーする
        /// </summary>
        public void CopyFrom(CustomizableLogicConversionFunctionCodeGroup source)
        {
            // Indexes the source by this group's counts, so the source must have at least as many
            // items in the same order, as two groups built by the constructor do.
            for (int i = 0; i < m_factorList.Count; i++)
            {
                m_factorList[i].CopyFrom(source.m_factorList[i]);
            }
            for (int i = 0; i < m_referenceList.Count; i++)
            {
                m_referenceList[i].CopyFrom(source.m_referenceList[i]);
            }
            m_automaticItem.CopyFrom(source.m_automaticItem);
            m_bAutoCalculation = source.m_bAutoCalculation;
            m_bInputComplete = source.m_bInputComplete;
        }

        /// <summary>
        /// モニタ表示するファンクションコード(換算係数。自動計算のときインバータが計算した値を表示する)
        /// </summary>
        public List<string> GetDisplayFunctionCodeList()
        {
            // Only coefficient items with a function code set through SetFunctionCodeData are
            // listed; reference items are not included.
            List<string> list = new List<string>();
            foreach (CustomizableLogicConversionFunctionCodeItem item in m_factorList)
            {
                if (!string.IsNullOrEmpty(item.FunctionCode))
                {
                    list.Add(item.FunctionCode);
                }
            }
            return list;
        }

        /// <summary>
        /// モニタで読んだ値を換算係数に反映する
        /// </summary>
        /// <param name="funcCodeList">最後に読んだファンクションコード(null:まだ読んでいないコードがある)</param>
        public void SetMonitorFunctionCodeList(PrdParaMonFuncList funcCodeList)
        {
            // Null leaves every coefficient value and read flag as it was.
            if (funcCodeList == null)
            {
                return;
            }
            foreach (CustomizableLogicConversionFunctionCodeItem item in m_factorList)
            {
                // For each coefficient, the first entry with the same code wins: its value is
                // converted with the item's data format and the item is marked as read. Items with
                // no match keep their value and flag.
                foreach (PrdParaFuncCode funcCode in funcCodeList)
                {
                    if (!string.IsNullOrEmpty(item.FunctionCode) && funcCode.FuncCode == item.FunctionCode)
                    {
                        item.Value = PrdAdaptor.ToDouble(funcCode.Value, item.DataFormat);
                        item.ReadFromInverter = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// モニタで読むファンクションコードを登録する(自動計算のときの換算係数)
        /// </summary>
        public void CollectNecessaryReadFunctionCode(CustomizableLogicMonitorFunctionCodeManager monitorFuncCodeMng)
        {
            // In manual mode no codes are registered for reading.
            if (!m_bAutoCalculation)
            {
                return;
            }
            foreach (string strFuncCode in GetDisplayFunctionCodeList())
            {
                monitorFuncCodeMng.Regist(strFuncCode);
            }
        }

        /// <summary>
        /// XMLに書き込む
        /// </summary>
        public void WriteXmlElement(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XML_TAG_GROUP);
            // Booleans are written with bool.ToString, which gives True or False.
            xmlWriter.WriteElementString(XML_TAG_CONVERSION_TYPE, m_bAutoCalculation.ToString());
            xmlWriter.WriteElementString(XML_TAG_INPUT_COMPLETE, m_bInputComplete.ToString());
            xmlWriter.WriteElementString(XML_TAG_FACTOR, JoinValues(m_factorList));
            xmlWriter.WriteElementString(XML_TAG_REFERENCE, JoinValues(m_referenceList));
            // Only values are saved; function code, format, limits and the read flag are not
            // written, so loading restores values only.
            xmlWriter.WriteElementString(XML_TAG_AUTOMATIC, m_automaticItem.Value.ToString(CultureInfo.InvariantCulture));
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// XMLの要素を読み込む
        /// </summary>
        /// <returns>このグループの要素だったらtrue</returns>
        public bool ReadXmlElement(XmlReader xmlReader)
        {
            // Returns false without reading anything when the reader is not on this group's
            // element.
            if (xmlReader.Name != XML_TAG_GROUP)
            {
                return false;
            }
            // ReadSubtree limits reading to this element's children, and disposing it leaves the
            // outer reader on the group's end element.
            using (XmlReader subReader = xmlReader.ReadSubtree())
            {
                XmlLoopReader.ReadXmlElement(subReader, ReadGroupElement);
            }
            return true;
        }

        private void ReadGroupElement(XmlReader xmlReader)
        {
            // Unknown child elements are ignored, and a missing child leaves the current value in
            // place.
            switch (xmlReader.Name)
            {
                case XML_TAG_CONVERSION_TYPE:
                    m_bAutoCalculation = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;
                case XML_TAG_INPUT_COMPLETE:
                    m_bInputComplete = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;
                case XML_TAG_FACTOR:
                    SplitValues(xmlReader.ReadElementString(), m_factorList);
                    break;
                case XML_TAG_REFERENCE:
                    SplitValues(xmlReader.ReadElementString(), m_referenceList);
                    break;
                case XML_TAG_AUTOMATIC:
                    m_automaticItem.Value = ParseValue(xmlReader.ReadElementString());
                    break;
            }
        }

        /// <summary>
        /// Values 1.5, -2 and 0 give "1.5,-2,0".
        /// </summary>
        private static string JoinValues(List<CustomizableLogicConversionFunctionCodeItem> list)
        {
            List<string> values = new List<string>();
            foreach (CustomizableLogicConversionFunctionCodeItem item in list)
            {
                values.Add(item.Value.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(VALUE_SEPARATOR.ToString(), values.ToArray());
        }

        /// <summary>
        /// Fills items in order and stops at whichever runs out first: "3,4" sets only the first
        /// two of six items and leaves the rest unchanged, and values past the sixth are ignored.
        /// </summary>
        private static void SplitValues(string strValues, List<CustomizableLogicConversionFunctionCodeItem> list)
        {
            string[] values = strValues.Split(VALUE_SEPARATOR);
            for (int i = 0; i < values.Length && i < list.Count; i++)
            {
                list[i].Value = ParseValue(values[i]);
            }
        }

        private static double ParseValue(string strValue)
        {
            double dValue;
            // Text that does not parse, including an empty entry, becomes 0 instead of failing the
            // load; "1e-3" gives 0.001 because NumberStyles.Float allows exponents.
            return double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue) ? dValue : 0;
        }
    }
}
