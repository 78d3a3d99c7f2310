/*
 * Represents the project node at the top of the tree, labelled from its project name and holding
 * an explanation and a comm string. A non-empty comm string marks the project as locked, which
 * switches its folder images to the locked one and also serves as its ancestor lock. XML output
 * holds only the explanation and comm string. Reading works through a subtree reader, and any
 * element it does not recognize is skipped.
 */
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// プロジェクトノードのクラス
    /// </summary>
    public class CustomizableLogicProjectNode : CustomizableLogicTreeNode
    {
        #region const/static
        /// <summary>
        /// プロジェクト情報要素を表すXMLタグ
        /// </summary>
        public const string XML_TAG_PROJECT = "Project";
        /// <summary>
        /// 説明属性を表すXMLタグ
        /// </summary>
        private const string XML_TAG_EXPLANATION = "Explanation";
        #endregion
        //////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>プロジェクト名</summary>
        private string m_strProjectName = string.Empty;
        /// <summary>説明</summary>
        protected string m_strExplanation = string.Empty;

        /// <summary>
        /// プロジェクト名を取得または設定
        /// </summary>
        public string ProjectName
        {
            get { return m_strProjectName; }
            set
            {
                m_strProjectName = value;
                // Setting the name immediately rebuilds the tree label.
                UpdateData();
            }
        }

        /// <summary>
        /// 説明を取得または設定
        /// </summary>
        public string Explanation
        {
            get { return m_strExplanation; }
            set { m_strExplanation = value; }
        }

        /// <summary>
        /// 自身がロック中か
        /// </summary>
        public override bool IsLocked
        {
            get
            {
                // Locked whenever the comm string is not empty.
                return (m_strComm != string.Empty);
            }
        }
        /// <summary>
        /// 親を含んだ何れかの祖先ノードがロック中か
        /// </summary>
        public override bool IsAncestorLocked
        {
            // Nothing above a project is checked, so the ancestor lock is simply the project's own
            // lock.
            get { return IsLocked; }
        }

        protected override CustomizableLogicTreeView.Images CollapsedImage
        {
            // A locked project shows the locked folder in both the collapsed and the expanded
            // state.
            get { return IsLocked ? CustomizableLogicTreeView.Images.FolderLocked : CustomizableLogicTreeView.Images.Folder; }
        }
        protected override CustomizableLogicTreeView.Images ExpandedImage
        {
            get { return IsLocked ? CustomizableLogicTreeView.Images.FolderLocked : CustomizableLogicTreeView.Images.FolderOpen; }
        }

        #region Public methods
        /// <summary>
        /// XMLに出力
        /// </summary>
        public void WriteXml(XmlWriter xmlWriter)
        {
            // Wraps the project's elements in one Project element.
            xmlWriter.WriteStartElement(XML_TAG_PROJECT);
            WriteXmlElement(xmlWriter);
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// XMLから読込
        /// </summary>
        /// <param name="xmlReader"></param>
        public void ReadXml(XmlReader xmlReader)
        {
            // The subtree reader keeps the element loop within the current Project element.
            using (XmlReader subtreeReader = xmlReader.ReadSubtree())
            {
                CommonParts.XmlLoopReader.ReadXmlElement(subtreeReader, ReadXmlElement);
            }
        }

        #endregion

        /// <summary>
        /// データを更新
        /// </summary>
        private void UpdateData()
        {
            // An empty name gives the plain project label; otherwise the name is inserted into the
            // format resource.
            this.Text = (!string.IsNullOrEmpty(m_strProjectName)) ? string.Format(CustomizableLogicResources.Tree_Project_Format, m_strProjectName) : CustomizableLogicResources.Tree_Project;
        }

        protected virtual void WriteXmlElement(XmlWriter xmlWriter)
        {
            // The project name is not written here; only the explanation and the comm string are.
            xmlWriter.WriteElementString(XML_TAG_EXPLANATION, m_strExplanation);
            xmlWriter.WriteElementString(XML_TAG_COMM, m_strComm);

        }
        protected virtual void ReadXmlElement(XmlReader xmlReader)
        {
            // Elements other than the explanation and comm tags are ignored.
            switch (xmlReader.Name)
            {
                case XML_TAG_EXPLANATION:
                    m_strExplanation = xmlReader.ReadElementString();
                    break;

                case XML_TAG_COMM:
                    m_strComm = xmlReader.ReadElementString();
                    break;
            }
        }

    }
}
