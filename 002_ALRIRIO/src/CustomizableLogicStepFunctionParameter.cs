/*
 * Describes one step-function parameter read from XML. Its element names are the function code
 * plus a fixed suffix. ReadXmlElement reports whether it used the current element, so a caller can
 * offer the same element to other readers. Getters derive display values: the name without a
 * bracketed range, the decimal places, the monitor visibility and the monitor caption.
 */
using System.Xml;

namespace ALRIRIO
{
    public class CustomizableLogicStepFunctionParameter
    {
        /// <summary>
        /// データフォーマット
        /// </summary>
        public static class DataFormats
        {
            /// <summary>10進数(整数)</summary>
            public const ushort Decimal = 0;
        }

        private bool m_bEnabled = false;
        private string m_strName = string.Empty;
        private double m_dUpperLimit = 0;
        private double m_dLowerLimit = 0;
        private ushort m_usDataFormat = 0;
        /// <summary>
        /// short.MinValue means no explicit value. GetDecimalPlaces then falls back to the value
        /// derived from the data format.
        /// </summary>
        private short m_sDecimalPlaces = short.MinValue;
        private bool m_bMonitorVisible = true;
        private string m_strMonitorCaption = string.Empty;

        /// <summary>
        /// Set once in the constructor from the function code. An instance is meant to be created
        /// through that constructor, because each ReadXmlElement match compares against these
        /// names.
        /// </summary>
        private readonly string XmlTag_Enabled = string.Empty;
        private readonly string XmlTag_Name = string.Empty;
        private readonly string XmlTag_UpperLimit = string.Empty;
        private readonly string XmlTag_LowerLimit = string.Empty;
        private readonly string XmlTag_DataFormat = string.Empty;
        private readonly string XmlTag_DecimalPlaces = string.Empty;
        private readonly string XmlTag_MonitorVisible = string.Empty;
        private readonly string XmlTag_MonitorCaption = string.Empty;

        /// <summary>
        /// {0} is replaced by the function code. For example, code "F1" gives element names such as
        /// "F1Enable" and "F1DecimalPlaces".
        /// </summary>
        private const string XML_TAG_ENABLE_FORMAT = "{0}Enable";
        private const string XML_TAG_NAME_FORMAT = "{0}Name";
        private const string XML_TAG_UPPER_LIMIT_FORMAT = "{0}UpperLimit";
        private const string XML_TAG_LOWER_LIMIT_FORMAT = "{0}LowerLimit";
        private const string XML_TAG_DATA_FORMAT_FORMAT = "{0}DataFormat";
        private const string XML_TAG_DECIMAL_PLACES_FORMAT = "{0}DecimalPlaces";
        private const string XML_TAG_MONITOR_VISIBLE_FORMAT = "{0}MonitorVisible";
        private const string XML_TAG_MONITOR_CAPTION_FORMAT = "{0}MonitorCaption";

        public bool Enabled
        {
            get { return m_bEnabled; }
        }

        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// Cuts out everything from the first "(" through the last ")" when "(" comes before the
        /// last ")". For example, "Speed (0-100)" has "(" at 6 and ")" at 12, so 7 characters are
        /// removed, leaving "Speed " with its trailing space.
        /// </summary>
        public string NameWithoutRange
        {
            get
            {
                string strNameWithoutRange = Name;

                int nStart = Name.IndexOf("(");
                int nEnd = Name.LastIndexOf(")");
                if (nStart < nEnd)
                {
                    strNameWithoutRange = Name.Remove(nStart, nEnd - nStart + 1);
                }

                return strNameWithoutRange;
            }
        }

        public double UpperLimit
        {
            get { return m_dUpperLimit; }
        }

        public double LowerLimit
        {
            get { return m_dLowerLimit; }
        }

        public ushort DataFormat
        {
            get { return m_usDataFormat; }
        }

        public short DecimalPlaces
        {
            get { return m_sDecimalPlaces; }
        }

