/*
 * Loads hierarchical XML setting files into object trees and flattens them into lookup
 * dictionaries keyed by signal number. The node classes derive from CustomizableLogicSettingItem:
 * its ReadXml hands each element to an overridden ReadXmlElement through XmlLoopReader, then calls
 * OnReadXmlFinished. Setting files add ReadFromXml, which opens a path and positions the reader on
 * a root tag before reading. Repeated child elements are read by list classes that create one node
 * per subtree, giving input/output files of groups of items, and step-function files of tabs, with
 * blocks holding child blocks. CreateDictionary then walks a tree and registers each item under
 * its number, and two-contact signals under their inverse number as well.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.XPath;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// 設定ファイルのベースクラスです
    /// </summary>
    public abstract class CustomizableLogicSettingItem
    {
        /// <summary>
        /// XMLから情報を読み込むための親メソッドです
        /// </summary>
        /// <param name="xmlReader">XML</param>
        public virtual void ReadXml(XmlReader xmlReader)
        {
            // XmlLoopReader receives the virtual ReadXmlElement as a delegate, so the override of
            // the concrete class handles the elements it is given. Subclasses add fields by
            // overriding that method rather than ReadXml.
            XmlLoopReader.ReadXmlElement(xmlReader, new XmlLoopReader.ReadMethodDelegate(ReadXmlElement));

            // Runs only after element reading has returned, so overrides such as the child block's
            // image building can rely on every field already being read.
            OnReadXmlFinished();
        }

        /// <summary>
        /// XMLの要素を1つ読み込むメソッドです
        /// </summary>
        /// <param name="xmlReader">XML</param>
        protected virtual void ReadXmlElement(XmlReader xmlReader)
        {
        }

        /// <summary>
        /// 読み込み完了時に実行されるメソッドです
        /// </summary>
        protected virtual void OnReadXmlFinished()
        {
        }
    }

    /// <summary>
    /// 設定ファイルのベースクラスです
    /// </summary>
    public abstract class CustomizableLogicSettingFile : CustomizableLogicSettingItem
    {
        /// <summary>
        /// XMLのルートタグ名
        /// </summary>
        protected abstract string XmlRootTag { get; }

        /// <summary>
        /// ファイルから読み込みます
        /// </summary>
        /// <param name="strFilePath">読み込むファイルのパス</param>
        /// <returns>読み込みに成功したかどうか</returns>
        public bool ReadFromXml(string strFilePath)
        {
            // Stays false when the file cannot be opened or parsed, or when the root tag never
            // appears.
            bool bResult = false;
            try
            {
                using (XmlTextReader xmlReader = new XmlTextReader(strFilePath))
                {
                    // With no resolver set, the reader does not fetch external DTDs or entities
                    // referenced by the file.
                    xmlReader.XmlResolver = null;
                    // ReadToFollowing skips forward to the first element with the root tag name,
                    // wherever it is in the document. If there is none, ReadXml is not called and
                    // the method reports failure.
                    if (xmlReader.ReadToFollowing(XmlRootTag))
                    {
                        // The reader sits on the root element here, so ReadXml starts from that
                        // element.
                        ReadXml(xmlReader);
                        bResult = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Any exception thrown while reading, including one from a subclass's ReadXmlElement,
            // is swallowed and the method returns false. The object may then hold whatever was
            // read before the failure.
            return bResult;
        }
    }

    /// <summary>
    /// 入力信号設定／出力信号設定のリスト
    /// </summary>
    /// <typeparam name="TSetting">入力信号設定／出力信号設定</typeparam>
    public abstract class CustomizableLogicSettingItemList<TSetting> : List<TSetting> where TSetting : CustomizableLogicSettingItem
    {
        /// <summary>
        /// 設定オブジェクトを作ります
        /// </summary>
        protected abstract TSetting CreateSetting();

        /// <summary>
        /// XMLから情報を読み込むための親メソッドです
        /// </summary>
        /// <param name="xmlReader">XML</param>
        public void ReadXmlChildren(XmlReader xmlReader)
        {
            // ReadSubtree limits the new reader to the current element and its descendants.
            // Disposing it at the end of the using block leaves the outer reader on that element's
            // end tag, so the caller resumes after this element.
            using (XmlReader childReader = xmlReader.ReadSubtree())
            {
                TSetting setting = CreateSetting();
                // A null from CreateSetting adds nothing, but the subtree is still passed over
                // when the child reader is disposed.
                if (setting != null)
                {
                    setting.ReadXml(childReader);
                    // Settings are appended in document order, which is the order CreateDictionary
                    // later walks them.
                    this.Add(setting);
                }
            }
        }
    }

    /// <summary>
    /// 入力信号設定／出力信号設定
    /// </summary>
    public class CustomizableLogicInOutGroupSettingList : CustomizableLogicSettingItemList<CustomizableLogicInOutGroupSetting>
    {
        /// <summary>ファイルタイプ</summary>
        CustomizableLogicInOutSetting.FileTypes m_eFileType;
        
        /// <summary>
        /// コンストラクタです
        /// </summary>
        /// <param name="eFileType">ファイルタイプ</param>
        public  CustomizableLogicInOutGroupSettingList(CustomizableLogicInOutSetting.FileTypes eFileType)
        {
            // The type is handed to every group built by CreateSetting, which uses it to choose
            // between Input and Output as its item tag.
            m_eFileType = eFileType;
        }

        /// <summary>
        /// 設定オブジェクトを作ります
        /// </summary>
        protected override CustomizableLogicInOutGroupSetting CreateSetting()
        {
            return new CustomizableLogicInOutGroupSetting(m_eFileType);
        }
    }

    /// <summary>
    /// 入力信号設定／出力信号設定
    /// </summary>
    public abstract class CustomizableLogicInOutSetting : CustomizableLogicSettingFile
    {
        /// <summary>
        /// 入出力定義ファイルタイプです
        /// </summary>
        public enum FileTypes : sbyte
        {
            /// <summary>入力信号定義ファイル</summary>
            StepInput,

            /// <summary>出力信号定義ファイル</summary>
            OutputFunction,
        }

        /// <summary>入力信号定義のルート要素を表わします</summary>
        private const string XML_TAG_STEP_INPUT = "StepInput";

        /// <summary>出力信号定義のルート要素を表わします</summary>
        private const string XML_TAG_OUTPUT_FUNCTION = "OutputFunction";

        /// <summary>ファイルタイプ</summary>
        FileTypes m_eFileType;

        /// <summary>グループリスト</summary>
        CustomizableLogicInOutGroupSettingList m_groupList;

        /// <summary>
        /// コンストラクタです
        /// </summary>
        /// <param name="eFileType">ファイルタイプ</param>
        protected CustomizableLogicInOutSetting(FileTypes eFileType)
        {
            m_eFileType = eFileType;
            // The group list is built with the same file type, so groups read from this file look
            // for the child tag that matches the file.
            m_groupList = new CustomizableLogicInOutGroupSettingList(m_eFileType);
        }

        /// <summary>
        /// 設定ファイルの種類を取得します
        /// </summary>
        public FileTypes FileType
        {
            get { return m_eFileType; }
        }

        /// <summary>
        /// 入出力設定グループのリストです
        /// </summary>
        public CustomizableLogicInOutGroupSettingList GroupList
        {
            get { return m_groupList; }
        }

        /// <summary>
        /// XMLのルートタグ名を取得します
        /// </summary>
        protected override string XmlRootTag
        {
            get
            {
                // Any value other than OutputFunction, including StepInput, maps to the StepInput
                // root tag.
                if (m_eFileType != FileTypes.OutputFunction)
                {
                    return XML_TAG_STEP_INPUT;
                }
                else
                {
                    return XML_TAG_OUTPUT_FUNCTION;
                }
            }
        }

        /// <summary>
        /// 入出力設定の辞書を生成します
        /// </summary>
        public CustomizableLogicInOutItemSettingDictionary CreateDictionary()
        {
            CustomizableLogicInOutItemSettingDictionary dictionary = new CustomizableLogicInOutItemSettingDictionary();
            // The "no signal" placeholder is registered first under its own number, so an entry
            // chosen as empty can still be looked up. The indexer overwrites existing keys, so an
            // item read later with the same number replaces the placeholder.
            CustomizableLogicInOutItemSetting itemSetting = CustomizableLogicInOutItemSetting.CreateNone(m_eFileType);
            dictionary[itemSetting.No] = itemSetting;
            // Groups are processed in list order and all add to the same dictionary. For a number
            // present in two groups, the later group's item wins.
            foreach (CustomizableLogicInOutGroupSetting groupSetting in m_groupList)
            {
                groupSetting.CreateDictionary(ref dictionary);
            }

            return dictionary;
        }

        /// <summary>
        /// XMLから情報を読み込むための親メソッドです
        /// </summary>
        /// <param name="xmlReader">XML</param>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            string name = xmlReader.Name;
            // Each Group element is read from its own subtree into a new group. Anything else goes
            // to the base, whose ReadXmlElement does nothing.
            if (name == CustomizableLogicInOutGroupSetting.XML_TAG_GROUP)
            {
                m_groupList.ReadXmlChildren(xmlReader);
            }
            else
            {
                base.ReadXmlElement(xmlReader);
            }
        }
    }

    /// <summary>
    /// 入力信号設定グループ
    /// </summary>
    public class CustomizableLogicInOutGroupSetting : CustomizableLogicSettingItem
    {
        /// <summary>グループを表わします</summary>
        public const string XML_TAG_GROUP = "Group";

        /// <summary>グループ名を表わします</summary>
        private const string XML_TAG_GROUPNAME = "GroupName";

        /// <summary>ファイル種類です</summary>
        CustomizableLogicInOutSetting.FileTypes m_eFileType;

        /// <summary>グループ名称です</summary>
        string m_strGroupName = string.Empty;

        /// <summary>アイテムリストです</summary>
        CustomizableLogicInOutItemSettingList m_itemList = new CustomizableLogicInOutItemSettingList();

        /// <summary>
        /// コンストラクタです
        /// </summary>
        /// <param name="eFileType">ファイル種類</param>
        public CustomizableLogicInOutGroupSetting(CustomizableLogicInOutSetting.FileTypes eFileType)
        {
            // The file type decides which child element name this group treats as an item.
            m_eFileType = eFileType;
        }

        /// <summary>
        /// グループ名称を取得します
        /// </summary>
        public string GroupName
        {
            get { return m_strGroupName; }
        }

        /// <summary>
        /// アイテムリストを取得します
        /// </summary>
        public CustomizableLogicInOutItemSettingList ItemList
        {
            get { return m_itemList; }
        }

        private string ChildXmlTag
        {
            get
            {
                // StepInput files use Input items and OutputFunction files use Output items; any
                // other value also falls to Input.
                if (m_eFileType != CustomizableLogicInOutSetting.FileTypes.OutputFunction)
                {
                    return CustomizableLogicInOutItemSetting.XML_TAG_INPUT;
                }
                else
                {
                    return CustomizableLogicInOutItemSetting.XML_TAG_OUTPUT;
                }
            }
        }

        /// <summary>
        /// 子のアイテムで、辞書を生成します
        /// </summary>
        /// <param name="dictionary">登録先の辞書</param>
        public void CreateDictionary(ref CustomizableLogicInOutItemSettingDictionary dictionary)
        {
            foreach (CustomizableLogicInOutItemSetting itemSetting in m_itemList)
            {
                // The indexer replaces an existing entry instead of throwing, so a repeated number
                // keeps the last item seen.
                dictionary[itemSetting.No] = itemSetting;
                // A two-contact signal is registered twice, so both contact numbers lead to the
                // same object. For an item with No "A" and InverseNo "B", the dictionary gains
                // keys "A" and "B". The TryGetValue overload below then tells which contact a key
                // means.
                if (itemSetting.HasOpenClose)
                {
                    dictionary[itemSetting.InverseNo] = itemSetting;
                }
            }
        }

        /// <summary>
        /// この条件に該当する、アイテム件数を取得します
        /// </summary>
        /// <param name="kisyuInfo">機種情報</param>
        /// <returns>該当するアイテム件数</returns>
        public int GetTargetKisyuItemCount(CustomizableLogicKisyuInfo kisyuInfo)
        {
            // Counts the items whose IsTargetKisyu check passes for kisyuInfo; an empty group
            // gives 0.
            int count = 0;
            foreach (CustomizableLogicInOutItemSetting itemSetting in m_itemList)
            {
                if (itemSetting.IsTargetKisyu(kisyuInfo))
                {
                    ++count;
                }
            }
            return count;
        }

        /// <summary>
        /// XMLから情報を読み込むための親メソッドです
        /// </summary>
        /// <param name="xmlReader">XML</param>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            string name = xmlReader.Name;

            // GroupName is read as text. Elements matching the file type's item tag become items,
            // each read from its own subtree, and everything else goes to the base.
            if (name == XML_TAG_GROUPNAME)
            {
                m_strGroupName = xmlReader.ReadElementString();
            }
            else if (xmlReader.Name == ChildXmlTag)
            {
                m_itemList.ReadXmlChildren(xmlReader);
            }
            else
            {
                base.ReadXmlElement(xmlReader);
            }
        }
    }

    /// <summary>
    /// 入力信号設定
    /// </summary>
    public class CustomizableLogicInOutItemSetting : CustomizableLogicSettingKisyuItem
    {
        /// <summary>入力を表わします</summary>
        public const string XML_TAG_INPUT = "Input";

        /// <summary>出力を表わします</summary>
        public const string XML_TAG_OUTPUT = "Output";

        /// <summary>信号番号を表わします</summary>
        private const string XML_TAG_NO = "No";

        /// <summary>反転信号番号を表わします</summary>
        private const string XML_TAG_INVERSE_NO = "InverseNo";
        
        /// <summary>信号名を表わします</summary>
        private const string XML_TAG_NAME = "Name";
        
        /// <summary>信号種別を表わします</summary>
        private const string XML_TAG_FUNCTION_TYPE = "FunctionType";

        /// <summary>信号番号</summary>
        string m_strNo = string.Empty;
        
        /// <summary>反転信号番号</summary>
        string m_strInverseNo = string.Empty;

        /// <summary>信号名</summary>
        string m_strName = string.Empty;

        /// <summary>信号タイプ</summary>
        CustomizableLogicDef.SignalTypes m_eFunctionType;

        /// <summary>空欄の入力を表わします。「あしかけ関数の入力画面を開き可変入力数を変え　入力端子を０に戻した場合」に使用する</summary>
        public const string INPUT_NO_NONE = "0100";
        /// <summary>空欄の出力を表わします。</summary>
        public const string OUTPUT_NO_NONE = "0100";

        /// <summary>
        /// 信号番号を取得します
        /// </summary>
        public string No
        {
            get { return m_strNo; }
        }

        /// <summary>
        /// 反転信号番号を取得します
        /// </summary>
        public string InverseNo
        {
            get { return m_strInverseNo; }
        }

        /// <summary>
        /// 信号名を取得します
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// 信号種別を取得します
        /// </summary>
        public CustomizableLogicDef.SignalTypes FunctionType
        {
            get { return m_eFunctionType; }
        }

        /// <summary>
        /// 開閉接点であるかどうか
        /// </summary>
        public bool HasOpenClose
        {
            // A null or empty inverse number means the signal has a single contact. This flag
            // controls whether CreateDictionary registers InverseNo and whether the selected text
            // carries an open/close label.
            get { return !string.IsNullOrEmpty(m_strInverseNo); }
        }

        /// <summary>
        /// メニューアイテムに表示するテキストを取得します
        /// </summary>
        public string MenuItemText
        {
            get
            {
                return string.Format(CustomizableLogicResources.Menu_Format, No, Name);
            }
        }

        /// <summary>
        /// メニューアイテムに表示するテキストを取得します（常開）
        /// </summary>
        public string MenuItemNormalOpenText
        {
            get
            {
                // Pairs No with the normal-open label. The normal-close entry below pairs
                // InverseNo with the normal-close label, so each contact of a two-contact signal
                // gets its own menu line.
                return string.Format(CustomizableLogicResources.Menu_Format, No, CustomizableLogicResources.Menu_Normal_Open);
            }
        }

        /// <summary>
        /// メニューアイテムに表示するテキストを取得します（常閉）
        /// </summary>
        public string MenuItemNormalCloseText
        {
            get
            {
                return string.Format(CustomizableLogicResources.Menu_Format, InverseNo, CustomizableLogicResources.Menu_Normal_Close);
            }
        }

        /// <summary>
        /// 常開時、選択されている信号設定テキストを取得します
        /// </summary>
        public string SelectedSignalNormalOpenText
        {
            get
            {
                return string.Format(CustomizableLogicResources.Menu_Format, No, Name);
            }
        }

        /// <summary>
        /// 常閉時、選択されている信号設定テキストを取得します
        /// </summary>
        public string SelectedSignalNormalCloseText
        {
            get
            {
                // Uses the inverse number with the plain name, unlike GetSignalNameText(false),
                // which passes the name through the normal-close format.
                return string.Format(CustomizableLogicResources.Menu_Format, InverseNo, Name);
            }
        }

        /// <summary>
        /// 接点の状態に応じて、信号番号を取得します
        /// </summary>
        public string GetNo(bool bNormalOpen)
        {
            // false selects the inverse number; for a single-contact signal that is an empty
            // string.
            if (bNormalOpen == false)
            {
                return InverseNo;
            }
            return No;
        }

        /// <summary>
        /// 接点区分のテキストを取得します
        /// </summary>
        public string GetOpenCloseText(bool bNormalOpen)
        {
            if (bNormalOpen == false)
            {
                return CustomizableLogicResources.Menu_Normal_Close;
            }
            return CustomizableLogicResources.Menu_Normal_Open;
        }

        /// <summary>
        /// 入出力装置設定アイテムで選択中テキストを取得します
        /// </summary>
        public string GetSelectedSignalText(bool bNormalOpen)
        {
            string strResult = string.Empty;

            // Two-contact signals use a format with a third argument for the open/close label.
            // Single-contact signals use Menu_Format with only the number and name.
            if (HasOpenClose)
            {
                strResult = string.Format(CustomizableLogicResources.SelectedSignal_OpenClose_Format, GetNo(bNormalOpen), Name, GetOpenCloseText(bNormalOpen));
            }
            else
            {
                strResult = string.Format(CustomizableLogicResources.Menu_Format, GetNo(bNormalOpen), Name);
            }

            return strResult;
        }

        /// <summary>
        /// 信号名テキストを取得します
        /// </summary>
        /// <param name="bNormalOpen">常開かどうか</param>
        /// <returns>信号名テキスト</returns>
        public string GetSignalNameText(bool bNormalOpen)
        {
            // 信号名がNameでよければそのままもどす
            if (bNormalOpen)
            {
                // Normal-open returns the bare name, while normal-close passes the name through
                // SignalName_NormalClose_Format.
                return Name;
            }
            return string.Format(CustomizableLogicResources.SignalName_NormalClose_Format, Name);
        }

        /// <summary>
        /// 検索結果表示テキストを取得します
        /// </summary>
        public string GetSearchResultText(bool bNormalOpen)
        {
            // Combines GetNo and GetSignalNameText for the same contact. For example, bNormalOpen
            // false gives the inverse number together with the close-formatted name.
            return string.Format(CustomizableLogicResources.Menu_Format, GetNo(bNormalOpen), GetSignalNameText(bNormalOpen));
        }

        /// <summary>
        /// 何も指定なしを表わすアイテムを生成します
        /// </summary>
        public static CustomizableLogicInOutItemSetting CreateNone(CustomizableLogicInOutSetting.FileTypes eFileType)
        {
            // The object initializer can set private fields because it runs inside the class. The
            // placeholder gets no inverse number, so HasOpenClose is false, and its FunctionType
            // is None.
            return new CustomizableLogicInOutItemSetting()
            {
                m_strNo = eFileType == CustomizableLogicInOutSetting.FileTypes.OutputFunction ? OUTPUT_NO_NONE : INPUT_NO_NONE,
                m_strInverseNo = string.Empty,
                m_strName = CustomizableLogicResources.Menu_None_Name,
                m_eFunctionType = CustomizableLogicDef.SignalTypes.None,
            };
        }

        /// <summary>
        /// 開閉面での入出力を指定するための文字列を作成します
        /// </summary>
        /// <param name="eFileType">ファイルタイプ</param>
        /// <param name="nInOutNo">入出力番号</param>
        public static string GetFbInOutString(CustomizableLogicInOutSetting.FileTypes eFileType, int nInOutNo)
        {
            // Every file type other than OutputFunction uses the input format. nInOutNo goes into
            // the resource format string as given, without adjustment.
            if (eFileType != CustomizableLogicInOutSetting.FileTypes.OutputFunction)
            {
                return string.Format(CustomizableLogicResources.Menu_FunctionBlockInput_Format, nInOutNo);
            }
            else
            {
                return string.Format(CustomizableLogicResources.Menu_FunctionBlockOutput_Format, nInOutNo);
            }
        }

        /// <summary>
        /// 開閉面での入出力を指定するための文字列を作成します
        /// </summary>
        /// <param name="eFileType">ファイルタイプ</param>
        /// <param name="nInOutNo">入出力番号</param>
        public static string GetFbInOutShortString(CustomizableLogicInOutSetting.FileTypes eFileType, int nInOutNo)
        {
            // Same choice as GetFbInOutString, but with the shorter Menu_Input_Format and
            // Menu_Output_Format resources.
            if (eFileType != CustomizableLogicInOutSetting.FileTypes.OutputFunction)
            {
                return string.Format(CustomizableLogicResources.Menu_Input_Format, nInOutNo);
            }
            else
            {
                return string.Format(CustomizableLogicResources.Menu_Output_Format, nInOutNo);
            }
        }

        /// <summary>
        /// XMLから情報を読み込むための親メソッドです
        /// </summary>
        /// <param name="xmlReader">XML</param>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            string name = xmlReader.Name;

            // Each known tag is consumed as text, with FunctionType converted through
            // CustomizableLogicFunc.ToSignalType. Unknown tags go to
            // CustomizableLogicSettingKisyuItem.ReadXmlElement.
            switch (name)
            {
                case XML_TAG_NO:
                    m_strNo = xmlReader.ReadElementString();
                    break;

                case XML_TAG_INVERSE_NO:
                    m_strInverseNo = xmlReader.ReadElementString();
                    break;

                case XML_TAG_NAME:
                    m_strName = xmlReader.ReadElementString();
                    break;

                case XML_TAG_FUNCTION_TYPE:
                    m_eFunctionType = CustomizableLogicFunc.ToSignalType(xmlReader.ReadElementString());
                    break;

                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
    }

    /// <summary>
    /// 入出力設定のリスト
    /// </summary>
    public class CustomizableLogicInOutItemSettingList : CustomizableLogicSettingItemList<CustomizableLogicInOutItemSetting>
    {
        /// <summary>
        /// 設定オブジェクトを作ります
        /// </summary>
        protected override CustomizableLogicInOutItemSetting CreateSetting()
        {
            return new CustomizableLogicInOutItemSetting();
        }
    }

    /// <summary>
    /// 入出力設定の辞書
    /// </summary>
    public class CustomizableLogicInOutItemSettingDictionary : Dictionary<string, CustomizableLogicInOutItemSetting>
    {
        /// <summary>
        /// 指定したキーの値を取得しようと試みます
        /// </summary>
        /// <param name="strNo">キー。取得する値の信号番号を指定します</param>
        /// <param name="itemSetting">値。TryGetValueメソッドから制御が戻ったとき、strNoが見つかった場合はキーの値を、見つからなかった場合は既定値が格納されます</param>
        /// <param name="bNormalOpen">strNoが常開側の信号番号であればtrue</param>
        /// <returns>キーが見つかった場合はtrue以外の場合はfalse</returns>
        public bool TryGetValue(string strNo, out CustomizableLogicInOutItemSetting itemSetting, out bool bNormalOpen)
        {
            // Both outputs are set first because out parameters must be assigned on every path,
            // including a miss.
            itemSetting = null;
            bNormalOpen = false;

            // Overload resolution picks the dictionary's own two-argument TryGetValue here, not
            // this three-argument method.
            bool bResult = TryGetValue(strNo, out itemSetting);
            if (bResult)
            {
                // A hit under the item's No means normal open, and a hit under its InverseNo means
                // normal close. For an item with No "A" and InverseNo "B", looking up "B" returns
                // that item with bNormalOpen false.
                bNormalOpen = (strNo == itemSetting.No);
            }

            return bResult;
        }
    }

    /// <summary>
    /// 入出力設定
    /// </summary>
    public class CustomizableLogicOutputFunction : CustomizableLogicInOutSetting
    {
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public CustomizableLogicOutputFunction()
            :
            base(CustomizableLogicInOutSetting.FileTypes.OutputFunction)
        {
        }
    }

    /// <summary>
    /// 入出力設定
    /// </summary>
    public class CustomizableLogicStepInput : CustomizableLogicInOutSetting
    {
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public CustomizableLogicStepInput()
            :
            base(CustomizableLogicInOutSetting.FileTypes.StepInput)
        {
        }
    }

    /// <summary>
    /// 中継関数設定
    /// </summary>
    public class CustomizableLogicStepFunction : CustomizableLogicSettingFile
    {
        /// <summary>ルート要素を表わします</summary>
        private const string XML_TAG_STEP_FUNCTION = "StepFunction";

        /// <summary>
        /// タブリスト
        /// </summary>
        private CustomizableLogicStepFunctionTabList m_tabList = new CustomizableLogicStepFunctionTabList();

        /// <summary>
        /// タブリストを取得します
        /// </summary>
        public CustomizableLogicStepFunctionTabList TabList
        {
            get { return m_tabList; }
        }

        /// <summary>
        /// XMLのルートタグ名を取得します
        /// </summary>
        protected override string XmlRootTag
        {
            get { return XML_TAG_STEP_FUNCTION; }
        }

        /// <summary>
        /// 設定値の辞書を生成します
        /// </summary>
        public CustomizableLogicStepFunctionChildBlockDictionary CreateDictionary()
        {
            CustomizableLogicStepFunctionChildBlockDictionary dictionary = new CustomizableLogicStepFunctionChildBlockDictionary();
            // Every tab writes into the same dictionary instance, so entries from all tabs end up
            // in one lookup.
            foreach (CustomizableLogicStepFunctionTab tab in m_tabList)
            {
                tab.CreateDictionary(ref dictionary);
            }

            return dictionary;
        }

        /// <summary>
        /// XMLから情報を読み込むための親メソッドです
        /// </summary>
        /// <param name="xmlReader">XML</param>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            string name = xmlReader.Name;
            // Each element with the literal "Function" tag becomes one tab, read from its own
            // subtree.
            if (name == "Function")
            {
                m_tabList.ReadXmlChildren(xmlReader);
            }
            else
            {
                base.ReadXmlElement(xmlReader);
            }
        }
    }

    /// <summary>
    /// ブロック設定
    /// </summary>
    public class CustomizableLogicStepFunctionBlock : CustomizableLogicSettingItem
    {
        /// <summary>ブロックを表わします</summary>
        public const string XML_TAG_BLOCK = "Block";

        /// <summary>グループ化を表わします</summary>
        private const string XML_TAG_BLOCK_GROUPING = "BlockGrouping";

        /// <summary>ブロック名を表わします</summary>
        private const string XML_TAG_BLOCK_NAME = "BlockName";

        /// <summary>グループ化ブロックです</summary>
        bool m_bBlockGrouping;

        /// <summary>ブロック名です</summary>
        string m_strBlockName = string.Empty;
        
        /// <summary>子ブロックのリストです</summary>
        CustomizableLogicStepFunctionChildBlockList m_childBlockList = new CustomizableLogicStepFunctionChildBlockList();

        /// <summary>
        /// グループ化ブロックかどうかを取得します
        /// </summary>
        public bool BlockGrouping
        {
            get { return m_bBlockGrouping; }
        }

        /// <summary>
        /// ブロック名称を取得します
        /// </summary>
        public string BlockName
        {
            get { return m_strBlockName; }
        }

        /// <summary>
        /// 子ブロックのリストを取得します
        /// </summary>
        public CustomizableLogicStepFunctionChildBlockList ChildBlockList
        {
            get { return m_childBlockList; }
        }

        /// <summary>
        /// 子ブロックで、辞書を生成します
        /// </summary>
        /// <param name="dictionary">登録先の辞書</param>
        public void CreateDictionary(ref CustomizableLogicStepFunctionChildBlockDictionary dictionary)
        {
            // Keys are the child blocks' signal numbers, and a repeated number keeps the last
            // child block read.
            foreach (CustomizableLogicStepFunctionChildBlock itemSetting in m_childBlockList)
            {
                dictionary[itemSetting.No] = itemSetting;
            }
        }

        /// <summary>
        /// XMLから情報を読み込むための親メソッドです
        /// </summary>
        /// <param name="xmlReader">XML</param>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            string name = xmlReader.Name;
            switch (name)
            {
                case XML_TAG_BLOCK_GROUPING:
                    // The text is converted with ConversionFunc.toBool, with false passed as its
                    // second argument.
                    m_bBlockGrouping = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;

                case XML_TAG_BLOCK_NAME:
                    m_strBlockName = xmlReader.ReadElementString();
                    break;

                // Each ChildBlock element becomes a new child block read from its own subtree.
                case CustomizableLogicStepFunctionChildBlock.XML_TAG_CHILD_BLOCK:
                    m_childBlockList.ReadXmlChildren(xmlReader);
                    break;

                default:
                    base.ReadXmlElement(xmlReader);
                    break;
            }
        }
    }

    /// <summary>
    /// ブロック設定のリスト
    /// </summary>
    public class CustomizableLogicStepFunctionBlockList : CustomizableLogicSettingItemList<CustomizableLogicStepFunctionBlock>
    {
        /// <summary>
        /// 設定オブジェクトを作ります
        /// </summary>
        protected override CustomizableLogicStepFunctionBlock CreateSetting()
        {
            return new CustomizableLogicStepFunctionBlock();
        }
    }

    /// <summary>
    /// 子ブロック設定
    /// </summary>
    public class CustomizableLogicStepFunctionChildBlock : CustomizableLogicSettingKisyuItem
    {
        /// <summary>パラメータ１を表わします</summary>
        const string PARAMETER_U04 = "U04";

        /// <summary>パラメータ２を表わします</summary>
        const string PARAMETER_U05 = "U05";

        /// <summary>子ブロックを表わします</summary>
        public const string XML_TAG_CHILD_BLOCK = "ChildBlock";

        /// <summary>信号番号を表わします</summary>
        private const string XML_TAG_NO = "No";

        /// <summary>ブロック名を表わします</summary>
        private const string XML_TAG_NAME = "Name";

        /// <summary>コメントを表わします</summary>
        private const string XML_TAG_COMMENT = "Comment";

        /// <summary>左画像ファイルパスを表わします</summary>
        private const string XML_TAG_LEFT_PICS = "LeftPics";

        /// <summary>右画像ファイルパスを表わします</summary>
        private const string XML_TAG_RIGHT_PICS = "RightPics";

        /// <summary>Ｕ０２入力信号種別を表わします</summary>
        private const string XML_TAG_U02_INPUT_TYPE = "U02InputType";

        /// <summary>Ｕ０３入力信号種別を表わします</summary>
        private const string XML_TAG_U03_INPUT_TYPE = "U03InputType";

        /// <summary>出力信号種別を表わします</summary>
        private const string XML_TAG_OUTPUT_TYPE = "OutputType";

        /// <summary>タイマーカウント表示か否かを表わします</summary>
        private const string XML_TAG_TIMER_COUNT = "TimerCount";

        /// <summary>カスタムプロパティ種類を表わします</summary>
        private const string XML_TAG_CUSTOM_PROPERTY_TYPE = "CustomPropertyType";

        /// <summary>Ｕ０２からＵ０３一方向の接続またはコントロールを表わします</summary>
        private const string XML_TAG_WRITE_U02_TO_U03 = "WriteU02ToU03";

        /// <summary>説明を表わします</summary>
        private const string XML_TAG_EXPLANATION = "Explanation";

        /// <summary>信号番号</summary>
        string m_strNo = string.Empty;

        /// <summary>ブロック名</summary>
        string m_strName = string.Empty;

        /// <summary>コメント</summary>
        string m_strComment = string.Empty;

        /// <summary>左画像ファイルパス</summary>
        string m_strLeftPics = string.Empty;

        /// <summary>右画像ファイルパス</summary>
        string m_strRightPics = string.Empty;

        /// <summary>Ｕ０２入力信号</summary>
        CustomizableLogicDef.SignalTypes m_eU02InputType;

        /// <summary>Ｕ０３入力信号</summary>
        CustomizableLogicDef.SignalTypes m_eU03InputType;

        /// <summary>パラメータ１</summary>
        CustomizableLogicStepFunctionParameter m_u04 = new CustomizableLogicStepFunctionParameter(PARAMETER_U04);

        /// <summary>パラメータ２</summary>
        CustomizableLogicStepFunctionParameter m_u05 = new CustomizableLogicStepFunctionParameter(PARAMETER_U05);

        /// <summary>出力信号</summary>
        CustomizableLogicDef.SignalTypes m_eOutputType;

        /// <summary>タイマーカウント表示か否か</summary>
        bool m_bTimerCount;

        /// <summary>カスタムプロパティ種類</summary>
        CustomPropertyTypes m_eCustomPropertyType;

        /// <summary>画像</summary>
        Image m_image;

        /// <summary>Ｕ０２からＵ０３一方向の接続またはコントロールかどうか</summary>
        bool m_bWriteU02ToU03;

        /// <summary>説明</summary>
        string m_strExplanation = string.Empty;

        /// <summary>
        /// カスタムプロパティ種類です
        /// </summary>
        public enum CustomPropertyTypes : sbyte
        {
            /// <summary>なし</summary>
            Normal,
            
            /// <summary>変換器</summary>
            Conversion,

            /// <summary>機能コード読取り</summary>
            FunctionCodeRead,

            /// <summary>機能コード書込み</summary>
            FunctionCodeWrite,

            /// <summary>機能コード切替え</summary>
            FunctionCodeSwitch,

            /// <summary>ＰＩＤダンサー周波数演算</summary>
            PidDancerOutputGainFrequency,

            /// <summary>リニア変換</summary>
            LinearConversion,

            /// <summary>可変リミッタ</summary>
            VariableLimiter,

            /// <summary>
            /// Has no explicit value, so by declaration order it is 8, the number a
            /// CustomPropertyType element must hold to select it.
            /// </summary>
            Selection3,

            /// <summary>
            /// By the same ordering it is 9.
            /// </summary>
            Selection4,
        }

        /// <summary>
        /// 信号番号を取得します
        /// </summary>
        public string No
        {
            get { return m_strNo; }
        }

        /// <summary>
        /// 信号名を取得します
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// 左イメージパス名を取得します
        /// </summary>
        public string LeftPicsFullPath
        {
            get
            {
                // A relative LeftPics value is resolved against the application's startup folder.
                // An empty value yields the folder itself, which File.Exists reports as absent, so
                // no left image is used.
                return Path.Combine(Application.StartupPath, m_strLeftPics);
            }
        }

        /// <summary>
        /// 右イメージパス名を取得します
        /// </summary>
        public string RightPicsFullPath
        {
            get
            {
                // Resolved the same way as the left path, so an empty RightPics value also leaves
                // out the right image.
                return Path.Combine(Application.StartupPath, m_strRightPics);
            }
        }

        /// <summary>
        /// Ｕ０２入力信号を取得します
        /// </summary>
        public CustomizableLogicDef.SignalTypes U02InputType
        {
            get { return m_eU02InputType; }
        }

        /// <summary>
        /// Ｕ０３入力信号を取得します
        /// </summary>
        public CustomizableLogicDef.SignalTypes U03InputType
        {
            get { return m_eU03InputType; }
        }

        /// <summary>
        /// ブロックのＵ０４を取得します
        /// </summary>
        public CustomizableLogicStepFunctionParameter U04
        {
            get { return m_u04; }
        }

        /// <summary>
        /// ブロックのＵ０５を取得します
        /// </summary>
        public CustomizableLogicStepFunctionParameter U05
        {
            get { return m_u05; }
        }

        /// <summary>
        /// 出力信号を取得します
        /// </summary>
        public CustomizableLogicDef.SignalTypes OutputType
        {
            get { return m_eOutputType; }
        }

        /// <summary>
        /// タイマーカウント表示か否かを取得します
        /// </summary>
        public bool TimerCount
        {
            get { return m_bTimerCount; }
        }
        
        /// <summary>
        /// 画像を取得します
        /// </summary>
        public Image Image
        {
            get { return m_image; }
        }

        /// <summary>
        /// 入力数を取得します
        /// </summary>
        public int InputCount
        {
            get
            {
                // Counts the U02 and U03 inputs whose type is not None, giving 0, 1 or 2. A block
                // with only U02 typed yields 1.
                int count = 0;
                if (m_eU02InputType != CustomizableLogicDef.SignalTypes.None)
                {
                    ++count;
                }
                if (m_eU03InputType != CustomizableLogicDef.SignalTypes.None)
                {
                    ++count;
                }
                return count;
            }
        }

        /// <summary>
        /// 出力数を取得します
        /// </summary>
        public int OutputCount
        {
            get
            {
                // Gives 0 or 1, depending on whether an output signal type other than None is set.
                int count = 0;
                if (m_eOutputType != CustomizableLogicDef.SignalTypes.None)
                {
                    ++count;
                }
                return count;
            }
        }

        /// <summary>
        /// ツールチップテキストを取得します
        /// </summary>
        public string ToolTipText
        {
            get
            {
                // An empty comment falls back to the block name.
                if (string.IsNullOrEmpty(m_strComment))
                {
                    return m_strName;
                }
                return m_strComment;
            }
        }

        /// <summary>
        /// カスタムプロパティ種類を取得します
        /// </summary>
        public CustomPropertyTypes CustomPropertyType
        {
            get { return m_eCustomPropertyType; }
        }

        /// <summary>
        /// Ｕ０２からＵ０３一方向の接続またはコントロールを取得します
        /// </summary>
        public bool WriteU02ToU03
        {
            get { return m_bWriteU02ToU03; }
        }

        /// <summary>
        /// 説明を取得します
        /// </summary>
        public string Explanation
        {
            get { return m_strExplanation; }
        }

        /// <summary>
        /// 接続部での定義を取得します
        /// </summary>
        /// <param name="nConnectIndex">接続部のインデックス</param>
        /// <returns>入力信号種別</returns>
        public CustomizableLogicDef.SignalTypes GetInputType(int nConnectIndex)
        {
            CustomizableLogicDef.SignalTypes eSignalTypes = CustomizableLogicDef.SignalTypes.None;
            // Connection index 0 maps to U02 and index 1 maps to U03. Any other index, including a
            // negative one, returns None.
            switch (nConnectIndex)
            {
                case 0:
                    eSignalTypes = m_eU02InputType;
                    break;
                case 1:
                    eSignalTypes = m_eU03InputType;
                    break;
            }
            return eSignalTypes;
        }

        /// <summary>
        /// XMLから情報を読み込むための親メソッドです
        /// </summary>
        /// <param name="xmlReader">XML</param>
        protected override void ReadXmlElement(XmlReader xmlReader)
        {
            string name = xmlReader.Name;
            switch (name)
            {
                case XML_TAG_NO:
                    m_strNo = xmlReader.ReadElementString();
                    break;

                case XML_TAG_NAME:
                    m_strName = xmlReader.ReadElementString();
                    break;

                case XML_TAG_COMMENT:
                    m_strComment = xmlReader.ReadElementString();
                    break;

                case XML_TAG_LEFT_PICS:
                    m_strLeftPics = xmlReader.ReadElementString();
                    break;

                case XML_TAG_RIGHT_PICS:
                    m_strRightPics = xmlReader.ReadElementString();
                    break;

                case XML_TAG_U02_INPUT_TYPE:
                    m_eU02InputType = CustomizableLogicFunc.ToSignalType(xmlReader.ReadElementString());
                    break;

                case XML_TAG_U03_INPUT_TYPE:
                    m_eU03InputType = CustomizableLogicFunc.ToSignalType(xmlReader.ReadElementString());
                    break;
                
                case XML_TAG_OUTPUT_TYPE:
                    m_eOutputType = CustomizableLogicFunc.ToSignalType(xmlReader.ReadElementString());
                    break;

                case XML_TAG_TIMER_COUNT:
                    m_bTimerCount = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;

                case XML_TAG_CUSTOM_PROPERTY_TYPE:
                    // The integer is cast straight to the enum, so the stored number follows the
                    // declaration order: Normal is 0 and VariableLimiter is 7.
                    m_eCustomPropertyType = (CustomPropertyTypes)ConversionFunc.toInt(xmlReader.ReadElementString(), (int)CustomPropertyTypes.Normal);
                    break;

                case XML_TAG_WRITE_U02_TO_U03:
                    m_bWriteU02ToU03 = ConversionFunc.toBool(xmlReader.ReadElementString(), false);
                    break;
                    
                case XML_TAG_EXPLANATION:
                    m_strExplanation = xmlReader.ReadElementString();
                    break;

                default:
                    // Tags not handled above are offered to U04 first, and to U05 only if U04
                    // returns false, because && stops at the first true. Only when both return
                    // false does the base class receive the element.
                    if (m_u04.ReadXmlElement(xmlReader) == false
                        && m_u05.ReadXmlElement(xmlReader) == false)
                    {
                        base.ReadXmlElement(xmlReader);
                    }
                    break;
            }
        }

        /// <summary>
        /// 読み込み完了時に実行されるメソッドです
        /// </summary>
        protected override void OnReadXmlFinished()
        {

            // Any failure, such as an unreadable image file, is swallowed. m_image then keeps
            // whatever was last assigned: the blank canvas, or null if the canvas could not be
            // created.
            try
            {
                // Cleared first so that rebuilding does not keep a previous picture.
                m_image = null;

                // ビットマップ作る
                m_image = new Bitmap(100, 60);

                if (File.Exists(LeftPicsFullPath)
                    && File.Exists(RightPicsFullPath))
                {
                    // Each picture is drawn at its own size from its anchor point, so anything
                    // extending past the 100×60 canvas is clipped.
                    using (Graphics g = Graphics.FromImage(m_image))
                    {
                        g.DrawImage(Image.FromFile(LeftPicsFullPath), Point.Empty);
                        g.DrawImage(Image.FromFile(RightPicsFullPath), new Point(50, 0));
                    }
                }
                else if (File.Exists(LeftPicsFullPath))
                {
                    // With only one file present, its image replaces the canvas entirely and keeps
                    // its own dimensions.
                    m_image = Image.FromFile(LeftPicsFullPath);
                }
                else if (File.Exists(RightPicsFullPath))
                {
                    m_image = Image.FromFile(RightPicsFullPath);
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
