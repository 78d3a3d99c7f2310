/*
 * Keeps the input or output connectors of one logic symbol as an ordered list. Add builds each
 * connector with the current Count as its index and with the list's connector type, so entries are
 * numbered in insertion order. The hiding Clear and RemoveAt call Clear on each connector being
 * dropped before removing it, and ReduceCount trims from the end through that RemoveAt. XML
 * reading creates no connectors: it walks the Connector elements in order and applies each to the
 * entry already at that position, so the list must be built before ReadXml runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
namespace ALRIRIO
{
    /// <summary>
    /// CLコネクト情報リスト
    /// </summary>
    public class CustomizableLogicConnectInfoList : List<CustomizableLogicConnectInfo>
    {
        #region 定数
        /// <summary>XMLタグ</summary>
        public const string XML_TAG_CONNECTORS = "Connectors";
        /// <summary>XML属性名</summary>
        public const string XML_ATTRIBUTE_TYPE = "type";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eConnectorType"></param>
        public CustomizableLogicConnectInfoList(CustomizableLogicConnectInfo.Types eConnectorType)
        {
            // The connector type is fixed per list and stamped onto every connector that Add
            // creates.
            m_eConnectorType = eConnectorType;
        }
        #endregion

        #region メソッド
        /// <summary>要素追加</summary>
        public CustomizableLogicConnectInfo Add(CustomizableLogicConnectInfo.Directions eDirection, CustomizableLogicSymbolControl parent, Point distance)
        {
            // Count is taken before the insert, so the first connector gets index 0, the second 1,
            // and so on.
            var info = new CustomizableLogicConnectInfo(Count, m_eConnectorType, eDirection, parent, distance);
            Add(info);
            return info;
        }
        /// <summary>使えそうな接続情報会得</summary>
        public CustomizableLogicConnectInfo GetInfoInnerRectangle(Rectangle rect)
        {
            // Returns the first unconnected entry in list order whose location lies inside rect;
            // connected entries are skipped, and null means none qualifies.
            foreach (CustomizableLogicConnectInfo info in this)
            {
                if (!info.IsConnected && rect.Contains(info.Location))
                {
                    return info;
                }
            }
            // 何もなし
            return null;
        }
        /// <summary>位置調整　スケール変更</summary>
        public void SetScale(int nScale)
        {
            foreach (var info in this)
            {
                info.SetScale(nScale);
            }
        }
        /// <summary>減らす</summary>
        public void ReduceCount(int nNewCount)
        {
            // Removes from the end, so the remaining connectors keep their indexes; a new count at
            // or above Count removes nothing.
            while (Count > nNewCount)
            {
                // This resolves to the class's own RemoveAt, so each removed connector is cleared
                // first.
                RemoveAt(Count - 1);
            }
        }
        /// <summary>移動指定あれば移動　なければ追加</summary>
        public void MoveOrAdd(int nIndex, CustomizableLogicConnectInfo.Directions eDirection, CustomizableLogicSymbolControl parent, Point distance)
        {
            // An existing index is repositioned in place; otherwise a new connector is appended
            // with index Count, so MoveOrAdd(5, ...) on a list of 3 appends index 3, not 5.
            if (nIndex < Count)
            {
                this[nIndex].Move(eDirection, distance);
            }
            else
            {
                Add(eDirection, parent, distance);
            }
        }
        /// <summary>線がある場合は線もまとめて前に</summary>
        public void BringToFrontWithLine()
        {
            foreach (var info in this)
            {
                info.BringToFrontWithLine();
            }
        }
        #region XML関連
        /// <summary>
        /// XMLへ出力
        /// </summary>
        /// <param name="xmlWriter"></param>
        public void WriteXml(XmlWriter xmlWriter)
        {
            // 0件なら出力しない
            if (Count == 0)
            {
                // An empty list writes no Connectors element at all, so a reader can find the
                // group missing.
                return;
            }
            xmlWriter.WriteStartElement(XML_TAG_CONNECTORS);
            // The type attribute records this list's connector type as text.
            xmlWriter.WriteAttributeString(XML_ATTRIBUTE_TYPE, CustomizableLogicConnectInfo.ToString(m_eConnectorType));
            foreach (var info in this)
            {
                info.WriteXml(xmlWriter);
            }
            xmlWriter.WriteEndElement();
        }
        /// <summary>
        /// XMLから読み込む
        /// </summary>
        /// <param name="xmlReader"></param>
        public void ReadXml(XmlReader xmlReader)
        {
            // Reset so the first Connector element read goes to entry 0.
            m_nConnectorIndex = 0;
            // ReadConnectorXml runs once per Connector element inside the Connectors group, in
            // document order.
            CommonParts.XmlLoopReader.ReadXmlGroup(xmlReader, XML_TAG_CONNECTORS, "Connector", new CommonParts.XmlLoopReader.ReadMethodDelegate(ReadConnectorXml));
        }
        #endregion
        /// <summary>
        /// Hides List.Clear so each connector is cleared before the list is emptied; a call made
        /// through a List&lt;CustomizableLogicConnectInfo&gt; reference reaches the base method
        /// instead.
        /// </summary>
        public new void Clear()
        {
            foreach (var info in this)
            {
                info.Clear();
            }
            base.Clear();
        }
        public new void RemoveAt(int nIndex)
        {
            this[nIndex].Clear();
            base.RemoveAt(nIndex);
        }
        #endregion
        #region メソッド（Private）
        /// <summary>
        /// XMLから読み込む
        /// </summary>
        /// <param name="xmlReader"></param>
        private void ReadConnectorXml(XmlReader xmlReader)
        {
            // Elements beyond the existing entries are skipped, yet the index still advances so
            // each later element stays matched to its position.
            if (m_nConnectorIndex < Count)
            {
                this[m_nConnectorIndex].ReadXml(xmlReader);
            }
            m_nConnectorIndex++;
        }
        #endregion

        #region メンバ
        #region XML出力用
        /// <summary>[XML READ]コネクタ番号　最終的にCountと一致する</summary>
        private int m_nConnectorIndex = 0;
        #endregion

        private CustomizableLogicConnectInfo.Types m_eConnectorType;
        #endregion
    }
}