        public CustomizableLogicStepFunctionParameter(string strFuncCode)
        {
            XmlTag_Enabled = string.Format(XML_TAG_ENABLE_FORMAT, strFuncCode);
            XmlTag_Name = string.Format(XML_TAG_NAME_FORMAT, strFuncCode);
            XmlTag_UpperLimit = string.Format(XML_TAG_UPPER_LIMIT_FORMAT, strFuncCode);
            XmlTag_LowerLimit = string.Format(XML_TAG_LOWER_LIMIT_FORMAT, strFuncCode);
            XmlTag_DataFormat = string.Format(XML_TAG_DATA_FORMAT_FORMAT, strFuncCode);
            XmlTag_DecimalPlaces = string.Format(XML_TAG_DECIMAL_PLACES_FORMAT, strFuncCode);
            XmlTag_MonitorVisible = string.Format(XML_TAG_MONITOR_VISIBLE_FORMAT, strFuncCode);
            XmlTag_MonitorCaption = string.Format(XML_TAG_MONITOR_CAPTION_FORMAT, strFuncCode);
        }

        #region XML関連
        /// <summary>
        /// Tests the reader's current element name against each prefixed tag in turn and reads the
        /// first match. The parse defaults passed here equal the fields' initial values.
        /// </summary>
        public bool ReadXmlElement(XmlReader xmlReader)
        {
            bool bReaded = true;

            if (xmlReader.Name == XmlTag_Enabled)
            {
                m_bEnabled = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
            }
            else if (xmlReader.Name == XmlTag_Name)
            {
                m_strName = xmlReader.ReadElementString();
            }
            else if (xmlReader.Name == XmlTag_UpperLimit)
            {
                m_dUpperLimit = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
            }
            else if (xmlReader.Name == XmlTag_LowerLimit)
            {
                m_dLowerLimit = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
            }
            else if (xmlReader.Name == XmlTag_DataFormat)
            {
                m_usDataFormat = ConversionFunc.parse<ushort>(xmlReader.ReadElementString(), 0);
            }
            else if (xmlReader.Name == XmlTag_DecimalPlaces)
            {
                m_sDecimalPlaces = ConversionFunc.parse<short>(xmlReader.ReadElementString(), short.MinValue);
            }
            else if (xmlReader.Name == XmlTag_MonitorVisible)
            {
                m_bMonitorVisible = ConversionFunc.toBool(xmlReader.ReadElementString(), true);
            }
            else if (xmlReader.Name == XmlTag_MonitorCaption)
            {
                m_strMonitorCaption = xmlReader.ReadElementString();
            }
            else
            {
                // Unknown element: it is left unread, and false tells the caller to handle it
                // elsewhere.
                bReaded = false;
            }

            return bReaded;
        }
        #endregion

        /// <summary>
        /// Any value of zero or more read from XML is used directly. A negative value, including
        /// the short.MinValue default, uses PrdAdaptor's decimal point for the data format.
        /// </summary>
        public int GetDecimalPlaces()
        {
            int nDecimalPlaces = 0;

            if(m_sDecimalPlaces >= 0)
            {
                nDecimalPlaces = m_sDecimalPlaces;
            }
            else
            {
                nDecimalPlaces = PrdAdaptor.GetDecimalPoint(0, m_usDataFormat);
            }

            return nDecimalPlaces;
        }

        /// <summary>
        /// A disabled parameter is never shown, whatever MonitorVisible says.
        /// </summary>
        public bool IsMonitorVisible()
        {
            return Enabled && m_bMonitorVisible;
        }

        /// <summary>
        /// An empty or missing caption falls back to the name with its bracketed range removed.
        /// </summary>
        public string GetMonitorCaption()
        {
            if (string.IsNullOrEmpty(m_strMonitorCaption))
            {
                return NameWithoutRange;
            }

            return m_strMonitorCaption;
        }
    }
}
