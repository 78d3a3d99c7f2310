/*
 * Checks a logic diagram drawn on the canvases of a CustomizableLogicForm and reports each problem
 * through the form's LogWriter, with extra trace lines sent to LogWriterDebug. Each public check
 * looks at one symbol, one line, one canvas or the whole TabSymbolList. It builds its message with
 * a CustomizableLogicLogCreator factory method and, when it takes the ref counters, passes the
 * creator's LogTypes to CountErrorWarning so the caller's totals rise with the entries written.
 * Connection checks follow each terminal along the chain returned by GetReferenceConnectInfoList,
 * report loops, and then compare signal types with every terminal the chain reaches. The only
 * shared state touched is the static CustomizableLogicSymbolConnectList.AcceptLogicConnectOwn
 * flag, which is set around a single rebuild and reset in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


namespace ALRIRIO
{
	/// <summary>
	/// Every member is static and works only on the form, canvases and symbols passed in, so the
	/// class holds no data between calls.
	/// </summary>
	public static class CustomizableLogicErrorCheck
	{

        #region Log

        /// <summary>
		/// エラー数・ワーニング数をインクリメントします
		/// </summary>
		/// <param name="kind"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
        private static void CountErrorWarning(
			CustomizableLogicLog.LogTypes kind, 
			ref int nErrorNum, 
			ref int nWarningNum
		)
		{
			// Turns one log entry's type into the caller's counters. Error adds one to nErrorNum,
			// Warning adds one to nWarningNum, and any other LogTypes value leaves both unchanged,
			// so other entry types never change the totals. Each check that takes the counters
			// calls this with the same creator it then hands to LogWriter, which keeps the counts
			// in step with the error and warning entries that check writes.
			switch (kind) {
				case CustomizableLogicLog.LogTypes.Error:
					nErrorNum++;
					break;
				case CustomizableLogicLog.LogTypes.Warning:
					nWarningNum++;
					break;
				default:
					break;
			}
		}
        #endregion

        #region COMシンボルのチェック用ヘルパー
        /// <summary>
        /// シンボルの接点をチェック
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="nErrorNum"></param>
        /// <param name="nWarningNum"></param>
        /// <param name="symbol"></param>
        /// <param name="bInput"></param>
        /// <param name="listInOutTypeSymbol"></param>
        private static void CheakSymbol_Connection(
            CustomizableLogicForm logicForm,
            ref int nErrorNum,
            ref int nWarningNum,
            CustomizableLogicCanvasControl canvas,
            CustomizableLogicSymbolControl symbol,
            bool bInput,
            ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol)
        {
            // The two side labels are chosen so that messages name this symbol's terminal side as
            // the target and its partner's terminal as the opposite side. For an input pass the
            // partner side is output, and for an output pass it is input.
            string strTargetSideText = ""; //チェック対象ラベル(入力 or 出力)
            string strReversalSideText = ""; //チェック対象の反対側ラベル(出力 or 入力)
            CustomizableLogicConnectInfoList termlist;
            // bInput selects which terminal list is scanned: InList for the input pass, OutList
            // for the output pass. CheakSymbol_ConnectionInOut calls this method twice, input
            // first, so each symbol it checks gets both passes in that order.
            if (bInput)
            { //入力
                strTargetSideText = CustomizableLogicResources.Output_Input;
                strReversalSideText = CustomizableLogicResources.Output_Output;
                termlist = symbol.InList;
            }
            else
            { //出力
                strTargetSideText = CustomizableLogicResources.Output_Output;
                strReversalSideText = CustomizableLogicResources.Output_Input;
                termlist = symbol.OutList;
            }

            // Each terminal is handled on its own. An unconnected terminal is reported and
            // skipped. A connected output terminal is then traced for loops and for signal type
            // agreement with every terminal the trace reaches. An empty terminal list writes
            // nothing.
            foreach (CustomizableLogicConnectInfo connectInfo in termlist) {

                #region ■未接続のチェック

                // A null LineConnector means no line is drawn to this terminal. Exactly one
                // unconnected entry is written per such terminal: either the special variant when
                // IsUnconnectedKA0 accepts it, or the general one.
                if (connectInfo.LineConnector == null)
                { // シンボルの【入力/出力】 端子 にラインが接続されていない

                    //接続されていないケースについて
                    // I：非接続の際、未接続エラーを出す。

                    //でもKA0は特別で、
                    // II：KA0の中の値が0,0になっている時をチェックします。
                    //     0,0はラインが接続されていない時に、LogicModuleLib.dllが勝手に返す値です。
                    //     LogicModuleLib.dllが勝手に0,0にセットし、KA0は値が0,0になっている時に、 「ラインが接続されていない」エラーを出し、
                    //     0,0が意味のある値だった場合は、「ラインが接続されていない」エラーは出しません。

                    //IIに該当する場合、特別なエラーメッセージを出します。
                    if (IsUnconnectedKA0(connectInfo))
                    {
                        CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_LineUnconnected_KA0(
                            symbol.SymbolName);
                        CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                        logicForm.LogWriter(
                            new CustomizableLogicLog(
                                logcr.Message,
                                logcr.LogTypes,
                                logcr.LogLevel,
                                logcr.Code,
                                canvas,
                                symbol));
                    }
                    else
                    {
                        // The general message fills OutputText_UnconnectedFormat with the symbol
                        // name, the side label and the terminal No. For example, an unconnected
                        // output terminal No 2 gets the output label and "2". bInput is also
                        // handed to the creator.
                        CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_Unconnected(
                            string.Format(
                                CustomizableLogicResources.OutputText_UnconnectedFormat,
                                symbol.SymbolName,
                                strTargetSideText,//"入力" or "出力"
                                connectInfo.No.ToString()), bInput);
                        CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);

                        logicForm.LogWriter(
                            new CustomizableLogicLog(
                                logcr.Message,
                                logcr.LogTypes,
                                logcr.LogLevel,
                                logcr.Code,
                                canvas,
                                symbol));
                    }
                    // Skips the loop and type checks, because an unconnected terminal has no chain
                    // to trace.
                    continue;
                }

                #endregion
                //出力の場合のみ
                if (!bInput)
                {
                    #region ■復帰信号をもたらしていないかのチェック
                    // GetReferenceConnectInfoList sets symbolBack through the ref argument. It
                    // stays null unless the trace reports a symbol that the chain comes back to,
                    // and that case is reported below as a loop.
                    CustomizableLogicSymbolControl symbolBack = null; 
                    //シーケンス始点までつなぎあわされているraw信号リストを取得
                    CustomizableLogicSymbolConnectList error_connectList = connectInfo.GetReferenceConnectInfoList(true, logicForm, ref symbolBack);
                    
                    //シンボルが返り値としてバックされていないか確認する
                    if (null != symbolBack)
                    {
                        //タブページとその中に的該symbolが含まれている場合、シンボルの参照元はコンベアになる
                        CustomizableLogicCanvasControl tabCanvasControl = logicForm.TabSymbolList.GetCanvasBySymbol(symbolBack);

                        //シンボルがコンベアで無い場合は、自シンボルの復帰
                        //それ以外の場合、他シンボルの復帰
                        CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_SameSymbolLoop();
                        // The default message is the same-symbol loop. When the symbol returned to
                        // is a logic control, the message switches to the logic-loop variant and
                        // the chain is rebuilt through CreateGoesBackSymbolConnectList. The
                        // rebuilt list replaces the first trace's list before the type checks
                        // below use it.
                        if (symbolBack is CustomizableLogicLogicControl)
                        {
                            logCreator = CustomizableLogicLogCreator._OutputText_SameLogicLoop();
                            //エラー書き出しの後、コンベアの一連の接続情報リストを作り直して、前に取得した復帰情報をうわ書きする
                            error_connectList = CreateGoesBackSymbolConnectList(logicForm, true, connectInfo, symbolBack);
                        }

                        // One loop entry is written per traced output terminal. It targets
                        // symbolBack rather than the symbol under check, so the entry points at
                        // the symbol the chain returns to.
                        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
                        logicForm.LogWriter(
                            new CustomizableLogicLog(
                                logCreator.Message,
                                logCreator.LogTypes,
                                logCreator.LogLevel,
                                logCreator.Code,
                                canvas,
                                symbolBack));

                    }
                    #endregion

                    //シーケンス始点までつなぎあわされているraw信号リストを取得して
                    //raw信号リストを接続をチェックしていく
                    if (error_connectList != null)
                        foreach (CustomizableLogicSymbolConnect symbolConnect in error_connectList.SymbolConnectList)
                        {
                            #region ■期待された接続タイプ以外と接続されていないかのチェック

                            //ビットコネクタ系とブランチ制御シンボルは、
                            //入出力接続関係についてエラー判定できない
                            // (「ビットコネクタ」系がどんな接続されて来てもOK。
                            //  「ブランチ制御」系も同じです)
                            if ((symbol is CustomizableLogicBranchControl) || (symbol is CustomizableLogicFunctionBlockControl))
                            {
                                // Branch and function block symbols accept any connection, so
                                // every reached entry is skipped and no type entry is written for
                                // their output terminals. The test depends only on the symbol
                                // being checked, not on the entry.
                                continue;
                            }

                            //入出力シンボルのさらに諸々な条件にハマった場合は、入出力接続関係についてエラー判定できない
                            //イン()--->OUT
                            CustomizableLogicInOutControl symbolInOut = null;
                            // In/out symbols whose detail type is one of the function block or
                            // link kinds are also exempt from the type comparison. Normal and Out
                            // detail types fall through to it.
                            if (symbol is CustomizableLogicInOutControl)
                            {
                                symbolInOut = symbol as CustomizableLogicInOutControl;
                                if (symbolInOut.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbIn
                                    || symbolInOut.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbOut
                                    || symbolInOut.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn
                                    || symbolInOut.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut
                                    || symbolInOut.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn
                                    || symbolInOut.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut
                                    )
                                { //FB リンク
                                    continue;
                                }
                            }
                            //非接続の際もエラーにしない判定
                            if (null != symbolConnect && symbolConnect.SymbolControl is CustomizableLogicInOutControl)
                            {
                                // When the reached symbol is an in/out of detail type Out whose
                                // InOutNo is empty or equals "0100", the pairing is accepted
                                // without comparing types. CheakSymbol_ConnectionInOut uses the
                                // same InOutNo rule to skip its inverter model check.
                                symbolInOut = symbolConnect.SymbolControl as CustomizableLogicInOutControl;
                                if ((null != symbolInOut) && symbolInOut.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out)
                                {
                                    if (string.IsNullOrEmpty(symbolInOut.InOutNo) || (symbolInOut.InOutNo == "0100"))
                                    {
                                        continue;
                                    }
                                }
                            }

                            //rawレベルで信号タイプが異なる場合は、接続をNGとする
                            if (((null != symbolConnect) && (connectInfo.SignalType != symbolConnect.ConnectInfo.SignalType)) || 0 == (Int32)connectInfo.SignalType)
                            { 
                               
                                // A mismatch is declared when the two signal types differ, or when
                                // this terminal's SignalType has integer value 0, whatever the
                                // partner's type. Matching non-zero types go to the OK trace,
                                // while a zero-valued own type always enters this branch. A
                                // partner terminal accepted by IsStepSymbolConnector is handled
                                // first, apart from the general mismatch.
                                if (null != symbolConnect && IsStepSymbolConnector(symbolConnect.ConnectInfo))
                                {
                                    // The trace records that the partner terminal needs a step
                                    // number. It is written before deciding whether this symbol
                                    // supplies one.
                                    logicForm.LogWriterDebug("Connect D/ACheck : Passed :(" + symbolConnect.ConnectInfo.ParentSymbol.SymbolName + " requires 'Step number'.)", 1);

                                    //入力には何も来てはいけない
                                    if (symbol is CustomizableLogicStepControl)
                                    {
                                        // A step control satisfies the step-number input. This
                                        // return leaves the whole method, so any remaining reached
                                        // entries and remaining output terminals of this symbol
                                        // are not checked in this pass.
                                        return;
                                    }
                                    
                                    //何かの論理シンボルがこの入力端子に来ている場合
                                    CustomizableLogicLogCreator loggerStepInput = CustomizableLogicLogCreator._OutputText_InputStepSymbolNeeded(symbolConnect.ConnectInfo,symbol);
                                    // Any other symbol feeding that step-number input gets the
                                    // InputStepSymbolNeeded entry, counted once. The return that
                                    // follows again ends the whole method for this symbol.
                                    CountErrorWarning(loggerStepInput.LogTypes, ref nErrorNum, ref nWarningNum);
                                    logicForm.LogWriter(
                                        new CustomizableLogicLog(
                                            loggerStepInput.Message,
                                            loggerStepInput.LogTypes,
                                            loggerStepInput.LogLevel,
                                            loggerStepInput.Code,
                                            canvas,
                                            symbol));
                                    return;
                                }

                                // The NG trace lists both symbols' names and signal types before
                                // the counted entry is written.
                                logicForm.LogWriterDebug("Connect D/ACheck : NG (" + connectInfo.ParentSymbol.SymbolName + ":" + connectInfo.SignalType + " , " + symbolConnect.ConnectInfo.ParentSymbol.SymbolName + ":" + symbolConnect.ConnectInfo.SignalType + ")", 1);

                                // The type mismatch entry joins two descriptions from
                                // MakeMessage_TypeMismatchInOut: this symbol's terminal with the
                                // target side label, and the reached terminal with the opposite
                                // label. One entry is written per mismatching reached terminal, so
                                // a chain reaching three mismatches writes three entries on this
                                // symbol.
                                CustomizableLogicLogCreator loggerInputTerminal = CustomizableLogicLogCreator._OutputText_TypeMismatchInOut(
                                        new string[]{
                                        MakeMessage_TypeMismatchInOut(symbol, strTargetSideText, connectInfo),
                                        MakeMessage_TypeMismatchInOut(symbolConnect.SymbolControl, strReversalSideText, symbolConnect.ConnectInfo)}
                                        );
                                CountErrorWarning(loggerInputTerminal.LogTypes, ref nErrorNum, ref nWarningNum);
                                logicForm.LogWriter(
                                    new CustomizableLogicLog(
                                        loggerInputTerminal.Message,
                                        loggerInputTerminal.LogTypes,
                                        loggerInputTerminal.LogLevel,
                                        loggerInputTerminal.Code,
                                        canvas,
                                        symbol));
                            }
                            else
                            {
                                // Matching types produce only a debug trace, and nothing is
                                // counted.
                                logicForm.LogWriterDebug("Connect D/ACheck : OK :(" + connectInfo.ParentSymbol.SymbolName + ":" + connectInfo.SignalType + " , " + symbolConnect.ConnectInfo.ParentSymbol.SymbolName + ":" + symbolConnect.ConnectInfo.SignalType + ")", 1);
                            }
                            #endregion
                        }

                }
            }
        }

        /// <summary>
        /// Rebuilds the chain for an output terminal whose trace returned to a logic control. The
        /// static AcceptLogicConnectOwn flag on CustomizableLogicSymbolConnectList is switched on
        /// only for this one GetReferenceConnectInfoList call. Every other trace in this class
        /// therefore runs with the flag off.
        /// </summary>
        private static CustomizableLogicSymbolConnectList CreateGoesBackSymbolConnectList(CustomizableLogicForm logicForm,bool bInput, CustomizableLogicConnectInfo connectInfo, CustomizableLogicSymbolControl symbolGoesBack)
        {
            CustomizableLogicSymbolConnectList connectList = null;
            try
            {   //論理ビット信号のコンベア出力が少なくとも一つある場合、探索を復帰起因関係に必要にする。
                //一個でも本取得があれば、通常の値を返すシーケンスとして探索を並行して行うため
                CustomizableLogicSymbolConnectList.AcceptLogicConnectOwn = true;

                //シーケンスの始点までに復帰している場合を考慮して、
                //あえて接続関係を作り直す。
                CustomizableLogicSymbolControl symbolGoGoBack = null;
                // The returned-symbol value from this second trace is ignored; only the list is
                // kept and handed back.
                connectList = connectInfo.GetReferenceConnectInfoList(bInput, logicForm, ref symbolGoGoBack);
            }
            finally
            {
                // Resetting the flag in finally stops the shared static flag from staying on if
                // the trace throws. The exception then still reaches the caller, after the reset.
                CustomizableLogicSymbolConnectList.AcceptLogicConnectOwn = false;
            }
            return connectList;
        }

        /// <summary>
        /// Builds one half of the type mismatch message. In/out symbols are described with the
        /// generic terminal label and their SignalType only, with no side or terminal number. All
        /// other symbols use the logic format with the side label, the terminal No and the
        /// SignalType.
        /// </summary>
        private static string MakeMessage_TypeMismatchInOut(CustomizableLogicSymbolControl symbolControl, string strSide, CustomizableLogicConnectInfo connectInfo)
        {
            //入出力シンボルは「信号選択」の状態にもよるので、入出力シンボルだけ「信号選択」の値参照した値を出すようにします。
            if (symbolControl is CustomizableLogicInOutControl)
            {
                return string.Format(
                    CustomizableLogicResources.OutputText_TypeMismatchInOutFormat,
                    symbolControl.SymbolName,
                    CustomizableLogicResources.OutputText_Terminal, //"端子"
                    connectInfo.SignalType.ToString());
            }
            else
            {
                return string.Format(
                    CustomizableLogicResources.OutputText_TypeMismatchLogicFormat,
                    symbolControl.SymbolName,
                    strSide,
                    connectInfo.No.ToString(),
                    connectInfo.SignalType.ToString());
            }
        }
        #endregion


        #region ■個別のチェック処理

        #region ■一つのキャンバスについてのチェック

        #region ■シンボルチェック

        /// <summary>
		/// 全シンボルの接点のNG事項をチェックし、エラー/ワーニングを出します。
		/// </summary>
        /// <param name="logicForm"></param>
		/// <param name="nErrorNum">エラー数</param>
		/// <param name="nWarningNum">ワーニング数</param>
		/// <param name="canvas"></param>
		/// <param name="symbol"></param>
        public static void CheakSymbol_ConnectionInOut(
			CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol,
            ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol
		)
		{
            //入出力(No.番号を使ってエリアを参照している)
            CustomizableLogicInOutControl symbolInOut = symbol as CustomizableLogicInOutControl;
            // Symbols that are not in/out controls go straight to the two connection passes. For
            // in/out symbols the signal selection check comes first. If no signal is selected, the
            // method returns before the model check and before both connection passes, so that
            // symbol gets only the selection entry.
            if (null != symbolInOut)
            {
                //ビットの入力/出力は、「信号選択」の判定を入れておく
                if (!CheakSymbol_SignalSelect(logicForm, ref nErrorNum, ref nWarningNum, canvas, symbol))
                {
                    //信号が選択されていないので、しても無意味
                    return;
                }

                //入出力(ビットの入りと出力)
                if ((CustomizableLogicInOutControl.SymbolDetailTypes.Normal == symbolInOut.SymbolDetailType)
                    || (CustomizableLogicInOutControl.SymbolDetailTypes.Out == symbolInOut.SymbolDetailType))
                {
                    // Only Normal and Out detail types are checked against the inverter model. An
                    // Out whose InOutNo is empty or "0100" is exempt, the same rule
                    // CheakSymbol_Connection applies to partners.
                    if ((CustomizableLogicInOutControl.SymbolDetailTypes.Out == symbolInOut.SymbolDetailType)
                        && ((string.IsNullOrEmpty(symbolInOut.InOutNo) || (symbolInOut.InOutNo == "0100"))))
                    {
                        //通常出力のNo.0100の時は、機種チェックをしない
                    }
                    else
                    {


                        //入出力(通常入力/通常出力)
                        CustomizableLogicKisyuInfo kisyu = logicForm.InverterInfo.Kisyu;
                        // This flag feeds only the debug trace. The counted report goes through
                        // CheakSymbol_NotUsedInOut when IsTargetKisyu rejects the model read from
                        // logicForm.InverterInfo.
                        string strInfoInOutManage = "OK";
                        if (!symbolInOut.IsTargetKisyu(kisyu))
                        {
                            strInfoInOutManage = "NG";
                            //使用できません
                            CheakSymbol_NotUsedInOut(
                                logicForm,
                                ref nErrorNum, ref nWarningNum,
                                canvas,
                                symbol,
                                symbolInOut.GetSelectedSignalNormalOpenText());	//端子008				
                        }

                        // The trace is written for every model check, pass or fail, with the
                        // selected signal text and the model.
                        logicForm.LogWriterDebug("InOut setting for inverter model : " + strInfoInOutManage + " : InOut setting[" + symbolInOut.GetSelectedSignalNormalOpenText() + "] InverterModel[" + kisyu.ToString() + "]", 1);
                    }
                }
            }

            //シンボルの接点のNG事項をチェック
            CheakSymbol_Connection(
                logicForm,
                ref nErrorNum,
                ref nWarningNum,
                canvas,
                symbol,
                true,
                ref listInOutTypeSymbol
                );

            //シンボルの接点のNG事項をチェック
            CheakSymbol_Connection(
                logicForm,
                ref nErrorNum,
                ref nWarningNum,
                canvas,
                symbol,
                false,
                ref listInOutTypeSymbol
                );
        }

        /// <summary>
		/// 他オブジェクトと重なってないかのチェックをする
		/// </summary>
		/// <param name="nErrorNum">エラー数</param>
		/// <param name="nWarningNum">ワーニング数</param>
		/// <param name="canvasControl"></param>
		/// <param name="symbolControl"></param>
		public static void CheakSymbol_TouchOtherObject(
            CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvasControl,
			CustomizableLogicSymbolControl symbolControl)
		{

			//コメントを除外
			if (symbolControl is CustomizableLogicCommentControl) return;

			//重ねてあるかをチェック
			bool bLocationMismatchCheck = true;

			//重なっているかをチェック
			bool bOverlap = true;

			//同じ座標チェック中か？
			bool bSameLocationCheck = false;
			
			// Comment symbols are left out both as the symbol checked (the early return above) and
			// as the objects compared against. The rectangle built from Location and Size is
			// compared with each other symbol's rectangle using Rectangle.IntersectsWith, which
			// treats rectangles that only share an edge as not intersecting. For example, a 10 by
			// 10 symbol at (0,0) overlaps one at (9,0) but not one at (10,0).
			Rectangle rectMe = new Rectangle(symbolControl.Location, symbolControl.Size);

			// At most one entry is written per call. The first other symbol found at the same
			// location, or the first found overlapping, ends the method through the test at the
			// bottom of the loop. The scan follows the order of canvasControl.Controls.
			foreach(Control c in canvasControl.Controls) {
				// Reset for each control, so the overlap test is suppressed only for the symbol
				// just reported as sharing the exact location.
				bSameLocationCheck = false;

				//UNDO一時保存から外されているかの確認
				CustomizableLogicSymbolControl symbolUndoCheck = c as CustomizableLogicSymbolControl;
				if(null != symbolUndoCheck) {
					// Symbols flagged IsPossibleUndoDeleted are ignored, so a symbol kept only for
					// undo is never reported as touching another.
					if(symbolUndoCheck.IsPossibleUndoDeleted) continue; //UNDO一時保存から外されている
				}

				// Only symbol controls other than comments take part; lines and other controls on
				// the canvas are skipped.
				if((c is CustomizableLogicSymbolControl) && !(c is CustomizableLogicCommentControl)) {

					CustomizableLogicSymbolControl symbol = c as CustomizableLogicSymbolControl;
					// The symbol under check sits in the same Controls collection and is skipped
					// by reference, so it is never compared with itself.
					if(symbol != null && symbol != symbolControl) {
						//重なっているかと同じ座標かのチェック　二つはエラー属性が異なるので二つチェックする
						//両方をチェックするとエラーの数が２倍表示になってしまう
						if(bLocationMismatchCheck) {
							//重ねてある(同じ座標)
							if(symbol.Location == symbolControl.Location) {
                                //同じ座標に配置したことを指摘する
                                CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_LocationDoubling();
                                CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
								logicForm.LogWriter(
									new CustomizableLogicLog(
									logcr.Message,
									logcr.LogTypes,
									logcr.LogLevel,
									logcr.Code,
									canvasControl,
									symbolControl));

								// Marks this pair so the overlap test below is skipped for it.
								// Clearing the location flag makes the test at the end of this
								// iteration return.
								bSameLocationCheck = true; //同じ座標チェック中
								bLocationMismatchCheck = false;
							}
						}

						//重なっている
						if ((bOverlap) && !bSameLocationCheck) {
                            Rectangle rectTarget = new Rectangle(symbol.Location, symbol.Size);
							// Any partial intersection counts as an overlap. A pair with exactly
							// equal Locations has already been reported above and gets no second
							// entry.
							if (rectMe.IntersectsWith(rectTarget)) {

                                //重なっていることを指摘する
                                CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_Overlaps();
                                CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
								logicForm.LogWriter(
									new CustomizableLogicLog(
									logcr.Message,
									logcr.LogTypes,
									logcr.LogLevel,
									logcr.Code,
									canvasControl,
									symbolControl));

								bOverlap = false;
							}
						}

						// Either flag being cleared means an entry was written, so the scan stops
						// and later symbols are not examined in this call.
						if(bLocationMismatchCheck == false || bOverlap == false)  {
							return;
						}
					}
				}

			}

		}

		/// <summary>
		/// 行に接続がされていない場合、その旨をエラー/ワーニングに出します。
		/// </summary>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		/// <param name="canvas"></param>
		/// <param name="lineConnector"></param>
		public static void CheakLine_NonConnection(
            CustomizableLogicForm logicForm,
			ref int nErrorNum, 
			ref int nWarningNum, 
			CustomizableLogicCanvasControl canvas, 
			CustomizableLogicLineConnector lineConnector)
		{
			// Only Normal and Connect5 line kinds are checked; other kinds never write an entry
			// here.
			if (lineConnector.Kind == 
				CustomizableLogicLineConnector.Kinds.Normal || 
				lineConnector.Kind == 
				CustomizableLogicLineConnector.Kinds.Connect5) {
				
				// A line whose ConnectInfo is null is not attached to any symbol terminal. The
				// entry targets the line connector itself, in the place where other checks pass a
				// symbol.
				if(lineConnector.ConnectInfo == null) {
					//シンボルに接続されていない線があることを指摘する
                    CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_LineUnconnected();
                    CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
					logicForm.LogWriter(
						new CustomizableLogicLog(
						logcr.Message,
						logcr.LogTypes,
						logcr.LogLevel,
						logcr.Code,
						canvas,
						lineConnector));
				}
			}
		}
		
		/// <summary>
		/// 配置されているものの起動していないものがないかをチェック
		/// 警告扱い
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		/// <param name="canvas"></param>
		/// <param name="symbol"></param>
		public static void CheakSymbol_NotUsedSymbol(
			CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol)
		{
            // Writes the not-used entry, carrying the symbol name, with no test of its own. Which
            // symbols reach this method is decided by the caller.
            CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_NotUsedSymbol(symbol.SymbolName);
            CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
			logicForm.LogWriter(
				new CustomizableLogicLog(
				logcr.Message,
				logcr.LogTypes,
				logcr.LogLevel,
				logcr.Code,
				canvas,
				symbol));

		}

		#endregion

		#region ■全キャンバスに対してのチェック

		/// <summary>
		/// ステップ番号被りをチェックします
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		public static void CheakSymbol_StepNoDoubling(
			CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum)
		{
			// GetStepNoDoubling is asked of the tab list as a whole. A positive result is taken as
			// the repeated step number, and zero or below means no repeat. For example, a return
			// of 12 writes one entry quoting "12"; only one number is reported per call.
			int nNo = logicForm.TabSymbolList.GetStepNoDoubling();

			if (0 < nNo) {
                CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_StepNoRepeats(nNo.ToString());
                CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
				// The entry carries no canvas or symbol, because the finding comes from the whole
				// tab list rather than one symbol.
				logicForm.LogWriter(
					new CustomizableLogicLog(
					logcr.Message,
					logcr.LogTypes,
					logcr.LogLevel,
					logcr.Code));
			}
		}

        /// <summary>
        /// BA1を除く、特別な機能コードシンボル_機能コードプロパティリストのチェック
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="nErrorNum"></param>
        /// <param name="nWarningNum"></param>
        /// <param name="canvas"></param>
        /// <param name="symbolControl"></param>
        public static void CheakSymbol_SpecialFuncCode(
            CustomizableLogicForm logicForm,
            ref int nErrorNum,
            ref int nWarningNum,
            CustomizableLogicCanvasControl canvas,
            CustomizableLogicSymbolControl symbolControl)
        {
            // The as cast needs a CustomizableLogicLogicControl. Any other symbol type leaves
            // symbolLogic null, and the Setting read below then throws a NullReferenceException.
            // The custom property type selects which checks run.
            CustomizableLogicLogicControl symbolLogic = symbolControl as CustomizableLogicLogicControl;

            //特別なシンボルのなかで、処理が違うもののチェック
            switch (symbolLogic.Setting.CustomPropertyType)
            {
                // The conversion test asks the whole tab list whether a duplicate exists and does
                // not use this symbol. When it is true, each conversion symbol checked writes its
                // own entry.
                case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:

                    if (logicForm.TabSymbolList.IsLogicSpecialConversionDoubling())
                    {
                        CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_SpecialFuncConversionDoubling();
                        CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                        logicForm.LogWriter(
                            new CustomizableLogicLog(
                            logcr.Message,
                            logcr.LogTypes,
                            logcr.LogLevel,
                            logcr.Code,
                            canvas,
                            symbolControl));
                    }
                    break;
                // Read and switch kinds need only their parameter pair validated.
                case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead://特殊機能コードのうち、UC0,UC1,UC6
                case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch://特殊機能コードのうち、UC2,UC3,UC5
                    //機能コードのパラメータの比較
                    CheakSymbol_SpecialFuncCodeParameter(logicForm, ref nErrorNum, ref nWarningNum, canvas, symbolLogic);
                    break;

                case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite://特殊機能コードのうち、UC7
                    //機能コードのパラメータの比較
                    CheakSymbol_SpecialFuncCodeParameter(logicForm, ref nErrorNum, ref nWarningNum, canvas, symbolLogic);
                    // Write kinds get the same parameter check plus a duplicate test keyed by
                    // SpecialFunctionCode. The message names both the symbol and the code.
                    if (logicForm.TabSymbolList.IsLogicSpecialWriteFuncCodeDoubling(symbolLogic.SpecialFunctionCode))
                    {
                        CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_SpecialFuncWriteUsedByPlurality(new string[] { symbolControl.SymbolName, symbolLogic.SpecialFunctionCode });
                        CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                        logicForm.LogWriter(
                            new CustomizableLogicLog(
                            logcr.Message,
                            logcr.LogTypes,
                            logcr.LogLevel,
                            logcr.Code,
                            canvas,
                            symbolControl));
                    }
                    break;
                // Normal and any other property type need no special check.
                case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Normal:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Checks a special function code symbol's Parameter1 and Parameter2 pair against its
        /// function code property list.
        /// </summary>
        public static void CheakSymbol_SpecialFuncCodeParameter(
            CustomizableLogicForm logicForm,
            ref int nErrorNum,
            ref int nWarningNum,
            CustomizableLogicCanvasControl canvas,
            CustomizableLogicLogicControl logicControl)
        {
            // Any exception inside the block is caught and discarded. The method then returns
            // normally, with no further entry written.
            try
            {
                bool bFuncCodePropertyOk = false;
                // The property list is rebuilt (with false passed) before it is read, so the check
                // sees the list for the current settings. If the list is still null, the pair
                // counts as not allowed and the entry is written.
                logicControl.SetSpecialFunctionCodePropertyList(false);
                if (null != logicControl.FunctionCodePropertyList)
                {
                    bFuncCodePropertyOk = logicControl.FunctionCodePropertyList.IsEnabled(logicControl.Parameter1, logicControl.Parameter2);
                }

                // Only an explicit true from IsEnabled passes.
                if (true != bFuncCodePropertyOk)
                {
                    CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_NotUsedFunctionCodeProperty(logicControl);
                    CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                    logicForm.LogWriter(
                        new CustomizableLogicLog(
                        logcr.Message,
                        logcr.LogTypes,
                        logcr.LogLevel,
                        logcr.Code,
                        canvas,
                        logicControl));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 出力測定の逆変換シンボルの被りチェック
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="nErrorNum"></param>
        /// <param name="nWarningNum"></param>
        /// <param name="canvas"></param>
        /// <param name="symbolControl"></param>
        /// <param name="strFunctionCode"></param>
        public static void CheakSymbol_SymbolMeasureInverseTransformDoubling(
            CustomizableLogicForm logicForm,
            ref int nErrorNum,
            ref int nWarningNum,
            CustomizableLogicCanvasControl canvas,
            CustomizableLogicSymbolControl symbolControl,
            string strFunctionCode)
        {
            //逆測定ライン 
            if (logicForm.TabSymbolList.IsLogicDoubling(strFunctionCode, 3))
            {
                // Passes the function code and the value 3 to IsLogicDoubling. One
                // inverse-transform entry is written whenever that test is true.
                CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_SymbolMeasureInverseTransformDoubling();
                CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                logicForm.LogWriter(
                    new CustomizableLogicLog(
                    logcr.Message,
                    logcr.LogTypes,
                    logcr.LogLevel,
                    logcr.Code,
                    canvas,
                    symbolControl));
            }
        }

        /// <summary>
        /// 出力測定の変換シンボルの被りチェック
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="nErrorNum"></param>
        /// <param name="nWarningNum"></param>
        /// <param name="canvas"></param>
        /// <param name="symbolControl"></param>
        /// <param name="strFunctionCode"></param>
        public static void CheakSymbol_SymbolMeasureConversionDoubling(
            CustomizableLogicForm logicForm,
            ref int nErrorNum,
            ref int nWarningNum,
            CustomizableLogicCanvasControl canvas,
            CustomizableLogicSymbolControl symbolControl,
            string strFunctionCode)
        {
            //測定ライン 
            if (logicForm.TabSymbolList.IsLogicDoubling(strFunctionCode, 3))
            {
                // Makes the same IsLogicDoubling call with the same arguments as the
                // inverse-transform check; only the message differs. Which of the two methods the
                // caller uses decides the wording.
                CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_SymbolMeasureConversionDoubling();
                CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                logicForm.LogWriter(
                    new CustomizableLogicLog(
                    logcr.Message,
                    logcr.LogTypes,
                    logcr.LogLevel,
                    logcr.Code,
                    canvas,
                    symbolControl));
            }
        }

        /// <summary>
        /// 出力端子に接続しているものが論理シンボルとシンボル測定だけになるかをチェックする
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="nErrorNum"></param>
        /// <param name="nWarningNum"></param>
        /// <param name="canvas"></param>
        /// <param name="symbol"></param>
        public static void CheakSymbol_InOutNoLogicSymbol(
            CustomizableLogicForm logicForm,
			ref int nErrorNum, 
			ref int nWarningNum, 
			CustomizableLogicCanvasControl canvas,
            CustomizableLogicSymbolControl symbol)
		{
            //出力端子なので 入りリストだけ見ればいい
			
            CustomizableLogicInOutControl inOutDestSymbol = null;
            // Only in/out symbols are examined, and only their input terminals, since that is
            // where anything feeding this terminal arrives.
            if (symbol is CustomizableLogicInOutControl)
            {
                inOutDestSymbol = symbol as CustomizableLogicInOutControl;
            }
            else
            {
                return; //入出力シンボルじゃないので終了
            }
            
            foreach (CustomizableLogicConnectInfo connectInfo in inOutDestSymbol.InList)
            {
                // Unconnected inputs are ignored here; CheakSymbol_Connection reports them.
                if (connectInfo.LineConnector != null)
                {
                    // This trace passes false as the first argument, unlike the output-side trace
                    // in CheakSymbol_Connection, which passes true. symbolOut is set when the
                    // trace reports a symbol the chain returns to.
                    CustomizableLogicSymbolControl symbolOut = null;
                    //シーケンス始点までつなぎあわされているraw信号リストを取得
                    CustomizableLogicSymbolConnectList error_connectList = connectInfo.GetReferenceConnectInfoList(false, logicForm, ref symbolOut);
                    
                    //シンボルが返り値としてバックされていないか確認する
                    if (null != symbolOut)
                    {
                        //タブページとその中に的該symbolが含まれている場合、シンボルの参照元はコンベアになる
                        CustomizableLogicCanvasControl tabCanvasControl = logicForm.TabSymbolList.GetCanvasBySymbol(symbolOut);

                        // Here a loop is reported only with the same-symbol message, whatever kind
                        // of symbol symbolOut is, and the list is not rebuilt.
                        CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_SameSymbolLoop();

                        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
                        logicForm.LogWriter(
                            new CustomizableLogicLog(
                                logCreator.Message,
                                logCreator.LogTypes,
                                logCreator.LogLevel,
                                logCreator.Code,
                                canvas,
                                symbolOut));

                    }

                    //シーケンス始点までつなぎあわされているraw信号リストを取得して
                    //raw信号リストを接続をチェックしていく
                    if (error_connectList != null)
                    {
                        // Each reached symbol is sorted into one of three cases. A logic control
                        // is acceptable. An in/out control means an in/out feeds this terminal
                        // with no logic symbol between them, and costs one counted entry. Anything
                        // else gets only a debug trace.
                        foreach (CustomizableLogicSymbolConnect symbolConnect in error_connectList.SymbolConnectList)
                        {
                            if (symbolConnect.SymbolControl is CustomizableLogicLogicControl)
                            {
                                //問題ないやつ
                                logicForm.LogWriterDebug("Connect InOutNoLogicSymbol : OK (OutTerminal:" + inOutDestSymbol.SymbolName + "-> LogicSymbol:" + symbolConnect.SymbolControl.SymbolName + ")", 1);
                            }
                            else if (symbolConnect.SymbolControl is CustomizableLogicInOutControl)
                            {
                                //引っかかるやつ
                                logicForm.LogWriterDebug("Connect InOutNoLogicSymbol : NG (OutTerminal:" + inOutDestSymbol.SymbolName + "-> InTerminal:" + symbolConnect.SymbolControl.SymbolName + ")", 1);

                                // The entry targets the symbol being checked, not the reached
                                // in/out, so two reached in/out symbols give two entries on the
                                // same symbol.
                                CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_InOutNoLogicSymbol();
                                CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                                logicForm.LogWriter(
                                    new CustomizableLogicLog(
                                    logcr.Message,
                                    logcr.LogTypes,
                                    logcr.LogLevel,
                                    logcr.Code,
                                    canvas,
                                    symbol));
                            }
                            else
                            {
                                logicForm.LogWriterDebug("Connect InOutNoLogicSymbol : NG (OutTerminal:" + inOutDestSymbol.SymbolName + "-> ???:" + symbolConnect.SymbolControl.SymbolName + ")", 1);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 入出力シンボルの中で信号選択がなされていない入出力シンボルをチェックする
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="nErrorNum"></param>
        /// <param name="nWarningNum"></param>
        /// <param name="canvas"></param>
        /// <param name="symbol"></param>
        public static bool CheakSymbol_SignalSelect(
            CustomizableLogicForm logicForm,
			ref int nErrorNum, 
			ref int nWarningNum, 
			CustomizableLogicCanvasControl canvas,
            CustomizableLogicSymbolControl symbol)
		{
            // Returns true unless an entry is written. Symbols that are not in/out controls,
            // in/out controls with IsSetting true, and in/out controls whose InOutType is neither
            // In nor Out all return true.
            bool IsOk = true;
			CustomizableLogicInOutControl inoutSymbol = symbol as CustomizableLogicInOutControl;

			if (null != inoutSymbol) { //in out
				if(false == inoutSymbol.IsSetting) { //設定されていない時
					string strInOut="";
					// The label chosen here goes into the message. An InOutType other than In and
					// Out leaves it empty, and an empty label suppresses the entry below.
					switch(inoutSymbol.InOutType)
					{
						case  CustomizableLogicDef.InOutTypes.In:
						strInOut = CustomizableLogicResources.Assign_InputSignal;
							break;
						case  CustomizableLogicDef.InOutTypes.Out:
						strInOut = CustomizableLogicResources.Assign_OutputSignal;
							break;
					}
					if(strInOut!=""){
                        //信号が選択されていない入出力が存在することを指摘する
                        CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_OutputNotSelect(strInOut);
                        CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
						logicForm.LogWriter(
						new CustomizableLogicLog(
						logcr.Message, 
                        logcr.LogTypes,
						logcr.LogLevel,
                        logcr.Code,
						canvas,
						symbol));
                        // A false result tells CheakSymbol_ConnectionInOut to skip its remaining
                        // checks for this symbol.
                        IsOk = false;
					}
				}
			} 

			// The trace is written only for in/out symbols, with the result and the selected
			// signal text.
			if (null != inoutSymbol) {
				string strOkNg = IsOk ? "OK" : "NG";
				logicForm.LogWriterDebug("InOut signal selected : " + strOkNg + " : InOut [" + inoutSymbol.SymbolName + " " + inoutSymbol.GetSelectedSignalNormalOpenText() + "] ", 1);
			}
			return IsOk;
		}
		
		/// <summary>
		/// 入出力シンボルがインバータ機種の制限に引っかかっていないかをチェックする
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		/// <param name="canvas"></param>
		/// <param name="symbol"></param>
		public static void CheakSymbol_NotUsedInOut(
			CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol,
			string strText)	//端子008
		{
			//使用できません
            CustomizableLogicLogCreator loggerNotUsed = CustomizableLogicLogCreator._OutputText_NotUsedInOut(strText);
            // Counts by the creator's type before writing, like the other reporters; strText is
            // placed into the message as given.
            CountErrorWarning(loggerNotUsed.LogTypes, ref nErrorNum, ref nWarningNum);
			logicForm.LogWriter(
				new CustomizableLogicLog(
				loggerNotUsed.Message,
				loggerNotUsed.LogTypes,
				loggerNotUsed.LogLevel,
				loggerNotUsed.Code,
				canvas,
				symbol));
		}
		
		/// <summary>
		/// ＦＢに同じ番号の入出力が複数存在していないかをチェックする
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		/// <param name="canvas"></param>
		/// <param name="symbol"></param>
		public static void CheakSymbol_InOutFb_PluralExistence(
            CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol,
			CustomizableLogicTabPage tabPage)
		{
            // Stays null unless a duplicate is found for an FbIn or FbOut symbol, so other detail
            // types with a high count write nothing.
            CustomizableLogicLogCreator logcr = null;

			//ＦＢにもつ入出力端子の番号重複状態をチェックする
			if (symbol is CustomizableLogicInOutControl) {
                CustomizableLogicInOutControl inout = symbol as CustomizableLogicInOutControl;
				// Counts in/out symbols in tabPage that share this symbol's detail type and
				// function block number. For example, a Count of 2 writes one entry on this
				// symbol, while a Count of 1 writes none.
				int Count = logicForm.TabSymbolList.GetTargetInOutFbCount(inout.SymbolDetailType, inout.FbInOutNo, tabPage);
				if (1 < Count) {
					// Index 0 holds the side label and index 1 the function block number, in the
					// order the FBInOutNotDoubling message expects.
					string[] strArg = new string[2];
					strArg[1] = inout.FbInOutNo.ToString();
                    switch (inout.SymbolDetailType)
                    {
                        case CustomizableLogicInOutControl.SymbolDetailTypes.FbIn:
                            strArg[0] = CustomizableLogicResources.Output_Input;//入力
                            logcr = CustomizableLogicLogCreator._OutputText_FBInOutNotDoubling(strArg);
                            break;
                        case CustomizableLogicInOutControl.SymbolDetailTypes.FbOut:
                            strArg[0] = CustomizableLogicResources.Output_Output;//出力
                            logcr = CustomizableLogicLogCreator._OutputText_FBInOutNotDoubling(strArg);
                            break;
                    }
                    if (null != logcr)
                    {
                        CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                        logicForm.LogWriter(
                            new CustomizableLogicLog(
                            logcr.Message,
                            logcr.LogTypes,
                            logcr.LogLevel,
                            logcr.Code,
                            canvas,
                            symbol));
                    }
				}

                // The trace is written for every in/out symbol, duplicate or not, and reads
                // tabPage.LogOutputText.
                logicForm.LogWriterDebug(
                    "InOutFbLink_PluralExistence : Count" + Count.ToString() +
                    " (Type:" + inout.SymbolDetailType.ToString() +
                    " , No.:" + inout.FbInOutNo +
                    " , TabPage:" + tabPage.LogOutputText + ")",
                    1);
			}
		}

		/// <summary>
		/// 所属先ＦＢの入出力番号の設定範囲値が正しくないかをチェックする
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		/// <param name="canvas"></param>
		/// <param name="symbol"></param>
		public static void CheakSymbol_OutputFbNoRange(
			CustomizableLogicForm logicForm,
			ref int nErrorNum, 
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol)
		{
            CustomizableLogicLogCreator logcr = null;

			// Checks that an FbIn or FbOut symbol's number lies within the in or out count of the
			// function block that owns its tab page.
			if (symbol is CustomizableLogicInOutControl) {
				CustomizableLogicInOutControl symbolInOut = symbol as CustomizableLogicInOutControl;
				
				int fbInOutRangeMin = 0;
				int fbInOutRangeMax = 0;
				int fbInOutNo = symbolInOut.FbInOutNo;

				string pInOutText = string.Empty;
				// Any detail type other than FbIn and FbOut returns here, before the tab page
				// lookup.
				switch (symbolInOut.SymbolDetailType) {
					case CustomizableLogicInOutControl.SymbolDetailTypes.FbIn:
						break;
					case CustomizableLogicInOutControl.SymbolDetailTypes.FbOut:
						break;
					default:
						return;
				}

				// The owning function block is found in two steps: first the tab page holding the
				// symbol, then the function block for that page. If either lookup fails, the check
				// ends with a debug trace only.
				CustomizableLogicTabPage tabPage= logicForm.TabSymbolList.GetTabpageBySymbol(symbolInOut);
				if (null == tabPage) { //通常ありえないエラー
					logicForm.LogWriterDebug("OutputFbNoRange NG NotFoundTabPage",1);
					return ;
				}
				CustomizableLogicFunctionBlockControl symbolTabFB = logicForm.TabSymbolList.GetFBSymbolByTabpage(tabPage);
				if (null == symbolTabFB ) { //通常ありえないエラー
					logicForm.LogWriterDebug("OutputFbNoRange NG NotFoundFBControl", 1);
					return;
				}

				// The upper bound is the function block's in count for FbIn and its out count for
				// FbOut. The lower bound is 0 in both cases.
				switch (symbolInOut.SymbolDetailType) {
				case CustomizableLogicInOutControl.SymbolDetailTypes.FbIn:
					fbInOutRangeMin = 0;
					fbInOutRangeMax = symbolTabFB.FunctionBlockInCount;
					pInOutText = CustomizableLogicResources.Output_Input;
					break;
				case CustomizableLogicInOutControl.SymbolDetailTypes.FbOut:
					fbInOutRangeMin = 0;
					fbInOutRangeMax = symbolTabFB.FunctionBlockOutCount;
					pInOutText = CustomizableLogicResources.Output_Output;
					break;
				default:
					break;
				}

				// Both ends are inclusive. With FunctionBlockInCount 4, numbers 0 to 4 pass, while
				// 5 or -1 write the range entry quoting the side label, the number and the maximum
				// 4.
				if ((fbInOutNo < fbInOutRangeMin) || (fbInOutRangeMax < fbInOutNo)) {
					//番号出力範囲エラー
					logicForm.LogWriterDebug("Relation Search NG |[FB]" + symbolTabFB.SymbolName + pInOutText + ":" + fbInOutNo.ToString(), 1);

                    logcr = CustomizableLogicLogCreator._OutputText_OutputFbNoRange(
                        new string[]{
							pInOutText,
							fbInOutNo.ToString(),
							fbInOutRangeMax.ToString()
						});
                    CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
					logicForm.LogWriter(
						new CustomizableLogicLog(
						logcr.Message,
						logcr.LogTypes,
						logcr.LogLevel,
						logcr.Code,
						canvas,
						symbol));
				}else{
					logicForm.LogWriterDebug("Relation Search OK  |[FB]" + pInOutText + ":" + fbInOutNo.ToString(), 1);
				}
			}
		}

		/// <summary>
		/// 出力端子の個数が指定より多くないかをチェックします。
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		public static void CheakSymbol_OutputNo(
			CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum)
		{
			// The total output count from the tab list must not exceed MaxOutputSelection from the
			// ini settings; equal is allowed. With a maximum of 8, a count of 8 passes and 9
			// writes one entry quoting 8, with no canvas or symbol attached.
			if (logicForm.TabSymbolList.GetOutCount() > CustomizableLogicIni.CSTMINF.MaxOutputSelection)
			{
                CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_OutputNotRange(
						CustomizableLogicIni.CSTMINF.MaxOutputSelection.ToString());
                CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
				logicForm.LogWriter(
					new CustomizableLogicLog(
					logcr.Message,
					logcr.LogTypes,
					logcr.LogLevel,
					logcr.Code));
			}

		}

		/// <summary>
		/// ＰＧ・ＦＢリンク　相関確認を行います
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		public static void CheakSymbol_InOutLinkPairSearch(
			CustomizableLogicForm logicForm,
			ref int nErrorNum, 
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol
		)
		{
			//入出力
			CustomizableLogicInOutControl inOutPG = null;
			// Stays null for in/out symbols that are not one of the four link kinds, and for
			// symbols that are not in/out controls. The trace below then reports NG, but no error
			// entry is written.
			List<CustomizableLogicInOutControl> lInOut = null;
            CustomizableLogicLogCreator loggerError = null;
			string sLinkType = string.Empty;

			// Each link kind is matched against its opposite kind in the same family, with the
			// same ConnectNo: program link in with program link out, and function block link in
			// with function block link out, in both directions. When no match is found, a creator
			// for the missing pair is picked here, and the entry is written once at the end.
			if (symbol is CustomizableLogicInOutControl) { //in out
				inOutPG = symbol as CustomizableLogicInOutControl;
				
				//PGリンク in
				if  (inOutPG.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn) {
					sLinkType = "In";
					//リンクＰＧ入力シンボルを元にリンクＰＧ出力シンボルを取得する
					lInOut = logicForm.TabSymbolList.GetInOutSymbolList(
                        CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut,//ＰＧリンク　出力
						inOutPG.ConnectNo);

					//対になるリンクＰＧ出力がなかった場合
					if (lInOut.Count < 1) {
                        loggerError = CustomizableLogicLogCreator._OutputText_InOutPGLink_NotPairOutput(inOutPG.ConnectNo.ToString());
					}
				}
				//PGリンク out
				else if (inOutPG.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut) {
					sLinkType = "Out";
					lInOut = logicForm.TabSymbolList.GetInOutSymbolList(
                        CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn,//ＰＧリンク　入力
						inOutPG.ConnectNo);

					//対になるリンクＰＧ入力がなかった場合
					if (lInOut.Count < 1) {
                        loggerError = CustomizableLogicLogCreator._OutputText_InOutPGLink_NotPairInput(inOutPG.ConnectNo.ToString());
					}

				}
				//FBリンク in
				else if (inOutPG.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn) {
					sLinkType = "In";
					lInOut = logicForm.TabSymbolList.GetInOutSymbolList(
                        CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut,//ＦＢリンク　出力
						inOutPG.ConnectNo);

					//対になるリンクＦＢ出力がなかった場合
					if (lInOut.Count < 1) {
                        loggerError = CustomizableLogicLogCreator._OutputText_InOutFBLink_NotPairInput(inOutPG.ConnectNo.ToString());
					}
				}
				//FBリンク out
				else if (inOutPG.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut) {
					sLinkType = "Out";
					lInOut = logicForm.TabSymbolList.GetInOutSymbolList(
                        CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn,//ＦＢリンク　入力
						inOutPG.ConnectNo);
					
					//対になるリンクＦＢ入力がなかった場合
					if (lInOut.Count < 1) {
                        loggerError = CustomizableLogicLogCreator._OutputText_InOutFBLink_NotPairOutput(inOutPG.ConnectNo.ToString());
					}
				}
			}

			// This block writes traces only. A null or empty match list traces NG with the symbol
			// name, link direction and ConnectNo.
			if (null != inOutPG) {
				if (null == lInOut || 0 == lInOut.Count) {		
					logicForm.LogWriterDebug(
						"InOutLink_PairSearch : NG : SearchTarget(" +
						inOutPG.SymbolName + sLinkType + inOutPG.ConnectNo.ToString() +
						")", 1);
				} 
				else { // あった場合
					string sOkNg = string.Empty;

					// Writes one trace per match. For a LinkProgramOut symbol each match is traced
					// as a duplication, and for the other link kinds as OK. None of these traces
					// are counted.
					for (int i = 0; null != lInOut && i < lInOut.Count; ++i) {
						sOkNg = "OK";
						switch (inOutPG.SymbolDetailType) { //2以上の重複の場合はＮＧにするキーを抽出
						case CustomizableLogicInOutControl.SymbolDetailTypes.FbOut:
						case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut://上記で逆にしているところに注意	
							sOkNg = "NG (Duplication)";
							break;
						default:
							break;
						}
					
						logicForm.LogWriterDebug(
							"InOutLink_PairSearch :" + sOkNg + " SearchTarget(" +
							inOutPG.SymbolName + sLinkType + inOutPG.ConnectNo.ToString() + 
							")", 1);
					}
				}
			} else {
				logicForm.LogWriterDebug(
					"InOutLink_PairSearch :NG SearchTarget(null)", 1);
			}

			// At most one entry per call, written only when a pair was missing.
			if (null != loggerError) {
				CountErrorWarning(loggerError.LogTypes, ref nErrorNum, ref nWarningNum);
				logicForm.LogWriter(
					new CustomizableLogicLog(
					loggerError.Message,
					loggerError.LogTypes,
					loggerError.LogLevel,
					loggerError.Code,
					canvas,
					symbol));
			}
		}

		/// <summary>
		/// 同じ番号の入出力が複数存在していないかをチェックする
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		/// <param name="canvas"></param>
		/// <param name="symbol"></param>
		public static void CheakSymbol_InOutLink_PluralExistence(
			CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol,
			CustomizableLogicTabPage tabPage)
		{
            CustomizableLogicLogCreator logcr = null;

			//入出力
			if (symbol is CustomizableLogicInOutControl) {
				CustomizableLogicInOutControl inOut = symbol as CustomizableLogicInOutControl;

				// Counts link symbols in tabPage that share this symbol's detail type and
				// ConnectNo. Only LinkProgramOut and LinkFbOut are reported when the count exceeds
				// 1, so link inputs may share a number without an entry. For example, a Count of 3
				// for a LinkFbOut writes one entry naming the number.
				int Count = logicForm.TabSymbolList.GetTargetInOutLinkCount(inOut.SymbolDetailType, inOut.ConnectNo, tabPage);
				if (1 < Count) {
					switch (inOut.SymbolDetailType) {
                        case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut:
							//コネクト番号出力002
                            logcr = CustomizableLogicLogCreator._OutputText_InOutPGLink_DoublingOutput(inOut.ConnectNo.ToString());
							break;
                        case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut:
							//コネクト番号出力002
                            logcr = CustomizableLogicLogCreator._OutputText_InOutFBLink_DoublingOutput(inOut.ConnectNo.ToString());
							break;
					}
                    if (null != logcr)
                    {
                        CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                        logicForm.LogWriter(
                            new CustomizableLogicLog(
                            logcr.Message,
                            logcr.LogTypes,
                            logcr.LogLevel,
                            logcr.Code,
                            canvas,
                            symbol));
                    }
				}
				// tabPage may be null here, in which case the trace leaves out the page text.
				if (null != tabPage) {
					logicForm.LogWriterDebug(
						"InOutLink_PluralExistence : Count" + Count.ToString() +
						" (Type:" + inOut.SymbolDetailType.ToString() +
						" , No.:" + inOut.FbInOutNo + 
						" , TabPage:" + tabPage.LogOutputText + ")",
						1);
				}
				else {
					logicForm.LogWriterDebug(
						"InOutLink_PluralExistence : Count" + Count.ToString() +
						" (Type:" + inOut.SymbolDetailType.ToString() +
						" , No.:" + inOut.FbInOutNo + ")",
						1);
				}
			}
		}

		/// <summary>
		/// 入出力リンク番号をシステムで指定していいものか
		/// 内部処理用の番号でチェック
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		/// <param name="canvas"></param>
		/// <param name="symbol"></param>
		public static void CheakSymbol_InOutLink_NotRange(
			CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol)
		{
		}


		/// <summary>
		/// ＰＧ・ＦＢリンク・ＦＢ入出力にて、追加を忘れた場合の処理
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		/// <param name="canvas"></param>
		/// <param name="symbol"></param>
		public static void CheakTab_ProgramLinkNotAdd(
			CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol)	
		{
			//ＰＧリンク追加
            CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_InOutPGLink_NotAdd();
            // Writes the program-link not-added entry with no test of its own, so the call itself
            // is the finding.
            CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
			logicForm.LogWriter(
				new CustomizableLogicLog(
				logcr.Message,
				logcr.LogTypes,
				logcr.LogLevel,
				logcr.Code,
				canvas,
				symbol));
		}

		/// <summary>
		/// FBリンクの追加忘れチェック
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		/// <param name="canvas"></param>
		/// <param name="symbol"></param>
		public static void CheakTab_FBLinkNotAdd(
			CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol)
		{
			//ＦＢリンク追加
            CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_InOutFBLink_NotAdd();
            // Same pattern for the function block link not-added entry.
            CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
			logicForm.LogWriter(
				new CustomizableLogicLog(
				logcr.Message,
				logcr.LogTypes,
				logcr.LogLevel,
				logcr.Code,
				canvas,
				symbol));
		}

		/// <summary>
		/// ＦＢ入出力追加忘れ確認ログを表示します。
		/// </summary>
		/// <param name="logicForm"></param>
		/// <param name="nErrorNum"></param>
		/// <param name="nWarningNum"></param>
		/// <param name="canvas"></param>
		/// <param name="symbol"></param>
		public static void CheakTab_FBInOutNotAdd(
			CustomizableLogicForm logicForm,
			ref int nErrorNum,
			ref int nWarningNum,
			CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol)
		{
			//ＦＢ入出力追加
            CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_FBInOutNotAdd();
            // Same pattern for the function block in/out not-added entry, whose message takes no
            // arguments.
            CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
			logicForm.LogWriter(
				new CustomizableLogicLog(
				logcr.Message,
				logcr.LogTypes,
				logcr.LogLevel,
				logcr.Code,
				canvas,
				symbol));
		}
        #region KA0チェック用ヘルパー

        /// <summary>
        /// Returns true only when all of these hold: input terminal index 0, no line, and a parent
        /// that is a logic control with a Setting, CustomType UnconnectedKA0 and Parameter1 equal
        /// to 0. If any condition fails it returns false, including when the parent is not a logic
        /// control. CheakSymbol_Connection calls it only for terminals that already have no line.
        /// </summary>
        public static Boolean IsUnconnectedKA0(CustomizableLogicConnectInfo connectInfo)
        {
            Boolean bIsSuccess = false;
            // The enum values are compared after conversion to Int32.
            if ((Int32)CustomizableLogicConnectInfo.Types.In == (Int32)connectInfo.Type
                && 0 == connectInfo.Index
                && null == connectInfo.LineConnector)
            {
                CustomizableLogicLogicControl symbolLC = connectInfo.ParentSymbol as CustomizableLogicLogicControl;
                if (null != symbolLC && null != symbolLC.Setting)
                {
                    CustomizableLogicLogicControl.CustomTypes target = symbolLC.CustomType;
                    // A non-zero Parameter1 makes this terminal fall back to the general
                    // unconnected message in CheakSymbol_Connection.
                    if (CustomizableLogicLogicControl.CustomTypes.UnconnectedKA0 == target && 0 == symbolLC.Parameter1)
                    {
                        bIsSuccess = true;
                    }
                }   
            }

            return bIsSuccess;
        }
        #endregion


        /// <summary>
        /// Returns true for input terminal index 2 of a logic control with a Setting and CustomType
        /// Input3StepNo. Unlike IsUnconnectedKA0 it does not look at the line, because
        /// CheakSymbol_Connection applies it to terminals reached by tracing.
        /// </summary>
        public static Boolean IsStepSymbolConnector(CustomizableLogicConnectInfo connectInfo)
        {
            Boolean bIsSuccess = false;

            // 必要な条件
            if ((Int32)CustomizableLogicConnectInfo.Types.In == (Int32)connectInfo.Type
                && 2 == connectInfo.Index) //3つ目の値には、ステップ汎用端子であることが必要
            {
                CustomizableLogicLogicControl symbolLC = connectInfo.ParentSymbol as CustomizableLogicLogicControl;
                if (null != symbolLC && null != symbolLC.Setting)
                {
                    CustomizableLogicLogicControl.CustomTypes target = symbolLC.CustomType;
                    if (CustomizableLogicLogicControl.CustomTypes.Input3StepNo == target)
                    {
                        bIsSuccess = true;
                    }
                }
            }

            return bIsSuccess;
        }

        #endregion


        #region ■FBブロック対応
        public static void CheakSymbol_FBInputOutputCountError(
            CustomizableLogicForm logicForm,
            ref int nErrorNum, 
            ref int nWarningNum,
            CustomizableLogicCanvasControl canvas,
			CustomizableLogicSymbolControl symbol)
        {
            //FBプロパティで指定された端子数と入出力シンボルの整合性チェック

            CustomizableLogicFunctionBlockControl symbolControl = symbol as CustomizableLogicFunctionBlockControl;
            // The as cast needs a function block control; any other type makes the count read
            // throw. Each side is checked by asking the block for its in/out control at every
            // index from 0 to its count minus one. A missing control, or one flagged
            // IsPossibleUndoDeleted, marks that side as wrong.
            Boolean bError = false;
            for (Int32 i = 0; i < symbolControl.FunctionBlockInCount; i++)
            {
                CustomizableLogicInOutControl symbolInOutControl = symbolControl.GetFunctionBlockInOutControl(CustomizableLogicConnectInfo.Types.In, i);
                if (null == symbolInOutControl || symbolInOutControl.IsPossibleUndoDeleted)
                {
                    bError = true;
                }
            }
            // At most one entry is written per side, however many indexes fail. For example, with
            // FunctionBlockInCount 3 and controls missing at indexes 1 and 2, a single input
            // mismatch entry is written.
            if (bError)
            {
                CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_FBInputMismatch();
                CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                logicForm.LogWriter(
                    new CustomizableLogicLog(
                    logcr.Message,
                    logcr.LogTypes,
                    logcr.LogLevel,
                    logcr.Code,
                    canvas,
                    symbol));
            }

            // The flag is cleared so that an input failure does not carry over into the output
            // side.
            bError = false;
            for (Int32 i = 0; i < symbolControl.FunctionBlockOutCount; i++)
            {
                CustomizableLogicInOutControl symbolInOutControl = symbolControl.GetFunctionBlockInOutControl(CustomizableLogicConnectInfo.Types.Out, i);
                if (null == symbolInOutControl || symbolInOutControl.IsPossibleUndoDeleted)
                {
                    bError = true;
                }
            }
            if (bError)
            {
                CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_FBOutputMismatch();
                CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                logicForm.LogWriter(
                    new CustomizableLogicLog(
                    logcr.Message,
                    logcr.LogTypes,
                    logcr.LogLevel,
                    logcr.Code,
                    canvas,
                    symbol));
            }
        }

        /// <summary>
        /// FBのネスト数オーバー
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="nErrorNum"></param>
        /// <param name="nWarningNum"></param>
        /// <param name="canvas"></param>
        /// <param name="symbolControl"></param>
        /// <param name="nMaxFBNest"></param>
        public static void CheakSymbol_MaxFBNestOver(
            CustomizableLogicForm logicForm,
            ref int nErrorNum, 
            ref int nWarningNum,
            CustomizableLogicCanvasControl canvas,
            CustomizableLogicSymbolControl symbolControl, 
            Int32 nMaxFBNest)
        {
            // The message shows one more than the value passed, so nMaxFBNest 3 shows "4". The
            // entry is written with no test of its own; the nesting decision is made by the
            // caller.
            CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_MaxFBNestOver((nMaxFBNest + 1).ToString());
            CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
            logicForm.LogWriter(
                new CustomizableLogicLog(
                logcr.Message,
                logcr.LogTypes,
                logcr.LogLevel,
                logcr.Code,
                canvas,
                symbolControl));
        }


        /// <summary>
        /// FBの使用数が制限を超えていないかをチェック
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="nErrorNum"></param>
        /// <param name="nWarningNum"></param>
        /// <param name="nFBCount">FBの使用数</param>
        public static void CheakSymbol_MaxFBCountOver(
            CustomizableLogicForm logicForm,
            ref int nErrorNum, 
            ref int nWarningNum,
            Int32 nFBCount)
        {
            // A count equal to MaxNumFB passes. Only a larger count writes the entry, which quotes
            // the limit and carries no canvas or symbol.
            if (nFBCount > CustomizableLogicIni.CSTMINF.MaxNumFB)
            {
                CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_MaxFBCountOver(
                    CustomizableLogicIni.CSTMINF.MaxNumFB.ToString()
                    );
                CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
                logicForm.LogWriter(
                    new CustomizableLogicLog(
                    logcr.Message,
                    logcr.LogTypes,
                    logcr.LogLevel,
                    logcr.Code));
            }
        }

        /// <summary>
        /// FBブロックで指定されたロジック画面が設定されているか
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="nErrorNum"></param>
        /// <param name="nWarningNum"></param>
        /// <param name="canvas"></param>
        public static void CheakSymbol_FBLogicSymbolNotSet(
            CustomizableLogicForm logicForm,
            ref int nErrorNum, 
            ref int nWarningNum,
            CustomizableLogicCanvasControl canvas)
        {
            // The page text comes from canvas.ParentTabPage, and the entry targets the canvas
            // alone, with no symbol.
            CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_FBLogicSymbolNotSet( canvas.ParentTabPage.LogOutputText );
            CountErrorWarning(logcr.LogTypes, ref nErrorNum, ref nWarningNum);
            logicForm.LogWriter(
                new CustomizableLogicLog(
                    logcr.Message,
                    logcr.LogTypes,
                    logcr.LogLevel,
                    logcr.Code,
                    canvas));
        }

        #endregion

        #region ■配置エラー対応
        /// <summary>
        /// 配置エラー（ステップ番号最大数オーバー）
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="canvas"></param>
        /// <param name="symbol"></param>
        /// <param name="nMaxNumOfStep"></param>
        public static void CheakSymbol_StepNoMaxOver(
            CustomizableLogicForm logicForm,
            CustomizableLogicCanvasControl canvas,
            CustomizableLogicSymbolControl symbol,
            Int32 nMaxNumOfStep)
        {
            //ステップシンボルの配置最大数
            CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_StepNoMaxOver(nMaxNumOfStep.ToString());
            // Writes the entry without touching any counter, since this method has no counter
            // parameters. The maximum quoted comes from nMaxNumOfStep.
            logicForm.LogWriter(
                new CustomizableLogicLog(
                logcr.Message,
                logcr.LogTypes,
                logcr.LogLevel,
                logcr.Code,
                canvas,
                symbol));
        }


        /// <summary>
        /// 配置エラー(ステップ番号被り)
        /// </summary>
        /// <param name="logicForm"></param>
        /// <param name="canvas"></param>
        /// <param name="symbol"></param>
        public static void CheakSymbol_StepNoAlreadyUsed(
            CustomizableLogicForm logicForm,
            CustomizableLogicCanvasControl canvas,
            CustomizableLogicSymbolControl symbol)
        {

            // The as cast needs a step control, and its StepNoUserAssign value is quoted in the
            // message. As with the other placement error, nothing is counted.
            CustomizableLogicStepControl symbolStep = symbol as CustomizableLogicStepControl;
            Int32 nNumberErr = symbolStep.StepNoUserAssign;
            CustomizableLogicLogCreator logcr = CustomizableLogicLogCreator._OutputText_StepNoAlreadyUsed(nNumberErr.ToString());
            logicForm.LogWriter(
                new CustomizableLogicLog(
                logcr.Message,
                logcr.LogTypes,
                logcr.LogLevel,
                logcr.Code,
                canvas,
                symbol));

        }
        #endregion

        #endregion

        #endregion
    }
}
