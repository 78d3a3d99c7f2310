/*
 * Provides the branch symbol for the customizable logic editor: one input on the left edge and two
 * or three outputs on the top, bottom or right edges, chosen by the branch type given to the
 * constructor. That one branch type drives the toolbox name in SymbolName, the connector layout in
 * CreateConnector, the picture in LoadImage and the BranchType element written to and read from
 * XML. Initialize sets the size first, then builds connectors from it, then loads the image.
 * Reading XML can replace the branch type after construction.
 */
using System.Drawing;
using System.Xml;
namespace ALRIRIO
{
    /// <summary>
    /// 分岐コントロールクラス
    /// </summary>
    public class CustomizableLogicBranchControl : CustomizableLogicSymbolControl
    {
        #region 定数
        /// <summary>内部タイプ定義</summary>
        public const string INNER_TYPE = "Branch";
        #endregion

        #region メンバ
        /// <summary>分岐タイプ</summary>
        CustomizableLogicDef.BranchTypes m_eBranchType;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// The branch type is only stored here; connectors and image are produced later by
        /// Initialize.
        /// </summary>
        public CustomizableLogicBranchControl(CustomizableLogicDef.BranchTypes eBranchType)
        {
            m_eBranchType = eBranchType;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// シンボル名
        /// </summary>
        public override string SymbolName
        {
            get
            {
                string res = string.Empty;
                // A branch type other than UR, DR or UDR leaves the name empty.
                switch (m_eBranchType)
                {
                    case CustomizableLogicDef.BranchTypes.UR:   // 上右
                        res = CustomizableLogicResources.ToolBox_Branch_UR;
                        break;
                    case CustomizableLogicDef.BranchTypes.DR:     // 下右
                        res = CustomizableLogicResources.ToolBox_Branch_DR;
                        break;
                    case CustomizableLogicDef.BranchTypes.UDR:    // 上下右
                        res = CustomizableLogicResources.ToolBox_Branch_UDR;
                        break;
                }
                return res;
            }
        }
        /// <summary>
        /// 内部タイプ定義
        /// </summary>
        protected override string InnerType
        {
            get
            {
                return INNER_TYPE;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 初期化メソッド
        /// </summary>
        public override void Initialize()
        {
            // The size must be set before CreateConnector, whose points are computed from Width
            // and Height; with 40 by 20 the input sits at (0, 10), top output at (20, 0), bottom
            // output at (20, 20) and right output at (40, 10).
            Size = new Size(40, 20);
            CreateConnector();
            LoadImage();
        }
        public override CustomizableLogicSymbolControl CreateClone()
        {
            // The clone receives only the branch type; position, size and connectors are not
            // copied here.
            return new CustomizableLogicBranchControl(m_eBranchType);
        }
        /// <summary>
        /// 接続情報リストを作る
        /// </summary>
        protected override void CreateConnector()
        {
            // まずクリア

            m_inList.Clear();
            // Integer division halves the height, so an odd height rounds the midpoint down, e.g.
            // 21 gives 10.
            m_inList.Add(CustomizableLogicConnectInfo.Directions.Left, this, new Point(0, Height / 2));
            m_outList.Clear();
            // Outputs are added in a fixed order per type and each takes the list's next index, so
            // for UDR top, bottom and right are outputs 0, 1 and 2; since saved connectors are
            // read back by position, changing this order changes which saved data each output
            // receives. A type matching no case gets no outputs.
            switch (m_eBranchType)
            {
                case CustomizableLogicDef.BranchTypes.UR:   // 上右
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Top, this, new Point(Width / 2, 0));
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Right, this, new Point(Width, Height / 2));
                    break;
                case CustomizableLogicDef.BranchTypes.DR:     // 下右
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Bottom, this, new Point(Width / 2, Height));
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Right, this, new Point(Width, Height / 2));
                    break;
                case CustomizableLogicDef.BranchTypes.UDR:    // 上下右
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Top, this, new Point(Width / 2, 0));
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Bottom, this, new Point(Width / 2, Height));
                    m_outList.Add(CustomizableLogicConnectInfo.Directions.Right, this, new Point(Width, Height / 2));
                    break;
            }
        }
        #region XML関連
        /// <summary>
        /// 画像ロード
        /// </summary>
        protected override void LoadImage()
        {
            Image = CustomizableLogicGlobal.GetBranchImage(m_eBranchType);
        }
        /// <summary>
        /// 分岐タイプのXML生成
        /// </summary>
        protected override void WriteXmlElement(XmlWriter xmlWriter)
        {
            // 基底クラス呼び出し
            base.WriteXmlElement(xmlWriter);
            // 分岐タイプ出力
            xmlWriter.WriteElementString(XML_TAG_BRANCH_TYPE, ((sbyte)m_eBranchType).ToString());
        }
        /// <summary>
        /// 分岐タイプのXML解析
        /// </summary>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            string strElementName = xmlReader.Name;
            // Every element other than BranchType goes to the base class so shared symbol data
            // still loads.
            if (strElementName == XML_TAG_BRANCH_TYPE)
            {
                // The text is converted with 0 as the second argument to ConversionFunc.toInt,
                // then narrowed to sbyte and cast to the enum, mirroring the signed-byte number
                // the write side produces.
                m_eBranchType = (CustomizableLogicDef.BranchTypes)(sbyte)ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
            }
            // 分岐コントロール以外はすべて基底クラスを呼ぶ
            else
            {
                // 基底クラス呼び出し
                base.ReadXmlElement(xmlReader);
            }
        }
        /// <summary>タグ分岐種別</summary>
        const string XML_TAG_BRANCH_TYPE = "BranchType";
        #endregion
        #endregion
    }
}
