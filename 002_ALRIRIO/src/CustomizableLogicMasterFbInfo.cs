/*
 * Extends the function block record with data tied to a stored master block. It adds an access
 * level, a password, a file type defaulting to EncriptedFb, and references to the toolbox item and
 * tree node that display the block. FilePath is computed on every read from the current Name and
 * FileType, so it changes as soon as Name is set, before RenameFunctionBlockFile has moved the
 * file. Both constructors defer to the base, and the copy constructor copies only base fields,
 * leaving the added fields at their initial values.
 */
namespace ALRIRIO
{
    /// <summary>
    /// マスター票.fb情報
    /// </summary>
    public class CustomizableLogicMasterFbInfo : CustomizableLogicFunctionBlockInfo
    {
        /// <summary>公開レベルです</summary>
        public enum AccessLevels : sbyte
        {
            /// <summary>常に、すべてのユーザーが使用できる</summary>
            Public,

            /// <summary>パスワードが一致している場合のみ、使用できる</summary>
            Password,

            /// <summary>プライベート。使用者によらず、使用できない</summary>
            Private,

            /// <summary>読み取り専用。使用できない(Privateと同じ)</summary>
            ReadOnly = Private,
        }

        /// <summary>所属しているツールボックスアイテムです</summary>
        private CustomizableLogicToolBoxMasterFb m_toolBoxItem;

        /// <summary>対応するツリーノードです</summary>
        private CustomizableLogicMasterFbNode m_tvnMasterFb;

        /// <summary>アクセスレベル</summary>
        private AccessLevels m_eAccessLevel;

        /// <summary>解読パスワード</summary>
        private string m_strPassword = string.Empty;
        
        /// <summary>ファイル形式</summary>
        private CustomizableLogicDef.FileTypes m_eFileType = CustomizableLogicDef.FileTypes.EncriptedFb;

        /// <summary>
        /// ファイルパスを取得します
        /// </summary>
        public string FilePath
        {
            get
            {
                // Rebuilt on every access rather than stored. During a pending rename it therefore
                // points at the path for the new name.
                return CustomizableLogicIni.CSTMINF.GetMasterFBFilePath(Name, FileType);
            }
        }

        /// <summary>
        /// ファンクションブロックのアクセスレベルを取得します
        /// </summary>
        public AccessLevels AccessLevel
        {
            // ReadOnly shares Private's value, so a ReadOnly level compares equal to Private and
            // any check for Private covers both.
            get
            {
                return m_eAccessLevel;
            }
        }

        /// <summary>
        /// ファンクションブロックのパスワードを取得します
        /// </summary>
        public string Password
        {
            get
            {
                return m_strPassword;
            }
        }

        /// <summary>
        /// ファンクションブロックの所属しているツールボックスアイテムを得る／設定します
        /// </summary>
        public CustomizableLogicToolBoxMasterFb ToolBoxItem
        {
            get
            {
                return m_toolBoxItem;
            }

            set
            {
                // Only the reference is stored here; setting it does not change the toolbox item
                // itself.
                m_toolBoxItem = value;
            }
        }

        /// <summary>
        /// ファンクションブロックのツリーノードを取得／設定します
        /// </summary>
        public CustomizableLogicMasterFbNode TreeNode
        {
            get
            {
                return m_tvnMasterFb;
            }

            set
            {
                // Only the reference is stored here; setting it does not change the tree node
                // itself.
                m_tvnMasterFb = value;
            }
        }

        /// <summary>
        /// 図面ファイルタイプを取得／設定します。
        /// </summary>
        public CustomizableLogicDef.FileTypes FileType
        {
            get
            {
                return m_eFileType;
            }
            set
            {
                m_eFileType = value;
            }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public CustomizableLogicMasterFbInfo(bool bCreateNewMaster)
            :
            base(bCreateNewMaster)
        {
        }

        /// <summary>
        /// コピーコンストラクタです。
        /// </summary>
        public CustomizableLogicMasterFbInfo(CustomizableLogicFunctionBlockInfo source)
            :
            base(source)
        {
        }
    }
}
