/*
 * Holds the layout XML of one cut or copied tree node, together with the operation, the source
 * type and the locked flag. Set captures the node inside a CopyPasteMode scope and, for a cut,
 * deletes the source afterwards, while Clear empties everything. Operation and SourceType read as
 * None and Empty whenever no layout XML is held, and IsEmpty relies on that.
 */
using System;
using System.Text;

namespace ALRIRIO
{
    /// ////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// カットまたはコピーの対象になった要素を格納するコンテナです。
    /// </summary>
    public class CustomizableLogicXmlNodeClipboard
    {
        public enum Operations : sbyte
        {
            None = 0,
            Cut,
            Copy
        }

        public enum SourceTypes : sbyte
        {
            Empty = 0,
            ProgramNode,
            LocalFbNode,
            MasterFbNode
        }

        #region CopyPasteMode()
        /// <summary>
        /// Sets CustomizableLogicGlobal.TreeNodeCopyPaste to true on creation and to false on
        /// Dispose, so a using block marks its own span. Nested scopes are not counted, because the
        /// first Dispose clears the flag.
        /// </summary>
        public class CopyPasteMode : IDisposable
        {
            public CopyPasteMode()
            {
                CustomizableLogicGlobal.TreeNodeCopyPaste = true;
            }

            public void Dispose()
            {
                CustomizableLogicGlobal.TreeNodeCopyPaste = false;
            }
        }
        #endregion

        private Operations                  m_eOperation = Operations.None;
        private SourceTypes                 m_eSourceTypes = SourceTypes.Empty;
        private StringBuilder               m_layoutXml;
        private bool                        m_Locked;


        /////////////////////////////////////////////////////////
        // プロパティ定義

        #region Operation
        /// <summary>
        /// オペレーション取得
        /// </summary>
        public Operations Operation
        {
            get
            {
                // A null layout means nothing was captured, so the stored operation is ignored
                // even if Set assigned one.
                if (m_layoutXml == null) { return Operations.None; }

                return m_eOperation;
            }
        }
        #endregion

        #region SourceType
        /// <summary>
        /// ソース取得
        /// </summary>
        public SourceTypes SourceType
        {
            get
            {
                if (m_layoutXml == null) { return SourceTypes.Empty; }

                return m_eSourceTypes;
            }
        }
        #endregion

        #region IsEmpty
        /// <summary>
        /// 空かどうか
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // Example: after Set(Copy, Empty, node) the clipboard still counts as empty,
                // because either part being unset is enough.
                return (Operation == Operations.None || SourceType == SourceTypes.Empty);
            }
        }
        #endregion

        #region LayoutXml
        public StringBuilder                LayoutXml
        {
            get
            {
                return m_layoutXml;
            }
        }
        #endregion

        #region IsLocked
        /// <summary>
        /// Lock状態取得
        /// </summary>
        public bool IsLocked
        {
            get { return m_Locked; }
        }
        #endregion

        /////////////////////////////////////////////////////////
        // Public メソッド定義

        #region Set()
        /// <summary>
        /// クリップボードにセット
        /// </summary>
        /// <param name="eOperation">オペレーション</param>
        /// <param name="eSourceTypes">ソース</param>
        /// <param name="tvnXmlLayout">コピーする子要素</param>
        public void Set(Operations eOperation, SourceTypes eSourceTypes, CustomizableLogicXmlNode tvnXmlLayout)
        {
            using (CopyPasteMode copyPasteMode = new CopyPasteMode())
            {
                m_eOperation = eOperation;
                m_eSourceTypes = eSourceTypes;
                // If GetLayoutXml returns null, the properties above report the clipboard as empty
                // even though the operation was set.
                m_layoutXml = tvnXmlLayout.GetLayoutXml();
                m_Locked = tvnXmlLayout.IsLocked;
            }
            // The deletion runs after the layout has been captured and after the using block ends,
            // so TreeNodeCopyPaste is already false during Delete.
            if (m_eOperation == Operations.Cut)
            {
                tvnXmlLayout.Delete(this);
            }
        }
        #endregion

        #region Clear()
        /// <summary>
        /// クリップボードのクリア
        /// </summary>
        public void Clear()
        {
            m_eOperation = Operations.None;
            m_eSourceTypes = SourceTypes.Empty;
            // A null layout alone already makes IsEmpty true; the other fields are reset as well
            // so that IsLocked reads false afterwards.
            m_layoutXml = null;
            m_Locked = false;
        }
        #endregion

    }
}
