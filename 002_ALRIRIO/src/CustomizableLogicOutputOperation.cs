/*
 * Settings file whose root element is OutputOperation, holding a list of output entries read from
 * Output elements. ReadXmlElement routes each Output element to the list and leaves all other
 * elements to the base setting file. CreateDictionary then indexes the loaded entries by step
 * number.
 */
namespace ALRIRIO
{
    /// ////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Class CustomizableLogicOutputOperation.
    /// </summary>
    class CustomizableLogicOutputOperation : CustomizableLogicSettingFile
    {
        private const string                                        XML_TAG_OUTPUT_OPERATION                    = @"OutputOperation";

        /////////////////////////////////////////////////////////
        // プロパティ定義

        #region OutputList
        /// <summary>
        /// OutputListを取得します。
        /// </summary>
        public CustomizableLogicOutputOperationOutputList   OutputList
        {
            get { return m_outputList; }
        }
        #endregion

        #region XmlRootTag
        /// <summary>
        /// XmlRootTagを取得します。
        /// </summary>
        protected override string XmlRootTag
        {
            get { return XML_TAG_OUTPUT_OPERATION; }
        }
        #endregion

        /////////////////////////////////////////////////////////
        // メンバ変数

        private CustomizableLogicOutputOperationOutputList  m_outputList                                        = new CustomizableLogicOutputOperationOutputList();

        /////////////////////////////////////////////////////////
        // メソッド定義

        #region CreateDictionary()
        /// <summary>
        /// CreateDictionaryです。
        /// Stepをキーにした辞書を返却する
        /// </summary>
        /// <returns>CustomizableLogicOutputOperationOutputDictionary</returns> 
        public CustomizableLogicOutputOperationOutputDictionary CreateDictionary()
        {
            // A new dictionary is built on every call, so later changes to the list do not show in
            // earlier results.
            CustomizableLogicOutputOperationOutputDictionary dictOutputOperationOutput = new CustomizableLogicOutputOperationOutputDictionary();
            foreach (CustomizableLogicOutputOperationOutput outputInfo in m_outputList)
            {
                // The indexer overwrites, so when two entries share a step the later one in the
                // list wins. For example, steps 1, 2, 1 give two keys, with the third entry stored
                // under 1.
                dictOutputOperationOutput[outputInfo.Step] = outputInfo;
            }

            return dictOutputOperationOutput;
        }
        #endregion

        /////////////////////////////////////////////////////////
        // Protected メソッド定義

        protected override void ReadXmlElement(System.Xml.XmlReader xmlReader)
        {
            string strName = xmlReader.Name;

            switch (strName)
            {
                case CustomizableLogicOutputOperationOutput.XML_TAG_OUTPUT:
                    // The list reads the Output element's children itself, so this class does not
                    // parse an entry's fields.
                    m_outputList.ReadXmlChildren(xmlReader);
                    break;

                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
    }
}
