/*
 * Holds state shared by every editor form: a tree-operation GUID, copy/paste flags, ID counters, a
 * clipboard, signal settings read from XML files, node and connector images, a registry of
 * MasterFb headers, and function code collections cached per model DSP file. LoadSetting reads the
 * settings files and builds lookup dictionaries from them, and the Get/Find methods then read
 * those dictionaries by step or item number. OpenFuncCodeCollection fills two caches keyed by DSP
 * file name: the wrapped collection and the function code lists derived from it.
 * CloseFuncCodeCollection removes cache entries that no open form still uses. All members are
 * static, so every form reads and changes the same objects.
 */
using CommonParts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ALRIRIO
{
    public static class CustomizableLogicGlobal
    {
        ///////////////////////////////////////////
        // field and property

        // 操作共通
        private static string m_strTreeOperationGuid = Guid.NewGuid().ToString();	// ツリー操作用GUID

        /// <summary>
        /// These flags are only stored and returned through the TreeNodeCopyPaste and
        /// FbSymbolCopyPaste properties. No method in this class reads them.
        /// </summary>
        private static bool m_bTreeNodeCopyPaste = false;       // ツリーノードコピー・貼り付けフラグ（外部操作用）
        private static bool m_bFbSymbolCopyPaste = false;       // FBシンボルコピー・貼り付けフラグ（外部操作用）

        ///////////////////////////////////////////
        // 各IDマネージャー（ノードID, シンボルID, ラインID）

        private static CustomizableLogicIdManager m_formNo = new CustomizableLogicIdManager(0, int.MaxValue);
        /// <summary>
        /// The parameterless constructor starts at -1, so the first GetNext returns 0. These
        /// counters are capped only at long.MaxValue, while m_formNo is capped at int.MaxValue.
        /// </summary>
        private static CustomizableLogicIdManager m_nodeId = new CustomizableLogicIdManager();          // ノードID
        private static CustomizableLogicIdManager m_symbolId = new CustomizableLogicIdManager();        // シンボルID
        private static CustomizableLogicIdManager m_lLineID = new CustomizableLogicIdManager();     // ラインID

        /// <summary>
        /// Read-only. The value changes only when UpdateTreeOperationGuid replaces it.
        /// </summary>
        public static string TreeOperationGuid
        {
            get { return m_strTreeOperationGuid; }
        }
        public static bool TreeNodeCopyPaste
        {
            get { return m_bTreeNodeCopyPaste; }
            set { m_bTreeNodeCopyPaste = value; }
        }
        public static bool FbSymbolCopyPaste
        {
            get { return m_bFbSymbolCopyPaste; }
            set { m_bFbSymbolCopyPaste = value; }
        }
        /// <summary>
        /// These properties return the manager objects themselves. A caller's GetNext or Reset call
        /// therefore moves the counter that every other form also uses.
        /// </summary>
        public static CustomizableLogicIdManager NodeId
        {
            get { return m_nodeId; }
        }
        public static CustomizableLogicIdManager SymbolId
        {
            get { return m_symbolId; }
        }
        public static CustomizableLogicIdManager LineId
        {
            get { return m_lLineID; }
        }


        ///////////////////////////////////////////
        // クリップボード管理

        private static CustomizableLogicClipboard m_clipboard = new CustomizableLogicClipboard();
        /// <summary>
        /// A single clipboard instance is shared by all forms.
        /// </summary>
        public static CustomizableLogicClipboard Clipboard
        {
            get { return m_clipboard; }
        }


        //シグナル管理用
        private static CustomizableLogicStepFunction m_stepFunction = new CustomizableLogicStepFunction();                 // ステップファンクション
        /// <summary>
        /// Null until LoadStepFunction succeeds. Each successful load rebuilds it from
        /// m_stepFunction. A failed load leaves the previous dictionary in place.
        /// </summary>
        private static CustomizableLogicStepFunctionChildBlockDictionary m_stepFunctionChildBlockDictionary = null;       // ステップファンクション子ブロック辞書

        /// <summary>
        /// The static constructor adds exactly two keys, StepInput and OutputFunction. Indexing
        /// with any other FileTypes value throws KeyNotFoundException.
        /// </summary>
        private static Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutSetting> m_inoutSetting = new Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutSetting>();        // 入出力装置
        /// <summary>
        /// Starts empty. LoadInOutSetting adds an entry for a file type only after that type's XML
        /// file has been read successfully.
        /// </summary>
        private static Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutItemSettingDictionary> m_inoutItemDictionary = new Dictionary<CustomizableLogicInOutSetting.FileTypes, CustomizableLogicInOutItemSettingDictionary>();           // 入出力装置アイテム辞書

        private static CustomizableLogicOutputOperation m_outputOperation = new CustomizableLogicOutputOperation();                             // 出力設定
        /// <summary>
        /// Null until LoadOutputOperation succeeds. GetOutputSetting reads it keyed by step number.
        /// </summary>
        private static CustomizableLogicOutputOperationOutputDictionary m_outputOperationOutputDictionary = null;

        /// <summary>
        /// Runs before any static member is first used. It stores the concrete subclasses so that
        /// the `as` casts in StepInput and OutputFunction return these instances and not null.
        /// </summary>
        static CustomizableLogicGlobal()
        {
            m_inoutSetting[CustomizableLogicInOutSetting.FileTypes.StepInput] = new CustomizableLogicStepInput();
            m_inoutSetting[CustomizableLogicInOutSetting.FileTypes.OutputFunction] = new CustomizableLogicOutputFunction();
        }
        public static CustomizableLogicStepFunction StepFunction
        {
            get { return m_stepFunction; }
        }
        public static CustomizableLogicStepInput StepInput
        {
            get { return m_inoutSetting[CustomizableLogicInOutSetting.FileTypes.StepInput] as CustomizableLogicStepInput; }
        }
        public static CustomizableLogicOutputFunction OutputFunction
        {
            get { return m_inoutSetting[CustomizableLogicInOutSetting.FileTypes.OutputFunction] as CustomizableLogicOutputFunction; }
        }


        //////////////////////////////////////////////////////////////////////////
        // 画像
        private static Dictionary<CustomizableLogicDef.InOutTypes, Image> m_inoutImageDictionary = new Dictionary<CustomizableLogicDef.InOutTypes, Image>();          // IN/OUTノード画像
        /// <summary>
        /// Filled by LoadFixedImage. An entry can hold null when its image file is missing, because
        /// LoadImage returns null in that case.
        /// </summary>
        private static Dictionary<CustomizableLogicDef.BranchTypes, Image> m_branchImageDictionary = new Dictionary<CustomizableLogicDef.BranchTypes, Image>();        // 分岐ノード画像
        /// <summary>
        /// Two-level lookup: the connector colour selects a BoolDictionary, and the normal-open
        /// flag then selects one of the two bitmaps in it.
        /// </summary>
        private static Dictionary<CustomizableLogicDef.ConnectorImages, BoolDictionary<Image>> m_lineConnectorImageDictionary = new Dictionary<CustomizableLogicDef.ConnectorImages, BoolDictionary<Image>>();   // 線コネクタ画像


        //////////////////////////////////////////////////////////////////////////
        // MasterFb
        private static List<CustomizableLogicMasterFbInfo> m_masterFbList = new List<CustomizableLogicMasterFbInfo>();                // MasterFbリスト
        /// <summary>
        /// Mirrors m_masterFbList and is keyed by MasterGuid. RegistMasterFb and DeleteMasterFb
        /// update both collections together.
        /// </summary>
        private static Dictionary<string, CustomizableLogicMasterFbInfo> m_masterFbDictionary = new Dictionary<string, CustomizableLogicMasterFbInfo>();   // MasterFb辞書

        /// <summary>
        /// Returns the live list. Adding or removing through it does not update
        /// m_masterFbDictionary, so registration has to go through RegistMasterFb to keep the two
        /// collections consistent.
        /// </summary>
        public static List<CustomizableLogicMasterFbInfo> MasterFbList
        {
            get { return m_masterFbList; }
        }


        //////////////////////////////////////////////////////////////////////////
        // ファンクションコード

        private static WrapFuncCodeCollection m_funcCodeCollection = null;      // ダイアログで使用するファンクションコードコレクション
        /// <summary>
        /// Uses CurrentCultureIgnoreCase, so DSP file names that differ only in letter case share
        /// one entry. Each value wraps the shared m_funcCodeCollection as it was when
        /// OpenFuncCodeCollection created the wrapper.
        /// </summary>
        private static Dictionary<string, CustomizableLogicWrapFuncCodeCollection> m_kisyuFuncCodeCollection = new Dictionary<string, CustomizableLogicWrapFuncCodeCollection>(StringComparer.CurrentCultureIgnoreCase);	     // 機種Dsp毎のファンクションコードコレクション

        /// <summary>
        /// Maps each custom property type to the function code list that type may use. One instance
        /// exists per DSP file.
        /// </summary>
        private class CustomizableLogicFunctionCodePropertyListDictionary : Dictionary<CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes, CustomizableLogicFunctionCodePropertyList>
        {
            /// <summary>
            /// Builds a new list from the whole collection on every call and stores it under
            /// eCustomProperty. Any exception, including a null kisyuIni for the write or switch
            /// case, is caught and reported as false.
            /// </summary>
            public bool Set(CustomizableLogicKisyuIni kisyuIni, CustomizableLogicWrapFuncCodeCollection funcCodeCollection, CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes eCustomProperty)
            {
                bool bResult = false;

                try
                {
                    // ファンクションコードリストを作成
                    CustomizableLogicFunctionCodePropertyList funcCodePropertyList = new CustomizableLogicFunctionCodePropertyList();
                    funcCodePropertyList.CreateListFromFuncCodeCollection(funcCodeCollection);

                    switch (eCustomProperty)
                    {
                        // The read list keeps every function code in the collection.
                        case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
                            this[eCustomProperty] = funcCodePropertyList;
                            break;
                        case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
                            // The write list is narrowed with RemoveFunctionCodeWithoutList, using
                            // the model ini's SpecialFunctionCodeWriteList.
                            funcCodePropertyList.RemoveFunctionCodeWithoutList(kisyuIni.SpecialFunctionCodeWriteList.SpecialFunctionCodeList);
                            this[eCustomProperty] = funcCodePropertyList;
                            break;
                        case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
                            // The switch list is narrowed the same way, using
                            // SpecialFunctionCodeSwitchList.
                            funcCodePropertyList.RemoveFunctionCodeWithoutList(kisyuIni.SpecialFunctionCodeSwitchList.SpecialFunctionCodeList);
                            this[eCustomProperty] = funcCodePropertyList;
                            break;
                        // Other property types store nothing. The ContainsKey check below then
                        // reports false, unless an earlier call already stored that key.
                        default:
                            break;
                    }
                    // Success means the key is now present, not that the list has any entries.
                    bResult = ContainsKey(eCustomProperty);
                }
                catch
                {
                }

                return bResult;
            }
        }
        /// <summary>
        /// Keyed by getOpenDspFile() using the default ordinal comparer, which is case-sensitive,
        /// unlike m_kisyuFuncCodeCollection.
        /// </summary>
        private class CustomizableLogicFunctionCodePropertyListKisyuDictionary : Dictionary<string, CustomizableLogicFunctionCodePropertyListDictionary>
        {
            /// <summary>
            /// Returns false without registering anything when the ini lookup returns null, when
            /// any of the three Set calls fails, or when an exception is thrown.
            /// </summary>
            public bool Set(CustomizableLogicKisyuInfo kisyuInfo, CustomizableLogicWrapFuncCodeCollection funcCodeCollection)
            {
                bool bResult = false;

                try
                {
                    // The model ini supplies the special write and switch lists used to narrow the
                    // collection.
                    CustomizableLogicKisyuIni kisyuIni = CustomizableLogicIni.KISYU.GetIni(kisyuInfo);
                    if (kisyuIni != null)
                    {
                        CustomizableLogicFunctionCodePropertyListDictionary newPropertyListDictionary = new CustomizableLogicFunctionCodePropertyListDictionary();

                        // 読み込みで使用できるファンクションコードリスト
                        if (!newPropertyListDictionary.Set(kisyuIni, funcCodeCollection, CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead))
                        {
                            // Returns early, so a dictionary with only some of its lists is never
                            // registered. An entry already stored under the same DSP file stays
                            // untouched.
                            return false;
                        }
                        // 書込みダイアログで使用できるファンクションコードリスト
                        if (!newPropertyListDictionary.Set(kisyuIni, funcCodeCollection, CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite))
                        {
                            return false;
                        }
                        // ファンクションスイッチで使用できるファンクションコードリスト
                        if (!newPropertyListDictionary.Set(kisyuIni, funcCodeCollection, CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch))
                        {
                            return false;
                        }

                        // 登録
                        this[funcCodeCollection.getOpenDspFile()] = newPropertyListDictionary;
                        // The dictionary is registered only after all three lists were built.
                        // Storing under an existing key replaces the old entry.
                        bResult = ContainsKey(funcCodeCollection.getOpenDspFile());
                    }
                }
                catch
                {
                }

                return bResult;
            }
        }
        /// <summary>
        /// Entries are added by OpenFuncCodeCollection and removed by
        /// CloseFuncCodeCollection(CustomizableLogicForm) when their DSP file is no longer used.
        /// </summary>
        private static CustomizableLogicFunctionCodePropertyListKisyuDictionary m_kisyuCustomFuncCodeDictionary = new CustomizableLogicFunctionCodePropertyListKisyuDictionary();	// 機種Dsp毎のカスタムプロパティリスト用ファンクションコードリスト




        ///////////////////////////////////////////
        // メソッド

        #region 全体
        /// <summary>
        /// ツリー操作用GUID作成
        /// </summary>
        public static string UpdateTreeOperationGuid()
        {
            // Replaces the shared GUID. From then on TreeOperationGuid returns the new value in
            // every form.
            m_strTreeOperationGuid = Guid.NewGuid().ToString();

            return m_strTreeOperationGuid;
        }

        /// <summary>
        /// 次の画面番号 取得
        /// （既定のプロジェクト名で開いている画面がない番号を返す）
        /// </summary>
        /// <returns>画面番号</returns>
        public static long GetNextMdiFormNo()
        {
            long lFormNo = m_formNo.GetNext();
            // Numbers whose default project name already belongs to an open form are skipped. With
            // m_formNo starting at 0 the first call yields 1, and after int.MaxValue the counter
            // wraps back to 1.
            while (CustomizableLogicForm.FindFormByFileName(CustomizableLogicFunc.GetDefaultProjctName(lFormNo), null) != null)
            {
                lFormNo = m_formNo.GetNext();
            }

            return lFormNo;
        }
        #endregion

        #region 各信号設定
        /// <summary>
        /// 全ての設定ファイル読み込み
        /// </summary>
        public static bool LoadSetting()
        {
            // Uses &= so every loader runs even after an earlier one fails, and each failure shows
            // its own message. For example, if the step function file fails but the others load,
            // the in/out and output settings are still available and the method returns false.
            bool bResult = true;

            /* StepFunction */   
            bResult &= LoadStepFunction();

            /* 入出力装置 */
            bResult &= LoadInOutSetting(CustomizableLogicInOutSetting.FileTypes.StepInput, CustomizableLogicIni.SIGNALINF.GetStepInputFilePath());
            bResult &= LoadInOutSetting(CustomizableLogicInOutSetting.FileTypes.OutputFunction, CustomizableLogicIni.SIGNALINF.GetOutputFunctionFilePath());

            /* 出力設定 */
            bResult &= LoadOutputOperation();

            return bResult;
        }

        /// <summary>
        /// ステップファンクション 読み込み
        /// </summary>
        /// <returns>読み込み成功・失敗</returns>
        private static bool LoadStepFunction()
        {
            // The path is looked up again for the failure message below, so the message names the
            // same file that was read.
            bool bResult = m_stepFunction.ReadFromXml(CustomizableLogicIni.SIGNALINF.GetStepFunctionFilePath());
            if (bResult)
            {
                // The child-block dictionary is rebuilt only from a successful read, so lookups
                // never see data from a half-read file.
                m_stepFunctionChildBlockDictionary = m_stepFunction.CreateDictionary();
            }
            else
            {
                CustomizableLogicMsgBox.ShowFileReadFailed(CustomizableLogicIni.SIGNALINF.GetStepFunctionFilePath());
            }

            return bResult;
        }

        /// <summary>
        /// 入出力設定 読み込み
        /// </summary>
        /// <param name="eFileType">ファイル種別</param>
        /// <param name="strFilePath">ファイルパス</param>
        /// <returns>読み込み成功・失敗</returns>
        private static bool LoadInOutSetting(CustomizableLogicInOutSetting.FileTypes eFileType, string strFilePath)
        {
            // Only StepInput and OutputFunction exist in m_inoutSetting. Any other file type
            // throws here before anything is read.
            bool bResult = m_inoutSetting[eFileType].ReadFromXml(strFilePath);
            if (bResult)
            {
                // This is stored per file type. FindInOutSettingItem returns false for a type
                // that has not been loaded successfully.
                m_inoutItemDictionary[eFileType] = m_inoutSetting[eFileType].CreateDictionary();
            }
            else
            {
                CustomizableLogicMsgBox.ShowFileReadFailed(strFilePath);
            }

            return bResult;
        }

        /// <summary>
        /// 出力設定 読み込み
        /// </summary>
        /// <returns>読み込み成功・失敗</returns>
        private static bool LoadOutputOperation()
        {
            // Same pattern as LoadStepFunction: the dictionary is rebuilt on success, and on
            // failure the message names the path and the old dictionary is kept.
            bool bResult = m_outputOperation.ReadFromXml(CustomizableLogicIni.SIGNALINF.GetOutputOperationFilePath());
            if (bResult)
            {
                m_outputOperationOutputDictionary = m_outputOperation.CreateDictionary();
            }
            else
            {
                CustomizableLogicMsgBox.ShowFileReadFailed(CustomizableLogicIni.SIGNALINF.GetOutputOperationFilePath());
            }

            return bResult;
        }

        /// <summary>
        /// ステップファンクション 子ブロック取得
        /// </summary>
        /// <param name="strStepFunctionNo">ステップファンクション番号</param>
        public static CustomizableLogicStepFunctionChildBlock GetStepFunctionChildBlock(string strStepFunctionNo)
        {
            // Looks up the child block by step function number string in the dictionary built by
            // LoadStepFunction.
            return CommonParts.CommonFunc.GetValueSafety<string, CustomizableLogicStepFunctionChildBlock>(m_stepFunctionChildBlockDictionary, strStepFunctionNo);
        }

        /// <summary>
        /// 入出力設定 取得
        /// </summary>
        public static CustomizableLogicInOutSetting GetInOutSetting(CustomizableLogicInOutSetting.FileTypes eFileType)
        {
            // Uses the plain indexer, so a file type not added by the static constructor throws
            // KeyNotFoundException instead of returning null.
            return m_inoutSetting[eFileType];
        }

        /// <summary>
        /// 入出力設定アイテム 検索
        /// </summary>
        /// <param name="strInOutNo">入出力設定番号</param>
        /// <param name="itemSetting">入出力設定アイテム</param>
        /// <returns>入出力設定アイテム検索結果</returns>
        public static bool FindInOutSettingItem(CustomizableLogicInOutSetting.FileTypes eFileType, string strInOutNo, out CustomizableLogicInOutItemSetting itemSetting, out bool bNormalOpen)
        {
            // The out values are reset first, so they are null and false whenever the file type
            // has no dictionary.
            itemSetting = null;
            bNormalOpen = false;

            CustomizableLogicInOutItemSettingDictionary itemDictionary = null;
            // The && chain stops early: an unloaded file type or a null dictionary returns false
            // before the item lookup. The normal-open flag comes from the item dictionary's own
            // three-argument TryGetValue.
            return m_inoutItemDictionary.TryGetValue(eFileType, out itemDictionary) && itemDictionary != null && itemDictionary.TryGetValue(strInOutNo, out itemSetting, out bNormalOpen);
        }

        /// <summary>
        /// 入出力設定 取得
        /// </summary>
        /// <param name="strInOutNo">入出力設定番号</param>
        /// <returns>入出力設定</returns>
        public static CustomizableLogicInOutItemSetting GetInOutSettingItem(CustomizableLogicInOutSetting.FileTypes eFileType, string strInOutNo)
        {
            CustomizableLogicInOutItemSetting itemSetting = null;
            bool bNormalOpen = false;

            // The boolean result and the normal-open flag are discarded. The caller only gets
            // whatever item the lookup wrote, and that is null when the file type is not loaded.
            FindInOutSettingItem(eFileType, strInOutNo, out itemSetting, out bNormalOpen);

            return itemSetting;
        }
        #endregion


        #region 各信号設定（出力）
        /// <summary>
        /// 出力設定 取得
        /// </summary>
        /// <param name="nStepNo">ステップ番号</param>
        public static CustomizableLogicOutputOperationOutput GetOutputSetting(int nStepNo)
        {
            // Keyed by integer step number in the dictionary built by LoadOutputOperation.
            return CommonParts.CommonFunc.GetValueSafety<int, CustomizableLogicOutputOperationOutput>(m_outputOperationOutputDictionary, nStepNo);
        }
        #endregion


        #region 各種画像関連
        /// <summary>
        /// 固定画像ファイル 読み込み
        /// </summary>
        /// <returns></returns>
        public static bool LoadFixedImage()
        {
            // Each dictionary is cleared and then refilled. A missing image file does not make the
            // result false, because LoadImage catches its own errors and returns null. An
            // exception thrown part-way leaves the dictionaries partly filled and returns false.
            bool bResult = false;

            try
            {
                /* IN/OUTノード画像 */
                m_inoutImageDictionary.Clear();
                m_inoutImageDictionary[CustomizableLogicDef.InOutTypes.In] = LoadImage(CustomizableLogicIni.IMAGE.InOut_In);
                m_inoutImageDictionary[CustomizableLogicDef.InOutTypes.Out] = LoadImage(CustomizableLogicIni.IMAGE.InOut_Out);
                m_inoutImageDictionary[CustomizableLogicDef.InOutTypes.LinkProgramIn] = LoadImage(CustomizableLogicIni.IMAGE.InOut_LinkProgramIn);
                m_inoutImageDictionary[CustomizableLogicDef.InOutTypes.LinkProgramOut] = LoadImage(CustomizableLogicIni.IMAGE.InOut_LinkProgramOut);
                m_inoutImageDictionary[CustomizableLogicDef.InOutTypes.LinkFbIn] = LoadImage(CustomizableLogicIni.IMAGE.InOut_LinkFbIn);
                m_inoutImageDictionary[CustomizableLogicDef.InOutTypes.LinkFbOut] = LoadImage(CustomizableLogicIni.IMAGE.InOut_LinkFbOut);

                /* 分岐ノード画像 */
                m_branchImageDictionary.Clear();
                m_branchImageDictionary[CustomizableLogicDef.BranchTypes.UR] = LoadImage(CustomizableLogicIni.IMAGE.Branch_UR);
                m_branchImageDictionary[CustomizableLogicDef.BranchTypes.DR] = LoadImage(CustomizableLogicIni.IMAGE.Branch_DR);
                m_branchImageDictionary[CustomizableLogicDef.BranchTypes.UDR] = LoadImage(CustomizableLogicIni.IMAGE.Branch_UDR);

                /* 線コネクタ画像 */
                m_lineConnectorImageDictionary.Clear();
                // Each colour entry holds two pre-drawn 11x11 bitmaps, one for normal-open and one
                // for normal-close.
                m_lineConnectorImageDictionary[CustomizableLogicDef.ConnectorImages.Gray] = DrawLineConnector(Color.FromArgb(182, 182, 182));
                m_lineConnectorImageDictionary[CustomizableLogicDef.ConnectorImages.Orange] = DrawLineConnector(Color.Orange);
                m_lineConnectorImageDictionary[CustomizableLogicDef.ConnectorImages.Blue] = DrawLineConnector(Color.Blue);
                m_lineConnectorImageDictionary[CustomizableLogicDef.ConnectorImages.Magenta] = DrawLineConnector(Color.Magenta);

                bResult = true;
            }
            catch (Exception)
            {
            }

            return bResult;
        }

        /// <summary>
        /// IN/OUTノード画像 取得
        /// </summary>
        /// <param name="eInOutType">IN/OUT種別</param>
        /// <returns>IN/OUTノード画像</returns>
        public static Image GetInOutImage(CustomizableLogicDef.InOutTypes eInOutType)
        {
            return CommonParts.CommonFunc.GetValueSafety<CustomizableLogicDef.InOutTypes, Image>(m_inoutImageDictionary, eInOutType);
        }

        /// <summary>
        /// 分岐ノード画像 取得
        /// </summary>
        /// <param name="eBranchType">分岐種別</param>
        /// <returns>分岐ノード画像</returns>
        public static Image GetBranchImage(CustomizableLogicDef.BranchTypes eBranchType)
        {
            return CommonParts.CommonFunc.GetValueSafety<CustomizableLogicDef.BranchTypes, Image>(m_branchImageDictionary, eBranchType);
        }

        /// <summary>
        /// 線コネクタ画像 取得
        /// </summary>
        /// <param name="eConnectorImage">線コネクタ画像種別</param>
        /// <param name="bNormalOpen">a接か</param>
        /// <returns>線コネクタ画像</returns>
        public static Image GetLineConnectorImage(CustomizableLogicDef.ConnectorImages eConnectorImage, bool bNormalOpen)
        {
            // A colour not loaded by LoadFixedImage returns null before the second lookup.
            BoolDictionary<Image> imageDictionary = CommonParts.CommonFunc.GetValueSafety<CustomizableLogicDef.ConnectorImages, BoolDictionary<Image>>(m_lineConnectorImageDictionary, eConnectorImage);
            if (imageDictionary == null)
            {
                return null;
            }

            // The second lookup picks the bitmap by the normal-open flag: true gives the solid
            // disc, false gives the ring.
            return CommonParts.CommonFunc.GetValueSafety<bool, Image>(imageDictionary, bNormalOpen);
        }

        /// <summary>
        /// 画像 読み込み
        /// </summary>
        /// <param name="strRelativePath">アプリケーションパスからの相対パス</param>
        /// <returns>画像</returns>
        public static Image LoadImage(string strRelativePath)
        {
            Image image = null;

            try
            {
                // The relative path is resolved against the application's startup directory, not
                // the current working directory.
                string strFullPath = Path.Combine(System.Windows.Forms.Application.StartupPath, strRelativePath); // 画像フルパス
                // A missing file returns null without raising an error. Other failures are
                // swallowed by the catch and also return null.
                if (File.Exists(strFullPath))
                {
                    // Image.FromFile keeps the file open for as long as the Image exists.
                    image = Image.FromFile(strFullPath);
                }
            }
            catch (Exception)
            {
            }

            return image;
        }

        /// <summary>
        /// 線コネクタ画像 描画
        /// </summary>
        /// <param name="color">色</param>
        /// <returns>線コネクタ画像</returns>
        private static BoolDictionary<Image> DrawLineConnector(Color color)
        {
            // Both variants are drawn up front, so GetLineConnectorImage never has to draw on
            // demand.
            return new BoolDictionary<Image>
            {
                { true, DrawLineConnector(color, true) },
                { false, DrawLineConnector(color, false) },
            };
        }

        /// <summary>
        /// 線コネクタ画像 描画
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="bNormalOpen">a接か</param>
        /// <returns>線コネクタ画像</returns>
        private static Bitmap DrawLineConnector(Color color, bool bNormalOpen)
        {
            // Every connector bitmap is 11x11 pixels.
            Bitmap bitmap = new Bitmap(11, 11);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                using (SolidBrush brush = new SolidBrush(color))
                {
                    // The ellipse starts at (-1,-1) and measures 12x12, spanning -1 to 11 on each
                    // axis. It is slightly larger than the bitmap, so the coloured disc reaches
                    // all four edges.
                    g.FillEllipse(brush, new Rectangle(new Point(-1, -1), new Size(bitmap.Width + 1, bitmap.Height + 1)));
                }
            }

            // Only the normal-close variant gets the white centre, which turns the disc into a
            // ring.
            if (!bNormalOpen)
            {
                DrawLineConnectorNormalClose(bitmap);
            }

            return bitmap;
        }

        /// <summary>
        /// 線コネクタ画像 描画（b接）
        /// </summary>
        /// <param name="bitmap">線コネクタ画像</param>
        private static void DrawLineConnectorNormalClose(Bitmap bitmap)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                using (SolidBrush brush = new SolidBrush(Color.White))
                {
                    // The white ellipse starts at (1,1) and measures 11-3 = 8 on each side,
                    // covering roughly pixels 1 to 9. This leaves a thin coloured ring around the
                    // white centre.
                    g.FillEllipse(brush, new Rectangle(new Point(1, 1), new Size(bitmap.Width - 3, bitmap.Height - 3)));
                }
            }
        }

        #endregion

        #region MasterFb
        //////////////////////////////////////////////
        // MasterFb

        /// <summary>
        /// MasterFb読み込み
        /// </summary>
        /// <returns>読み込み成功？</returns>
        public static bool LoadMasterFb()
        {
            // Every file in the list is tried, even after an earlier one fails. A file whose
            // MasterGuid is already registered counts as a failure, because RegistMasterFb rejects
            // duplicates.
            bool bSuccess = true;

            foreach (FileInfo fileInfo in CustomizableLogicFunc.GetMasterFbFileList())
            {
                if (!LoadMasterFb(fileInfo.FullName))
                {
                    bSuccess = false;
                }
            }

            return bSuccess;
        }



        /// <summary>
        /// MasterFb情報 取得
        /// </summary>
        /// <param name="strMasterFbGuid">MasterFbガイド</param>
        /// <returns>MasterFb情報</returns>
        public static CustomizableLogicMasterFbInfo GetMasterFb(string strMasterFbGuid)
        {
            // A null GUID makes ContainsKey throw ArgumentNullException. An unknown GUID returns
            // null.
            if (m_masterFbDictionary.ContainsKey(strMasterFbGuid))
            {
                return m_masterFbDictionary[strMasterFbGuid];
            }

            return null;
        }

        /// <summary>
        /// MasterFb情報 登録
        /// </summary>
        /// <param name="masterFbInfo">MasterInfo</param>
        /// <returns>登録成功・失敗</returns>
        public static bool RegistMasterFb(CustomizableLogicMasterFbInfo masterFbInfo)
        {
            bool bSuccess = false;

            // A duplicate GUID is rejected and the first registration is kept. When accepted, the
            // info is added to both the list and the dictionary so they stay in step.
            if (!m_masterFbDictionary.ContainsKey(masterFbInfo.MasterGuid))
            {
                m_masterFbList.Add(masterFbInfo);
                m_masterFbDictionary[masterFbInfo.MasterGuid] = masterFbInfo;
                bSuccess = true;
            }

            return bSuccess;
        }

        /// <summary>
        /// MasterFb情報 削除
        /// </summary>
        /// <param name="strMasterFbGuid">MasterFbガイド</param>
        /// <returns>成功・失敗</returns>
        public static bool DeleteMasterFb(string strMasterFbGuid, bool bDeleteMasterFbFile)
        {
            bool bResult = false;

            CustomizableLogicMasterFbInfo masterFbInfo = GetMasterFb(strMasterFbGuid);
            if (masterFbInfo != null)
            {
                try
                {
                    // The file is deleted before the entry is removed from the collections. If
                    // File.Delete throws, the catch leaves the entry registered and returns false.
                    if (bDeleteMasterFbFile && File.Exists(masterFbInfo.FilePath))
                    {
                        File.Delete(masterFbInfo.FilePath);
                    }
                
                    // The && means the list removal runs only when the dictionary removal
                    // succeeded.
                    bResult = m_masterFbDictionary.Remove(strMasterFbGuid) && m_masterFbList.Remove(masterFbInfo);
                }
                catch (Exception)
                {
                }
            }

            return bResult;
        }

        /// <summary>
        /// MasterFb ファイル読み込み
        /// </summary>
        /// <param name="strFilePath">ファイルパス</param>
        /// <returns>読み込み成功・失敗</returns>
        private static bool LoadMasterFb(string strFilePath)
        {
            bool bSuccess = false;

            // Only the file header is read to build the info object. A null result shows an error
            // that names the file without its extension.
            CustomizableLogicMasterFbInfo masterFbInfo = CustomizableLogicFunc.ReadMasterFbHeader(strFilePath);
            if (masterFbInfo != null)
            {
                // The result is false when another file already registered the same MasterGuid,
                // even though the header was read.
                bSuccess = RegistMasterFb(masterFbInfo);
            }
            else
            {
                Common.dispError(string.Format(CustomizableLogicResources.MasterFb_ReadFailed, Path.GetFileNameWithoutExtension(strFilePath)));
            }

            return bSuccess;
        }

        #endregion

        #region ファンクションコード
        /// <summary>
        /// ファンクションコードコレクション 開く
        /// </summary>
        /// <param name="inverterInfo">インバータ情報</param>
        /// <param name="bShowMessageBox">メッセージボックスを表示するか</param>
        /// <returns>ファンクションコードコレクション</returns>
        public static CustomizableLogicWrapFuncCodeCollection OpenFuncCodeCollection(CustomizableLogicInverterInfo inverterInfo, bool bShowMessageBox)
        {
            CustomizableLogicWrapFuncCodeCollection funcCodeCollection = null;

            // 機種毎にファンクションコードを添付情報を持ったまま保持する
            API.LoaderInternalIndex loaderIndex = CustomizableLogicFunc.ToLoaderInternalIndex(inverterInfo);
            string strKisyuDspFile = string.Empty;
            // A cache hit requires both a resolved DSP file name for this model index and function
            // code set version, and an existing entry under that name. All forms for the same
            // model then share one wrapper.
            if (API.TryGetDefineFileName(loaderIndex.ModelIndex, inverterInfo.FuncCodeSetVersion, out strKisyuDspFile) && m_kisyuFuncCodeCollection.ContainsKey(strKisyuDspFile))
            {
                funcCodeCollection = m_kisyuFuncCodeCollection[strKisyuDspFile];
            }
            else if (CustomizableLogicFunc.GetWrapFuncCodeCollection(inverterInfo, bShowMessageBox, ref m_funcCodeCollection))
            {
                funcCodeCollection = new CustomizableLogicWrapFuncCodeCollection(m_funcCodeCollection);
                m_kisyuFuncCodeCollection[strKisyuDspFile] = funcCodeCollection;

                // The derived read, write and switch lists are registered under the wrapper's
                // getOpenDspFile() name. The result of Set is ignored, so a failure here still
                // returns the collection.
                m_kisyuCustomFuncCodeDictionary.Set(inverterInfo.Kisyu, funcCodeCollection);
            }

            // Returns null only when the cache missed and GetWrapFuncCodeCollection also failed.
            return funcCodeCollection;
        }

        /// <summary>
        /// ファンクションコードコレクション 閉じる
        /// </summary>
        /// <param name="frmTarget">対象画面</param>
        /// <param name="funcCodeCollection">ファンクションコードコレクション</param>
        public static void CloseFuncCodeCollection(CustomizableLogicForm frmTarget, ref CustomizableLogicWrapFuncCodeCollection funcCodeCollection)
        {
            // A null argument skips straight to the sweep below.
            if (funcCodeCollection != null)
            {
                // 開いているプロジェクトファイルが使用していなければ閉じる
                if (!m_kisyuFuncCodeCollection.ContainsValue(funcCodeCollection))
                {
                    funcCodeCollection.Clear();
                }

                // Because the parameter is passed by ref, the caller's variable is set to null
                // too.
                funcCodeCollection = null;
            }

            // 他に使用している機種DSPがなければ破棄する
            CloseFuncCodeCollection(frmTarget);
        }

        /// <summary>
        /// 未使用ファンクションコードコレクション 閉じる
        /// </summary>
        /// <param name="frmClosing">対象画面</param>
        public static void CloseFuncCodeCollection(CustomizableLogicForm frmClosing)
        {
            // Maps each cached DSP file name to a flag that becomes true when some open form uses
            // that file.
            Dictionary<string, bool> notUsedList = new Dictionary<string, bool>();

            // 未使用フラグクリア
            foreach (var key in m_kisyuFuncCodeCollection.Keys)
            {
                notUsedList[key] = false;
            }

            // 開いているプロジェクトファイルを取得
            CustomizableLogicWrapFuncCodeCollection funcCodeCollection = null;
            // Each form returned by FindInstance(frmClosing) marks the DSP file of the collection
            // it holds.
            foreach (var frmInstance in CustomizableLogicForm.FindInstance(frmClosing))
            {
                funcCodeCollection = frmInstance.GetFuncCodeCollection();
                if (funcCodeCollection != null)
                {
                    // Only names already in the cache are marked. A form holding a collection that
                    // was never cached marks nothing.
                    if (notUsedList.ContainsKey(funcCodeCollection.getOpenDspFile()))
                    {
                        notUsedList[funcCodeCollection.getOpenDspFile()] = true;
                    }
                }
            }

            // 開いているプロジェクトファイルを走査
            funcCodeCollection = null;
            // The loop enumerates notUsedList, not the cache, so removing cache entries inside the
            // loop does not invalidate the enumeration.
            foreach (var notUsed in notUsedList)
            {
                if (!m_kisyuFuncCodeCollection.ContainsKey(notUsed.Key))
                {
                    continue;
                }
                else if (notUsed.Value)
                {
                    continue;
                }

                // 未使用の機種DSP情報は破棄
                m_kisyuFuncCodeCollection[notUsed.Key].Clear();
                m_kisyuFuncCodeCollection[notUsed.Key] = null;
                m_kisyuFuncCodeCollection.Remove(notUsed.Key);

                // 未使用の機種DSP情報（カスタムプロパティリスト）は破棄
                try
                {
                    // The derived lists are removed under the same key. Errors here are swallowed
                    // so that the remaining unused entries are still processed.
                    if (m_kisyuCustomFuncCodeDictionary.ContainsKey(notUsed.Key))
                    {
                        m_kisyuCustomFuncCodeDictionary[notUsed.Key].Clear();
                        m_kisyuCustomFuncCodeDictionary[notUsed.Key] = null;
                        m_kisyuCustomFuncCodeDictionary.Remove(notUsed.Key);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// プロジェクトファイル データ量の合計 取得
        /// </summary>
        /// <param name="frmInvalid">除外する画面</param>
        /// <returns>データ量の合計</returns>
        public static long GetOpenProjectFileTotalBytes(CustomizableLogicForm frmInvalid)
        {
            // Adds GetProjectFileBytets of each form returned by FindInstance(frmInvalid). Returns
            // 0 when there are none.
            long lTotalBytes = 0;

            foreach (var frmInstance in CustomizableLogicForm.FindInstance(frmInvalid))
            {
                lTotalBytes += frmInstance.GetProjectFileBytets();
            }

            return lTotalBytes;
        }

        /// <summary>
        /// プロジェクトファイルを開けるかどうか
        /// </summary>
        /// <param name="strFilePath">プロジェクトファイルパス</param>
        /// <returns>開けるかどうか</returns>
        public static bool CanOpenProjectFile(string strFilePath)
        {
            bool bResult = false;

            try
            {
                // With no forms open, any file may be opened whatever its size, even one above the
                // limit.
                if (CustomizableLogicForm.FindInstance(null).Count == 0)
                {
                    bResult = true;
                }
                else
                {
                    long lBytes = 0;
                    // Otherwise the file's size must be readable, and the open total plus this
                    // size must stay within ProjectFileOpenLimitBytes. For example, 300 bytes
                    // already open plus a 200-byte file against a limit of 500 is allowed, while a
                    // 201-byte file is refused. An unreadable size refuses the file.
                    if (CustomizableLogicFunc.TryGetFileSize(strFilePath, out lBytes) && GetOpenProjectFileTotalBytes(null) + lBytes <= CustomizableLogicIni.CSTMINF.ProjectFileOpenLimitBytes)
                    {
                        bResult = true;
                    }
                }
            }
            catch
            {
            }

            return bResult;
        }

        /// <summary>
        /// ファンクションコードコレクション破棄
        /// </summary>
        public static void DisposeFuncCodeCollection()
        {
            // Disposes the raw collection that OpenFuncCodeCollection refills on each cache miss.
            // Setting it to null afterwards lets the next miss start from nothing.
            if (m_funcCodeCollection != null)
            {
                m_funcCodeCollection.Dispose();
            }
            m_funcCodeCollection = null;
        }

        /// <summary>
        /// 機種単位カスタムプロパティリスト 取得
        /// </summary>
        /// <param name="funcCodeCollection">ファンクションコードコレクション</param>
        /// <param name="eCustomProperty">カスタムプロパティ種類</param>
        /// <returns>カスタムプロパティリスト</returns>
        public static CustomizableLogicFunctionCodePropertyList GetCustomFunctionCodeList(CustomizableLogicWrapFuncCodeCollection funcCodeCollection, CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes eCustomProperty)
        {
            // Returns null when the DSP file has no registered lists or lacks this property type.
            // A null funcCodeCollection also returns null, because the exception it causes is
            // caught.
            CustomizableLogicFunctionCodePropertyList propertyList = null;

            try
            {
                // The key is the collection's getOpenDspFile(), the same key under which
                // OpenFuncCodeCollection registered the lists.
                if (m_kisyuCustomFuncCodeDictionary.ContainsKey(funcCodeCollection.getOpenDspFile()))
                {
                    CustomizableLogicFunctionCodePropertyListDictionary propertyListDictionary = m_kisyuCustomFuncCodeDictionary[funcCodeCollection.getOpenDspFile()];
                    if (propertyListDictionary.ContainsKey(eCustomProperty))
                    {
                        propertyList = propertyListDictionary[eCustomProperty];
                    }
                }
            }
            catch
            {
            }

            return propertyList;
        }
        #endregion

    }
}
