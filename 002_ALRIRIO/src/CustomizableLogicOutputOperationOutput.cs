/*
 * One output entry of an output operation setting, holding a step number, a name and the U02No,
 * U02InverseNo and U71No strings read from its child elements. ReadXmlElement fills the fields by
 * element name and passes unknown names to the base setting item. The properties are read-only, so
 * the values change only by reading XML. GetU02No picks between the two U02 strings.
 */
namespace ALRIRIO
{
    /// ////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Class CustomizableLogicOutputOperationOutput.
    /// </summary>
    public class CustomizableLogicOutputOperationOutput : CustomizableLogicSettingItem
    {
        /// <summary>
        /// Public because the output operation file matches this tag to hand Output elements to its
        /// list.
        /// </summary>
        public const string XML_TAG_OUTPUT              = @"Output";
        private const string XML_TAG_STEP               = @"Step";
        private const string XML_TAG_NAME               = @"Name";
        private const string XML_TAG_U02_NO             = @"U02No";
        private const string XML_TAG_U02_INVERSE_NO     = @"U02InverseNo";
        private const string XML_TAG_U71_NO             = @"U71No";

        /////////////////////////////////////////////////////////
        // メンバ変数

        private int                                                         m_nStep                         = 0;
        /// <summary>
        /// String fields stay empty rather than null when their element is missing.
        /// </summary>
        private string                                                      m_strName                       = string.Empty;
        private string                                                      m_strU02No                      = string.Empty;
        private string                                                      m_strU02InverseNo               = string.Empty;
        private string                                                      m_strU71No                      = string.Empty;


        /////////////////////////////////////////////////////////
        // プロパティ定義

        #region Step
        /// <summary>
        /// ステップです。
        /// </summary>
        public int Step
        {
            get { return m_nStep; }
        }
        #endregion

        #region Name
        /// <summary>
        /// 名称です。
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }
        #endregion

        #region U02No
        /// <summary>
        /// U02Noです。
        /// </summary>
        public string U02No
        {
            get { return m_strU02No; }
        }
        #endregion

        #region U02InverseNo
        /// <summary>
        /// Inv.U02Noです。
        /// </summary>
        public string U02InverseNo
        {
            get { return m_strU02InverseNo; }
        }
        #endregion

        #region U71No
        /// <summary>
        /// U71Noです。
        /// </summary>
        public string U71No
        {
            get { return m_strU71No; }
        }
        #endregion

        /////////////////////////////////////////////////////////
        // Public メソッド定義

        /// <summary>
        /// 内部的にU02NoとU02InverseNoを持っているが、
        /// 外部から使いやすいように、NormalOpen設定にしたがって取得先のU02Noを切り替えるように作ってある。
        /// </summary>
        public string GetU02No(bool bNormalOpen)
        {
            // Example: GetU02No(true) returns U02No and GetU02No(false) returns U02InverseNo,
            // which is empty if the XML had no such element.
            if (!bNormalOpen)
            {
                return m_strU02InverseNo;
            }

            return m_strU02No;
        }

        /////////////////////////////////////////////////////////
        // Protected メソッド定義

        protected override void ReadXmlElement(System.Xml.XmlReader xmlReader)
        {
            // Each case uses ReadElementString, which returns the element's text and moves the
            // reader past it, so the element is consumed here.
            switch (xmlReader.Name)
            {
                case XML_TAG_STEP:
                    // The text goes through ConversionFunc.toInt with -1 as its second argument,
                    // and Step stays 0 if no Step element appears.
                    m_nStep = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
                    break;

                case XML_TAG_NAME:
                    m_strName = xmlReader.ReadElementString();
                    break;

                case XML_TAG_U02_NO:
                    m_strU02No = xmlReader.ReadElementString();
                    break;

                case XML_TAG_U02_INVERSE_NO:
                    m_strU02InverseNo = xmlReader.ReadElementString();
                    break;

                case XML_TAG_U71_NO:
                    m_strU71No = xmlReader.ReadElementString();
                    break;

                default:
                    // Names not listed above go to the base item's handling.
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
    }
    // END class CustomizableLogicOutputOperationOutput : CustomizableLogicSettingItem
}
