/*
 * Represents one connector point of a CustomizableLogicLine as a small picture box, and keeps its
 * image, visibility and position in step with that line. Most geometry, focus, key handling and
 * the scaled coordinate conversion are delegated to the parent line, and each delegating member
 * falls back to an empty or neutral value when the line is null. Setting ConnectInfo or Selected
 * re-runs UpdateControl with the last stored redraw flag, so a caller that passed false suspends
 * image updates until it calls UpdateControl(true). On load the saved center is applied at once
 * through the line, but the connection itself is not rebuilt here; the saved symbol ID, connect
 * type and index are only exposed through the Resume properties.
 */
using System.Drawing;
using System.Windows.Forms;
using Interface;
using CommonParts;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// 日程の線を繋げるコネクタークラス
    /// </summary>
    public class CustomizableLogicLineConnector : PictureBox, ICustomizableLogicLinePartsControl
    {

        /// <summary>
        /// ドラッグ移動イベントデリゲート。
        /// </summary>
        /// <param name="sender">呼び出し元コントロール</param>
        /// <param name="e">イベント引数</param>
        public delegate void DragMoveEventHandler(object sender, System.EventArgs e);

        /// <summary>
        /// ドラッグ移動イベント。
        /// </summary>
        public event DragMoveEventHandler DragMove;

        /// <summary>
        /// 点のXML定義。
        /// </summary>
        public const string XML_TAG_POINT = "Point";
        /// <summary>
        /// コネクターのXML定義。
        /// </summary>
        public const string XML_TAG_CONNECTOR = "Connector";
        /// <summary>
        /// 位置のXML定義。
        /// </summary>
        private const string XML_TAG_LOCATION = "Location";
        /// <summary>
        /// シンボルIDのXML定義。
        /// </summary>
        private const string XML_TAG_SYMBOL_ID = "SymbolID";
        /// <summary>
        /// 接続タイプのXML定義。
        /// </summary>
        private const string XML_TAG_CONNECT_TYPE = "ConnectType";
        /// <summary>
        /// 接続番号のXML定義。
        /// </summary>
        private const string XML_TAG_CONNECT_INDEX = "ConnectIndex";

        /// <summary>
        /// 種別。
        /// </summary>
        public enum Kinds : sbyte
        {
            /// <summary>
            /// Connect1 to Connect5 take the values 0 to 4. UpdateControl shows connection state
            /// only for Connect1 and Connect5, and shows Connect2 to Connect4 only while the parent
            /// line has focus.
            /// </summary>
            Connect1,
            Connect2,
            Connect3,
            Connect4,
            Connect5,
            /// <summary>
            /// 線の始点(Connect1と同じ)
            /// </summary>
            Normal = Connect1
        }

        /// <summary>
        /// 再描画要否。
        /// </summary>
        private bool m_bRedraw = true;

        /// <summary>
        /// ドラッグコネクター。
        /// </summary>
        private CustomizableLogicDraggableLineConnector m_draggable;
        /// <summary>
        /// 線。
        /// </summary>
        private CustomizableLogicLine m_line;
        /// <summary>
        /// 選択状態。
        /// </summary>
        private bool m_bSelected = false;
        /// <summary>
        /// シンボルID再開。
        /// </summary>
        private long m_lResumeSymbolId = -1;
        /// <summary>
        /// 接続番号再開。
        /// </summary>
        private int m_nResumeConnectIndex = -1;
        /// <summary>
        /// 種別。
        /// </summary>
        private Kinds m_eKind;
        /// <summary>
        /// 接続情報。
        /// </summary>
        private CustomizableLogicConnectInfo m_connectInfo = null;
        /// <summary>
        /// 接続種別再開。
        /// </summary>
        private CustomizableLogicConnectInfo.Types m_eResumeConnectType;

        /// <summary>
        /// デフォルトコンストラクタ。
        /// </summary>
        /// <param name="eKind">種別</param>
        /// <param name="parent">親</param>
        public CustomizableLogicLineConnector(Kinds eKind, CustomizableLogicLine parent)
        {
            // The parent line may be null, and every member that delegates to it checks for that;
            // the drag helper is created here and is held for the connector's whole lifetime.
            m_eKind = eKind;
            m_line = parent;
            m_draggable = new CustomizableLogicDraggableLineConnector(this);
            this.Size = CustomizableLogicDef.LINE_CONNECTOR_SIZE;
            // Zoom stretches each state image to the box, which keeps the images fitted once
            // ConnecterScaleChange resizes the control.
            this.SizeMode = PictureBoxSizeMode.Zoom;
        }

        /// <summary>
        /// ドラッグコネクターを返す。
        /// </summary>
        public CustomizableLogicDraggableLineConnector Draggable
        {
            get
            {
                return m_draggable;
            }
        }

        /// <summary>
        /// 線の位置を返す。
        /// </summary>
        public Point LineLocation
        {
            get
            {
                if (m_line == null)
                {
                    // With no parent line the point (0,0) is returned rather than throwing.
                    return Point.Empty;
                }
                return m_line.Location;
            }
        }

        /// <summary>
        /// 線のサイズを返す。
        /// </summary>
        public Size LineSize
        {
            get
            {
                if (m_line == null)
                {
                    return Size.Empty;
                }
                return m_line.Size;
            }
        }

        /// <summary>
        /// 種別を返す。
        /// </summary>
        public Kinds Kind
        {
            get { return m_eKind; }
        }

        /// <summary>
        /// 接続情報のプロパティ
        /// </summary>
        public CustomizableLogicConnectInfo ConnectInfo
        {
            get
            {
                return this.m_connectInfo;
            }
            set
            {
                this.m_connectInfo = value;
                // The image is re-evaluated with the stored redraw flag. Assigning null therefore
                // switches Connect1 and Connect5 to a not-connected image at once, unless redraw
                // is suspended.
                UpdateControl(m_bRedraw);
            }
        }

        /// <summary>
        /// 接続先が存在すれば真。
        /// </summary>
        public bool IsConnected
        {
            // Only the presence of ConnectInfo is checked, not its ParentSymbol, whereas
            // WriteConnectorXml needs both before it writes anything.
            get { return m_connectInfo != null; }
        }

        /// <summary>
        /// 接続先のシンボルを返す。
        /// </summary>
        public CustomizableLogicSymbolControl ConnectedSymbol
        {
            get
            {
                if (m_connectInfo == null)
                {
                    return null;
                }
                return m_connectInfo.ParentSymbol;
            }
        }

        /// <summary>
        /// コネクター中心の位置を返す。
        /// </summary>
        public Point CenterLocation
        {
            get
            {
                // Integer halves of the size are added to the top-left corner; for example,
                // Location (100,50) with a 10x10 box gives a center of (105,55).
                return new Point(this.Location.X + this.Width / 2, this.Location.Y + this.Height / 2);
            }
            set
            {
                // This is the inverse of the getter. With an odd width such as 9, 9/2 is 4, so
                // setting the center to (105,55) puts the corner at (101,..) and the getter then
                // reports 105 again.
                this.Location = new Point(value.X - this.Width / 2, value.Y - this.Height / 2);
            }
        }

        /// <summary>
        /// 線の対になるコネクターを返す。
        /// </summary>
        public CustomizableLogicLineConnector PairConnector
        {
            get
            {
                if (m_line == null)
                {
                    return null;
                }
                // The line decides which connector pairs with this one; null is returned when
                // there is no line.
                return m_line.GetPairConnector(this);
            }
        }

        /// <summary>
        /// 線のIDを返す。
        /// </summary>
        public long LineId
        {
            get
            {
                if (m_line == null)
                {
                    // -1 stands for "no line", because the ID cannot be taken from a missing line.
                    return -1;
                }
                return m_line.LineId;
            }
        }

        /// <summary>
        /// 再開時のシンボルIDを返す。
        /// </summary>
        public long ResumeSymbolId
        {
            get
            {
                // This stays -1 until ReadXml meets a SymbolID element. It is filled only by
                // loading and is not updated when ConnectInfo changes.
                return m_lResumeSymbolId;
            }
        }

        /// <summary>
        /// 再開時の接続タイプを返す。
        /// </summary>
        public CustomizableLogicConnectInfo.Types ResumeConnectType
        {
            get
            {
                return m_eResumeConnectType;
            }
        }

        /// <summary>
        /// 再開時の接続番号を返す。
        /// </summary>
        public int ResumeConnectIndex
        {
            get
            {
                return m_nResumeConnectIndex;
            }
        }

        /// <summary>
        /// インスタンスを返す。
        /// </summary>
        public Control Instance
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// 選択標識のプロパティ
        /// </summary>
        public bool Selected
        {
            get
            {
                return m_bSelected;
            }
            set
            {
                m_bSelected = value;
                UpdateControl(m_bRedraw);
            }
        }

        /// <summary>
        /// ツールチップのテキストを返す。
        /// </summary>
        public string ToolTipText
        {
            // Connectors never show a tooltip.
            get { return string.Empty; }
        }

        /// <summary>
        /// フォーカスがあるか調べる。
        /// </summary>
        public bool IsFocused
        {
            get
            {
                if (m_line == null)
                {
                    return false;
                }

                // Focus belongs to the parent line, so every connector of one line reports the
                // same value. UpdateControl uses it both for the selected image and for hiding
                // Connect2 to Connect4.
                return m_line.IsFocused;
            }
        }

        /// <summary>
        /// 親の線を返す。
        /// </summary>
        public CustomizableLogicLine ParentLine
        {
            get
            {
                return m_line;
            }
        }

        /// <summary>
        /// 倍率に合わせてコネクターのサイズを変更する
        /// </summary>
        /// <param name="nScale">倍率</param>
        public void ConnecterScaleChange(int nScale)
        {
            // The center is captured before resizing and restored after it, so the connector grows
            // or shrinks around the same point instead of around its top-left corner.
            Point Before_Scroll_MouseDown_Location = CenterLocation;
            // The base edge of 10 pixels is scaled by nScale percent. For example, 150 gives
            // 15x15, while 125 gives 12.5, which Convert.ToInt32 rounds to the even value 12.
            this.Size = new Size(System.Convert.ToInt32(10 * (nScale / 100.0)), System.Convert.ToInt32(10 * (nScale / 100.0)));
            CenterLocation = Before_Scroll_MouseDown_Location;

        }

        /// <summary>
        /// 座標のスケール変更を行う。
        /// </summary>
        /// <param name="nMoveX100">X移動量</param>
        /// <param name="nMoveY100">Y移動量</param>
        public void MoveWithScale(int nMoveX100, int nMoveY100)
        {
            if (m_line != null)
            {
                // The connector passes itself, so the line knows which of its connectors the
                // scaled move applies to.
                m_line.MoveWithScale(this, nMoveX100, nMoveY100);
            }
        }

        /// <summary>
        /// 点のXMLを書き込む。
        /// </summary>
        /// <param name="xmlWriter">XmlWriter</param>
        public void WritePointXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XML_TAG_POINT);
            // The stored value is the center scaled by the line's GetCenterLocation100, not the
            // raw control Location. ReadXmlElement restores it through the line's
            // SetCenterLocation.
            xmlWriter.WriteElementString(XML_TAG_LOCATION, ConversionFunc.toString(GetCenterLocation100()));
            xmlWriter.WriteEndElement();
        }

        /// <summary>
        /// コネクターのXMLを書き込む。
        /// </summary>
        /// <param name="xmlWriter">XmlWriter</param>
        public void WriteConnectorXml(XmlWriter xmlWriter)
        {
            // Nothing is written for an unconnected connector or for one whose connect info has no
            // symbol. After a reload the Resume ID and index then keep their -1 defaults.
            if (m_connectInfo != null && m_connectInfo.ParentSymbol != null)
            {
                xmlWriter.WriteStartElement(XML_TAG_CONNECTOR);
                xmlWriter.WriteElementString(XML_TAG_SYMBOL_ID, CustomizableLogicIdManager.ToString(m_connectInfo.ParentSymbol.SymbolId));
                // The connect type is saved as its numeric sbyte value, and ReadXmlElement casts
                // it back from an int.
                xmlWriter.WriteElementString(XML_TAG_CONNECT_TYPE, ((sbyte)m_connectInfo.Type).ToString());
                xmlWriter.WriteElementString(XML_TAG_CONNECT_INDEX, m_connectInfo.Index.ToString());
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// コネクターのXMLを読み込む。
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        public void ReadXml(XmlReader xmlReader)
        {
            // The helper calls ReadXmlElement for each element it meets. Only the center and the
            // Resume fields are set; no ConnectInfo is created.
            XmlLoopReader.ReadXmlElement(xmlReader, new XmlLoopReader.ReadMethodDelegate(ReadXmlElement));
        }

        /// <summary>
        /// 評価後に未使用になったリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントを更新する。
        /// </summary>
        public void UpdateControl(bool bRedraw)
        {
            // The flag is stored before the early return because the property setters pass
            // m_bRedraw back in. A single call with false therefore also mutes their later
            // updates.
            m_bRedraw = bRedraw;
            if (!m_bRedraw)
            {
                return;
            }

            switch (m_eKind)
            {
                case Kinds.Connect1:
                case Kinds.Connect5:
                    // The image is chosen from connection state and the line's focus; the Selected
                    // flag plays no part in it.
                    Image = GetImage(IsConnected, IsFocused);
                    break;
                case Kinds.Connect2:
                case Kinds.Connect3:
                case Kinds.Connect4:
                    // Connect2 to Connect4 always use the connected image set and are hidden
                    // whenever the line loses focus.
                    Image = GetImage(true, IsFocused);
                    this.Visible = IsFocused;
                    break;
            }
        }

        /// <summary>
        /// 指定したキーを実際に処理する前にフォーム全体で操作が可能か判定する。
        /// </summary>
        /// <param name="msg">処理対象のWindows メッセージ</param>
        /// <param name="keyData">処理対象のキーの値</param>
        /// <returns>キーストロークが処理された場合は true。処理されない場合は false</returns>
        public bool SendCmdKey(ref Message msg, Keys keyData)
        {
            // With no line the result stays false, meaning the key was not processed here.
            bool bResult = false;

            if (m_line != null)
            {
                bResult = m_line.SendCmdKey(ref msg, keyData);
            }

            return bResult;
        }

        /// <summary>
        /// キー操作イベントを送信する。
        /// </summary>
        /// <param name="e">イベント情報</param>
        public void SendKeyEvent(KeyEventArgs e)
        {
            if (m_line != null)
            {
                m_line.SendKeyEvent(e);
            }
        }

        // ***********************************************
        // private メソッド
        // ***********************************************

        /// <summary>
        /// XMLのエレメントを再帰的に読み込む。
        /// </summary>
        /// <param name="xmlReader">XmlReader</param>
        private void ReadXmlElement(XmlReader xmlReader)
        {
            string strName = xmlReader.Name;
            if (strName == XML_TAG_LOCATION)
            {
                // An unparsable location falls back to Point.Empty and is still handed to the
                // line.
                SetCenterLocation(ConversionFunc.toPoint(xmlReader.ReadElementString(), Point.Empty));
            }
            else if (strName == XML_TAG_SYMBOL_ID)
            {
                m_lResumeSymbolId = CustomizableLogicIdManager.Parse(xmlReader.ReadElementString());
            }
            else if (strName == XML_TAG_CONNECT_TYPE)
            {
                // An unparsable type becomes the enum value 0.
                m_eResumeConnectType = (CustomizableLogicConnectInfo.Types)ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
            }
            else if (strName == XML_TAG_CONNECT_INDEX)
            {
                // An unparsable index becomes -1, the same value as "never read".
                m_nResumeConnectIndex = ConversionFunc.toInt(xmlReader.ReadElementString(), -1);
            }
        }

        /// <summary>
        /// 100倍された座標を返す。
        /// </summary>
        /// <returns>100倍された座標</returns>
        private Point GetCenterLocation100()
        {
            if (m_line == null)
            {
                return Point.Empty;
            }
            // The line performs the scaling, because it owns the coordinate space the connector
            // lives in.
            return m_line.GetCenterLocation100(this);
        }

        /// <summary>
        /// 中心の位置を変更する。
        /// </summary>
        /// <param name="location">座標</param>
        private void SetCenterLocation(Point location)
        {
            if (m_line != null)
            {
                m_line.SetCenterLocation(this, location);
            }
        }

        /// <summary>
        /// 表示に使う画像を返す。
        /// </summary>
        /// <param name="bConnected">接続標識が真なら接続画像、偽ならノーコネクト</param>
        /// <param name="bSelected">選択標識が真なら選択画像、偽ならノーセレクト</param>
        /// <returns>表示に使う画像</returns>
        private Image GetImage(bool bConnected, bool bSelected)
        {
            Image image;
            if (bConnected)
            {
                // Connected and focused uses the shared selected image. Connected and unfocused
                // may be replaced by an image specific to the symbol.
                image = (bSelected ?
                    CustomizableLogicResources.connecter_connected_selected : GetConnectedNoSelectImage());
            }
            else
            {
                image = (bSelected ?
                    CustomizableLogicResources.connecter_noconnect_selected :
                    CustomizableLogicResources.connecter_noconnect_noselect);
            }
            return image;
        }

        /// <summary>
        /// シンボルの種別ごとの図柄のプロパティ
        /// </summary>
        private Image GetConnectedNoSelectImage()
        {
            Image ConnectedNoSeleImage = CustomizableLogicResources.connecter_connected_noselect;

            // The connected symbol picks the image for this connect info. Without a connection or
            // a symbol, the generic connected image is kept.
            if ((ConnectInfo != null) && (ConnectedSymbol != null))
            {
                ConnectedNoSeleImage = ConnectedSymbol.GetLineConnectorImage(ConnectInfo);
            }
            return ConnectedNoSeleImage;
        }

        /// <summary>
        /// ドラッグ移動する。
        /// </summary>
        public virtual void OnDragMoved(System.EventArgs e)
        {
            if (DragMove != null)
            {
                // The event is raised only if a handler is attached, with this connector as the
                // sender.
                DragMove.Invoke(this, e);
            }
        }
    }
}
