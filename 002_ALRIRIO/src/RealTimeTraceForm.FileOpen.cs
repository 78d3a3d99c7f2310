/*
 * Drives the trace form's file and trace-back work. A second graph control is built on first use,
 * bound to its own document, wave info and adaptor, and filled from a file; the main graph then
 * takes its sub-draw pointer. A timer handler polls the main document's trace-back status. On an
 * error status it stops and warns; on finish it prepares the data, resets the scroll bars,
 * recomputes the sampling time and redraws. Other handlers refresh the file-info date labels,
 * report the results of a customizable wave-info import, save the trace as CSV, JPEG, BMP or split
 * binary files, and reset the form after the settings dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using static ALRIRIO.Common;
namespace ALRIRIO
{
	public partial class RealTimeTraceForm : Form
	{
		/// <summary>
		/// Loads a file into the second graph control and returns true on success. While isTracing
		/// is set it returns false at once and changes nothing. doc2, rtm2 and adaptor2 are created
		/// on the first call only and reused afterwards, so later calls just rebind and reload. Any
		/// exception thrown while opening the file or configuring channels is caught and turned
		/// into false. Settings already applied to the control before the throw are not rolled
		/// back.
		/// </summary>
		private bool ReadSecondData(string filePath)
		{
			if (isTracing == true) {
				return false;
			}
			bool flag = false;
			
			// INV用アイテム生成
			if (doc2 == null) {
				// This block runs only while doc2 is null. The document for the second graph is
				// built from the current inverter setting, and the control's drawing width and
				// height are copied from its pixel size at that moment.
				initGraphLineStatus(this.axGrpVGLdr2);
				doc2 = new RtmDoc(traceMode, ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv, isFileOpen);
				rtm2 = doc2.getRtmWaveInfo();
				adaptor2 = new GraphAdaptor(this.axGrpVGLdr2, rtm2, traceMode);
				this.axGrpVGLdr2.Haba = this.axGrpVGLdr2.Size.Width;
				this.axGrpVGLdr2.Takasa = this.axGrpVGLdr2.Size.Height;
				this.axGrpVGLdr2.XYTxtFont = "ＭＳ Ｐゴシック";
				this.axGrpVGLdr2.XYTxtFontSize = 90;
				// VGXデータ初期化
				this.axGrpVGLdr1.FuncGrpErase(0);

			}

			// 時間更新
			this.axGrpVGLdr2.GridTime = getViewGraphTime();
			// The grid time is refreshed and drawn on every call, before the file is opened, so
			// this happens even when opening then fails.
			this.axGrpVGLdr2.FuncGrpDraw(0);

			// closeじゃなくてもいい
			adaptor2.Set(this);
			// The adaptor and the wave-data binding to rtm2 are set up again on every call, not
			// only at creation, and always before OpenFile runs.
			doc2.Access.SetWaveData(rtm2.m_stRtmWaveInf, traceMode);

			// データ取得・読み込み
			try {
				// After OpenFile the steps run in a fixed order. Scroll and cursor positions are
				// zeroed, then digital data is updated, visible data is built and relocated. Only
				// after that is the adaptor given the data reference and trigger point, so it sees
				// the finished arrays.
				doc2.OpenFile(filePath, traceMode);
				ResetGraphScroll();
				ResetCursolScroll();
				this.axGrpVGLdr2.CursolXdat = 0;
				this.axGrpVGLdr2.CursolXdatB = 0;
				this.axGrpVGLdr2.YkCursolYDat = 0;
				this.axGrpVGLdr2.YkCursolYDatB = 0;
				doc2.Access.UpdateDigitalData();
				doc2.Access.MakeVisibleWaveData();
				doc2.RelocateWaveData();

				// データセット
				adaptor2.SetDataReference(doc2.Access);
				// toriger 位置セット
				adaptor2.SetTraceBackTrgPoint(doc2.Access);
				// The sampling time is read from rtm2 after the file is loaded, and the X axis
				// offset restarts at zero.
				this.axGrpVGLdr2.SampleTime = (float)rtm2.m_stRtmWaveInf.nSamplingTime;
				this.axGrpVGLdr2.AxisXOffset = 0;
				UInt32 max = 0;
				// Both scroll bars must cover whichever trace is longer, the main table or the
				// loaded file. Example: 5000 main rows and 3000 file rows give both bars a maximum
				// of 5000.
				if (gstSTraceTbl.Count > doc2.Access.Data.Count)
				{
					max = gstSTraceTbl.Count;
				}
				else
				{
					max =  doc2.Access.Data.Count;
				}

				this.hScrollBar_GrphMove.Maximum = (int)max;
				this.hScrollBar_GageG.Maximum = (int)max;

				// Called again after loading, before the per-channel settings below are applied to
				// the control.
				initGraphLineStatus(this.axGrpVGLdr2);

				//アナログch情報
				ANALOG_WAVEINF[] stAnalogWaveInf = new ANALOG_WAVEINF[ANALOG_CH_INI_MAX];

				// Each analog channel with a nonzero display flag is shown, with index i mapping
				// to AchY(i+1). Example: i=2 with unit V gives the unit text [V/div] and a line
				// name of ANA_CH_TEXT followed by 3. Channels whose flag is zero are not touched,
				// and indexes above 7 match no case.
				for (int i = 0; i < ANALOG_CH_INI_MAX; i++) {

					stAnalogWaveInf[i] = rtm2.getAnalogWaveInf(i);//アナログchデータを取得。

					//アナログchの表示が選択されていた場合、各chの波形情報のセット
					if (stAnalogWaveInf[i].bDispFlg != 0) {

						//「ch」+「チェック数」+「波形名」でチャンネル名を作成
						string wLnName = ANA_CH_TEXT + (i + 1).ToString();
						string wWaveName = stAnalogWaveInf[i].szWaveName;

						switch (i) {
							case 0:

								axGrpVGLdr2.AchY1Show = (sbyte)ON;  //各チャンネルセット
								//波形タイプ(アナログ)
								axGrpVGLdr2.AchY1WaveType = (sbyte)GRP_VGL_ANALOG;
								axGrpVGLdr2.AchY1UnitText = "[" + stAnalogWaveInf[i].szUnitName + "/div]";

								axGrpVGLdr2.AchY1LnName = wLnName;  //チャンネル名
								axGrpVGLdr2.AchY1WaveName = wWaveName;  //波形名
								axGrpVGLdr2.ACh1Enable = (sbyte)ON; //チャンネルdefine defが0,1,2,3の順になっているので注意
								break;

							case 1:

								axGrpVGLdr2.AchY2Show = (sbyte)ON;
								axGrpVGLdr2.AchY2WaveType = (sbyte)GRP_VGL_ANALOG;
								axGrpVGLdr2.AchY2UnitText = "[" + stAnalogWaveInf[i].szUnitName + "/div]";
								axGrpVGLdr2.AchY2LnName = wLnName;
								axGrpVGLdr2.AchY2WaveName = wWaveName;
								axGrpVGLdr2.ACh2Enable = (sbyte)ON;
								break;

							case 2:

								axGrpVGLdr2.AchY3Show = (sbyte)ON;
								axGrpVGLdr2.AchY3WaveType = (sbyte)GRP_VGL_ANALOG;
								axGrpVGLdr2.AchY3UnitText = "[" + stAnalogWaveInf[i].szUnitName + "/div]";
								axGrpVGLdr2.AchY3LnName = wLnName;
								axGrpVGLdr2.AchY3WaveName = wWaveName;
								axGrpVGLdr2.ACh3Enable = (sbyte)ON;
								break;

							case 3:

								axGrpVGLdr2.AchY4Show = (sbyte)ON;
								axGrpVGLdr2.AchY4WaveType = (sbyte)GRP_VGL_ANALOG;
								axGrpVGLdr2.AchY4UnitText = "[" + stAnalogWaveInf[i].szUnitName + "/div]";
								axGrpVGLdr2.AchY4LnName = wLnName;
								axGrpVGLdr2.AchY4WaveName = wWaveName;
								axGrpVGLdr2.ACh4Enable = (sbyte)ON;
								break;

							case 4:

								axGrpVGLdr2.AchY5Show = (sbyte)ON;
								axGrpVGLdr2.AchY5WaveType = (sbyte)GRP_VGL_ANALOG;
								axGrpVGLdr2.AchY5UnitText = "[" + stAnalogWaveInf[i].szUnitName + "/div]";
								axGrpVGLdr2.AchY5LnName = wLnName;
								axGrpVGLdr2.AchY5WaveName = wWaveName;
								axGrpVGLdr2.ACh5Enable = (sbyte)ON;
								break;

							case 5:

								axGrpVGLdr2.AchY6Show = (sbyte)ON;
								axGrpVGLdr2.AchY6WaveType = (sbyte)GRP_VGL_ANALOG;
								axGrpVGLdr2.AchY6UnitText = "[" + stAnalogWaveInf[i].szUnitName + "/div]";
								axGrpVGLdr2.AchY6LnName = wLnName;
								axGrpVGLdr2.AchY6WaveName = wWaveName;
								axGrpVGLdr2.ACh6Enable = (sbyte)ON;
								break;

							case 6:

								axGrpVGLdr2.AchY7Show = (sbyte)ON;
								axGrpVGLdr2.AchY7WaveType = (sbyte)GRP_VGL_ANALOG;
								axGrpVGLdr2.AchY7UnitText = "[" + stAnalogWaveInf[i].szUnitName + "/div]";
								axGrpVGLdr2.AchY7LnName = wLnName;
								axGrpVGLdr2.AchY7WaveName = wWaveName;
								axGrpVGLdr2.ACh7Enable = (sbyte)ON;
								break;

							case 7:

								axGrpVGLdr2.AchY8Show = (sbyte)ON;
								axGrpVGLdr2.AchY8WaveType = (sbyte)GRP_VGL_ANALOG;
								axGrpVGLdr2.AchY8UnitText = "[" + stAnalogWaveInf[i].szUnitName + "/div]";
								axGrpVGLdr2.AchY8LnName = wLnName;
								axGrpVGLdr2.AchY8WaveName = wWaveName;
								axGrpVGLdr2.ACh8Enable = (sbyte)ON;
								break;
						}
					}
				}

				//デジタルch情報
				DIGITAL_WAVEINF[] stDigitalWaveInf = new DIGITAL_WAVEINF[DIGITAL_CH_INI_MAX];

				// Digital channels follow the same pattern, with index i mapping to DchY(i+1) for
				// i from 0 to 15. No unit text is set, and the wave name goes through ToString
				// first.
				for (int i = 0; i < DIGITAL_CH_INI_MAX; i++) {

					stDigitalWaveInf[i] = rtm2.getDigitalWaveInf(i);

					//デジタルchの表示が選択されていた場合、各chの波形情報のセット
					if (stDigitalWaveInf[i].bDispFlg != 0) {

						//「ch」+「チェック数」+「波形名」でチャンネル名を作成
						string wLnName = DIG_CH_TEXT + (i + 1).ToString();
						string wWaveName = stDigitalWaveInf[i].szWaveName.ToString();

						switch (i) {

							case 0:

								axGrpVGLdr2.DchY1Show = (sbyte)ON;
								axGrpVGLdr2.DchY1WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY1LnName = wLnName;
								axGrpVGLdr2.DchY1WaveName = wWaveName;
								axGrpVGLdr2.DCh1Enable = (sbyte)ON;
								break;

							case 1:

								axGrpVGLdr2.DchY2Show = (sbyte)ON;
								axGrpVGLdr2.DchY2WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY2LnName = wLnName;
								axGrpVGLdr2.DchY2WaveName = wWaveName;
								axGrpVGLdr2.DCh2Enable = (sbyte)ON;
								break;

							case 2:

								axGrpVGLdr2.DchY3Show = (sbyte)ON;
								axGrpVGLdr2.DchY3WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY3LnName = wLnName;
								axGrpVGLdr2.DchY3WaveName = wWaveName;
								axGrpVGLdr2.DCh3Enable = (sbyte)ON;
								break;

							case 3:

								axGrpVGLdr2.DchY4Show = (sbyte)ON;
								axGrpVGLdr2.DchY4WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY4LnName = wLnName;
								axGrpVGLdr2.DchY4WaveName = wWaveName;
								axGrpVGLdr2.DCh4Enable = (sbyte)ON;
								break;

							case 4:

								axGrpVGLdr2.DchY5Show = (sbyte)ON;
								axGrpVGLdr2.DchY5WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY5LnName = wLnName;
								axGrpVGLdr2.DchY5WaveName = wWaveName;
								axGrpVGLdr2.DCh5Enable = (sbyte)ON;
								break;

							case 5:

								axGrpVGLdr2.DchY6Show = (sbyte)ON;
								axGrpVGLdr2.DchY6WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY6LnName = wLnName;
								axGrpVGLdr2.DchY6WaveName = wWaveName;
								axGrpVGLdr2.DCh6Enable = (sbyte)ON;
								break;

							case 6:

								axGrpVGLdr2.DchY7Show = (sbyte)ON;
								axGrpVGLdr2.DchY7WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY7LnName = wLnName;
								axGrpVGLdr2.DchY7WaveName = wWaveName;
								axGrpVGLdr2.DCh7Enable = (sbyte)ON;
								break;

							case 7:

								axGrpVGLdr2.DchY8Show = (sbyte)ON;
								axGrpVGLdr2.DchY8WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY8LnName = wLnName;
								axGrpVGLdr2.DchY8WaveName = wWaveName;
								axGrpVGLdr2.DCh8Enable = (sbyte)ON;
								break;

							case 8:

								axGrpVGLdr2.DchY9Show = (sbyte)ON;
								axGrpVGLdr2.DchY9WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY9LnName = wLnName;
								axGrpVGLdr2.DchY9WaveName = wWaveName;
								axGrpVGLdr2.DCh9Enable = (sbyte)ON;
								break;

							case 9:

								axGrpVGLdr2.DchY10Show = (sbyte)ON;
								axGrpVGLdr2.DchY10WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY10LnName = wLnName;
								axGrpVGLdr2.DchY10WaveName = wWaveName;
								axGrpVGLdr2.DCh10Enable = (sbyte)ON;
								break;

							case 10:

								axGrpVGLdr2.DchY11Show = (sbyte)ON;
								axGrpVGLdr2.DchY11WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY11LnName = wLnName;
								axGrpVGLdr2.DchY11WaveName = wWaveName;
								axGrpVGLdr2.DCh11Enable = (sbyte)ON;
								break;

							case 11:

								axGrpVGLdr2.DchY12Show = (sbyte)ON;
								axGrpVGLdr2.DchY12WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY12LnName = wLnName;
								axGrpVGLdr2.DchY12WaveName = wWaveName;
								axGrpVGLdr2.DCh12Enable = (sbyte)ON;
								break;

							case 12:

								axGrpVGLdr2.DchY13Show = (sbyte)ON;
								axGrpVGLdr2.DchY13WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY13LnName = wLnName;
								axGrpVGLdr2.DchY13WaveName = wWaveName;
								axGrpVGLdr2.DCh13Enable = (sbyte)ON;
								break;

							case 13:

								axGrpVGLdr2.DchY14Show = (sbyte)ON;
								axGrpVGLdr2.DchY14WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY14LnName = wLnName;
								axGrpVGLdr2.DchY14WaveName = wWaveName;
								axGrpVGLdr2.DCh14Enable = (sbyte)ON;
								break;

							case 14:

								axGrpVGLdr2.DchY15Show = (sbyte)ON;
								axGrpVGLdr2.DchY15WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY15LnName = wLnName;
								axGrpVGLdr2.DchY15WaveName = wWaveName;
								axGrpVGLdr2.DCh15Enable = (sbyte)ON;
								break;

							case 15:

								axGrpVGLdr2.DchY16Show = (sbyte)ON;
								axGrpVGLdr2.DchY16WaveType = (sbyte)GRP_VGL_DIGITAL;
								axGrpVGLdr2.DchY16LnName = wLnName;
								axGrpVGLdr2.DchY16WaveName = wWaveName;
								axGrpVGLdr2.DCh16Enable = (sbyte)ON;
								break;

						}
					}
				}

				//画面表示情報
				GRAPH_POSITIONINF m_stGraphPosInf = rtm2.getGraphPosInf();

				// Bias and scale are set for every view channel, whatever its display flag.
				// Indexes 0 to 7 go to analog rows 1 to 8, and indexes 8 to 23 go to digital rows
				// 1 to 16, so the digital row is i minus 7. Example: i=10 sets DchY3.
				for (int i = 0; i < VIEW_CH_MAX; i++) {

					// The effective scale is the stored scale divided by the zoom factor. Example:
					// scale 10 at zoom 2 gives 5.
					float wChScale = m_stGraphPosInf.fChScale[i] / m_stGraphPosInf.nChZoom[i];

					//wChScaleの最大値を超える場合はnumericUpDown_scaleの最大値をchGainに格納
					if (wChScale > Convert.ToSingle(numericUpDown_scale.Maximum)) {
						wChScale = Convert.ToSingle(numericUpDown_scale.Maximum);
					}

					switch (i) {
						case 0:

							axGrpVGLdr2.AchY1Bias = (int)m_stGraphPosInf.nChYBias[i];//現在チャンネルの中心位置バイアス((表示チャンネルの中心線にセットする値)
							axGrpVGLdr2.AchY1ScaleValue = wChScale;//レンジ設定値(変化で量が変わるのでその値を入れる)

							break;

						case 1:
							axGrpVGLdr2.AchY2Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.AchY2ScaleValue = wChScale;
							break;

						case 2:
							axGrpVGLdr2.AchY3Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.AchY3ScaleValue = wChScale;
							break;

						case 3:
							axGrpVGLdr2.AchY4Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.AchY4ScaleValue = wChScale;
							break;

						case 4:
							axGrpVGLdr2.AchY5Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.AchY5ScaleValue = wChScale;
							break;

						case 5:
							axGrpVGLdr2.AchY6Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.AchY6ScaleValue = wChScale;
							break;

						case 6:
							axGrpVGLdr2.AchY7Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.AchY7ScaleValue = wChScale;
							break;

						case 7:
							axGrpVGLdr2.AchY8Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.AchY8ScaleValue = wChScale;
							break;

						case 8:
							axGrpVGLdr2.DchY1Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY1ScaleValue = wChScale;
							break;

						case 9:
							axGrpVGLdr2.DchY2Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY2ScaleValue = wChScale;
							break;

						case 10:
							axGrpVGLdr2.DchY3Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY3ScaleValue = wChScale;
							break;

						case 11:
							axGrpVGLdr2.DchY4Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY4ScaleValue = wChScale;
							break;

						case 12:
							axGrpVGLdr2.DchY5Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY5ScaleValue = wChScale;
							break;

						case 13:
							axGrpVGLdr2.DchY6Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY6ScaleValue = wChScale;
							break;

						case 14:
							axGrpVGLdr2.DchY7Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY7ScaleValue = wChScale;
							break;

						case 15:
							axGrpVGLdr2.DchY8Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY8ScaleValue = wChScale;
							break;

						case 16:
							axGrpVGLdr2.DchY9Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY9ScaleValue = wChScale;
							break;

						case 17:
							axGrpVGLdr2.DchY10Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY10ScaleValue = wChScale;
							break;

						case 18:
							axGrpVGLdr2.DchY11Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY11ScaleValue = wChScale;
							break;

						case 19:
							axGrpVGLdr2.DchY12Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY12ScaleValue = wChScale;
							break;

						case 20:
							axGrpVGLdr2.DchY13Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY13ScaleValue = wChScale;
							break;

						case 21:
							axGrpVGLdr2.DchY14Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY14ScaleValue = wChScale;
							break;

						case 22:
							axGrpVGLdr2.DchY15Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY15ScaleValue = wChScale;
							break;

						case 23:
							axGrpVGLdr2.DchY16Bias = (int)m_stGraphPosInf.nChYBias[i];
							axGrpVGLdr2.DchY16ScaleValue = wChScale;
							break;


					}
				}
				// The main control takes the second control's sub-draw pointer before both are
				// redrawn, the second control first.
				this.axGrpVGLdr1.SubDrawPtr = this.axGrpVGLdr2.SubDrawPtr;
				axGrpVGLdr2.FuncGrpDraw(0);
				axGrpVGLdr1.FuncGrpDraw(0);
				flag = true;
			}
			catch (Exception ex) {
				// The exception object is discarded; callers only see false.
				flag = false;
			}

			return flag;
		}

		/// <summary>
		/// Classifies the trigger settings in the main wave info, rtm, not rtm2. It returns -1 when
		/// no analog or digital channel has its trigger flag set, 0 when only analog or only
		/// digital channels do, and -2 when both kinds do. Example: analog channel 3 and digital
		/// channel 1 flagged gives -2, while only digital channel 5 flagged gives 0. The digital
		/// loop returns at the first flagged channel.
		/// </summary>
		private int checkTrigger()
		{
			short flag = -1;

			for (short i = 0; i < ANALOG_CH_INI_MAX; i++) {
				if (rtm.m_stRtmWaveInf.astAnalogCh[i].bTrgFlg == (byte)DEF_TRUE) {
					flag = 0;
				}
			}
			for (short i = 0; i < DIGITAL_CH_INI_MAX; i++) {
				if (rtm.m_stRtmWaveInf.astDigitalCh[i].bTrgFlg == (byte)DEF_TRUE) {
					if (flag == 0) {
						return -2;
					}
					else {
						return 0;
					}
				}
			}
			return flag;
		}		

		/***********************************************************************************************************/
		//タイマー
		private void TBM_Tick()
		{
			// Polls the main document's trace-back status on each tick. Every error status turns
			// off drawing, stops timer_RTM, calls stop and shows its own warning. Only the
			// bank-not-selected case passes false to stop.
			RtmDoc.TraceBackStatus ts = doc.GetTraceStatus();
			bool isContinue = true;
			
			switch (ts) {
				case RtmDoc.TraceBackStatus.INTERLOCKED:
					isDraw = false;
					timer_RTM.Stop();
					stop(true);
					Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_TraceCancel);
					break;
				case RtmDoc.TraceBackStatus.NG_NOT_CONNECT_INV:
					isDraw = false;
					timer_RTM.Stop();
					stop(true);
					Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotConnectINV);
					break;
				case RtmDoc.TraceBackStatus.NG_NOT_SELECT_BANK:
					isDraw = false;
					timer_RTM.Stop();
					stop(false);
					Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotSelectBank);
					break;
				case RtmDoc.TraceBackStatus.NG_NOT_EXPECT_ERR:
					isDraw = false;
					timer_RTM.Stop();
					stop(true);
					Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NotExpectErr);
					break;
				case RtmDoc.TraceBackStatus.TRACE_INIT_SUCCESS: // collect start
					// The init and next-bank statuses clear isContinue, so the button re-enabling
					// at the end of the method is skipped while collection goes on.
					isContinue = false;  // collect do not finish
					break;
				case RtmDoc.TraceBackStatus.GET_DATA_NEXT_BANK: // collect do not finish
					isContinue = false;
					break;
				case RtmDoc.TraceBackStatus.FINISH:  // collect finish
					// On finish the timer stops first. The data is then updated, made visible and
					// relocated before the adaptor's reference is set, in the same order
					// ReadSecondData uses.
					timer_RTM.Stop();

					// データサイズ調整
					doc.Access.UpdateDigitalData();
					doc.Access.MakeVisibleWaveData();
					doc.RelocateWaveData();
					adaptor.SetDataReference(doc.Access);
					// スクロールバー調整
					axGrpVGLdr1.CursolAFollowingGraph = (sbyte)FUNC_GRP_GLD_ENABLE;
					// Cursor following is switched on for this one-screen scroll, which refreshes
					// the table, and switched off again inside the width check. If the graph is no
					// wider than MIN_GRAPH_WIDTH, following stays on and the reset, redraw and
					// stop below are skipped, but the buttons are still re-enabled.
					axGrpVGLdr1.FuncGrpXMove((int)FUNC_STROKE.FUNC_GRP_SCROLL_UP_1SCRN, 1); // Refresh Table
					if (axGrpVGLdr1.Width > MIN_GRAPH_WIDTH) {
						// カーソル追従モードをリセット
						axGrpVGLdr1.CursolAFollowingGraph = (sbyte)FUNC_GRP_GLD_DISABLE;
						// グラフの横幅最大化 ==> スクロールバー調整
						if (gstSTraceTbl.Count > 0) {
							hScrollBar_GageG.Value = 0;
						}
						else {
							hScrollBar_GrphMove.Enabled = false;
						}
						// グラフの位置リセット
						hScrollBar_GageG.Value = 0;
						vScrollBar_GageH.Value = 0;
						// The sampling time is then recomputed in ms. The high-speed formula is
						// used only in HIM mode with index 0 or 1. Otherwise an index below 3 uses
						// the low-speed formula, and an index of 3 or more keeps the stored time.
						// Both helpers return microseconds, divided by 1000, so 250 becomes 0.25.
						hScrollBar_GrphMove.Value = 0;
						// サンプリングクロック計算
						if ((traceMode == TraceMode.HIM) &&(rtm.m_stRtmWaveInf.nSamplingIndex < 2)) {
							rtm.m_stRtmWaveInf.nSamplingTime = rtm.m_stRtmWaveInf.GetHighSamplingTime_us(rtm.m_stRtmWaveInf.nSamplingIndex, doc.Access.TraceCommand.TraceBackBankReadInfo.K82Setting) / 1000d;

						}
						else if (rtm.m_stRtmWaveInf.nSamplingIndex < 3) {
							rtm.m_stRtmWaveInf.nSamplingTime = rtm.m_stRtmWaveInf.GetLowSamplingTime_us(doc.Access.TraceCommand.TraceBackBankReadInfo.K82Setting) / 1000d;
						}
						// isDrawView is raised before OnUpdate runs, and isDraw is set back to
						// true only after the explicit draw and before stop(true).
						isDrawView = true;
						// グラフの再描画
						OnUpdate(this, null);
						axGrpVGLdr1.FuncGrpDraw(0);
						isDraw = true;
						stop(true);
					}
					break;
				default:
					break;
			}

			// ボタンの状態を設定
			if (isContinue) {
				// 制御ボタン
				tabControl_Setting.Enabled = true;
				// Reached for every error status, for FINISH and for unlisted statuses. It
				// re-enables the settings tab and the save, copy, detail and settings buttons and
				// clears the wait cursor.
				button_Save.Enabled = true;
				button_Copy.Enabled = true;
				button_RtmDetailInfo.Enabled = true;
				button_Settings.Enabled = true;
				Cursor.Current = Cursors.Default;
				Application.UseWaitCursor = false;
			}
		}		

		/***********************************************************************************************************/
		private void update_button_Click(object sender, System.EventArgs e)
		{
			file_info_update();
		}

		//ファイル情報タブ表示内容更新
		private void file_info_update()
		{
			// A default DateTime, which button_Settings_Click stores on reset, marks a time that
			// was never set, so both labels for it are blanked. Otherwise date and time go to
			// separate labels. In .NET custom formats the slash is the culture's date separator,
			// so some locales show a different character.
			DateTime nullDataTime = new DateTime();
			if (StartTime.CompareTo(nullDataTime) == 0) {
				this.label_TraceDayView.Text = "";
				this.label_TraceTimeView.Text = "";
			}
			else {
				this.label_TraceDayView.Text = StartTime.ToString("yyyy/MM/dd");
				this.label_TraceTimeView.Text = StartTime.ToString("HH:mm:ss");
			}
			if (TriggerTime.CompareTo(nullDataTime) == 0) {
				this.label_TriggerDayView.Text = "";
				this.label_TriggerTimeView.Text = "";
			}
			else {
				this.label_TriggerDayView.Text = TriggerTime.ToString("yyyy/MM/dd");
				this.label_TriggerTimeView.Text = TriggerTime.ToString("HH:mm:ss");
			}
		}
		
		//ファイル情報タブを押したとき
		private void tabPage_FileInfo_Enter(object sender, EventArgs e)
		{
			file_info_update();
		}
		
		/// <summary>
		/// Builds the label from the sampling-time prefix, a space, the time in ms and the unit
		/// text. Example: 0.25 appears as 0.25 between prefix and unit. The double is formatted
		/// with the current culture.
		/// </summary>
		private void SetSampling_Labe()
		{
			//サンプリングをlabelにセット
			Sampling_Label.Text = ALRIRIO.Properties.Resources.Str_sampling + " " + rtm.m_stRtmWaveInf.nSamplingTime + ALRIRIO.Properties.Resources.Str_sampling_unit_ms;
		}

        /// <summary>
        /// The import and all its messages run inside a WaitCursor scope, which is disposed on
        /// exit, including when an exception is thrown.
        /// </summary>
        private void button_Import_Click(object sender, EventArgs e)
        {
            using(new CommonParts.WaitCursor())
            {
                ImportCstmzRtmWaveInfo();
            }
        }

        /// <summary>
        /// Imports with the current trace mode and reports the result as a user action. Because
        /// bStartupImport is false, the success notice and the model and missing-file warnings are
        /// not suppressed.
        /// </summary>
        private void ImportCstmzRtmWaveInfo()
        {
            SettingInfo.CstmzRtmWaveInfoImportResult eResult = doc.importCstmzRtmWaveInfo(traceMode);

            ShowImportCstmzRtmWaveInfoResultMsg(eResult, false);
        }

        /// <summary>
        /// Reports an import result. Success is decided by IsCstmzRtmWaveInfoImportSucceeded, but a
        /// successful result can still carry bits for analog overflow, digital block overflow and
        /// model difference. Each bit is tested with a bitwise AND, so one import can raise several
        /// warnings. bStartupImport true suppresses the success notice, the model warning and the
        /// missing-file warning, but not the overflow warnings or the read-failure box.
        /// </summary>
        private void ShowImportCstmzRtmWaveInfoResultMsg(SettingInfo.CstmzRtmWaveInfoImportResult eResult, bool bStartupImport)
        {
            if (SettingInfo.IsCstmzRtmWaveInfoImportSucceeded(eResult))
            {
                if (bStartupImport == false)
                {
                    // 成功
                    Common.dispInfoOK(string.Format(
                        CustomizableLogicResources.Trace_Import_Format,
                        doc.getSettingInfo().CstmzRtmWaveInfoFileTime.ToString(CustomizableLogicResources.Output_TimeFormat_LogTime)));
                }

                // アナログ数超過を返却
                if ((eResult & SettingInfo.CstmzRtmWaveInfoImportResult.ErrAnalogCountOver) == SettingInfo.CstmzRtmWaveInfoImportResult.ErrAnalogCountOver)
                {
                    Common.dispWarning(string.Format(
                        CustomizableLogicResources.Trace_AnalogCountOver,
                        doc.getSettingInfo().AnalogItemMaxNum));
                }

                // デジタルブロック数超過を返却
                if ((eResult & SettingInfo.CstmzRtmWaveInfoImportResult.ErrDigitalCountOver) == SettingInfo.CstmzRtmWaveInfoImportResult.ErrDigitalCountOver)
                {
                    Common.dispWarning(string.Format(
                        CustomizableLogicResources.Trace_DigitalCountOver,
                        doc.getSettingInfo().DigitalBlockMaxNum));
                }

                // 機種差を返却、立ち上げ時は返却しない
                if ((eResult & SettingInfo.CstmzRtmWaveInfoImportResult.ErrModelDifference) == SettingInfo.CstmzRtmWaveInfoImportResult.ErrModelDifference && bStartupImport == false)
                {
                    // The model-difference text has a separate variant when the touch-panel
                    // connection check returns 1.
                    if (API.TouchPanel_Connect_Check() == 1)
                    {
                        Common.dispWarning(CustomizableLogicResources.Trace_DifferenceInverter_TP);
                    }
                    else
                    {
                        Common.dispWarning(CustomizableLogicResources.Trace_DifferenceInverter);
                    }
                }
            }
            else
            {
                // Failure codes other than file-missing and import-failed show no message at all.
                if (eResult == SettingInfo.CstmzRtmWaveInfoImportResult.ErrFileNotExists)
                {
                    // 読み込み
                    if (bStartupImport == false)
                    {
                        Common.dispWarning(string.Format(
                            CustomizableLogicResources.Trace_FileNotExists,
                            CstmzRtmWaveInfo.GetFilePath()));
                    }
                }
                else if (eResult == SettingInfo.CstmzRtmWaveInfoImportResult.ErrImportFailed)
                {
                    // 読み込み失敗
                    CustomizableLogicMsgBox.ShowFileReadFailed(CstmzRtmWaveInfo.GetFilePath());
                }
            }
        }

		//Loaderの起動時どこから起動したかによってボタンを押せなくする
		public void FileOpenFormChange()
		{
            // Disables the start/stop, detail-info and settings buttons. TBM_Tick re-enables the
            // last two when it reaches its button block; start/stop is not re-enabled in this part
            // of the class.
            button_Start_Stop.Enabled = false;

			this.button_RtmDetailInfo.Enabled = false;
			this.button_Settings.Enabled = false;
		}

        //保存
        RTM_SAVE_RESULT SaveToFile(string inFileName, bool inDrawSave)
        {
            // Saves according to the upper-cased extension and returns which kind of save
            // succeeded, or RTM_SAVE_NG. CSV and binary saves go through doc.SaveFile with the
            // current A/B cursor positions, the start and trigger times and the file-info text.
            // Image saves take a snapshot from the adaptor. A zero return from SaveFile means
            // failure and shows the save warning.
            RTM_SAVE_RESULT ret;
            string fileExRet;
            string path;
            //CSVファイルとJPEG・・・年測ファイルを判定
            fileExRet = System.IO.Path.GetExtension(inFileName).ToUpper();
            path = System.IO.Path.GetFileName(inFileName);
            ret = RTM_SAVE_RESULT.RTM_SAVE_NG;
            //バイナリについては今のUCで取得してきたものを全部セーブ。

            int CursA = axGrpVGLdr1.CursolXdat;
            int CursB = axGrpVGLdr1.CursolXdatB;

            string str = richTextBox_fileinfo.Text;
            // The extension is upper-cased, so ".csv", ".jpg" and ".bmp" match too. Any other
            // extension falls through to the binary branch.
            if (fileExRet == ".CSV") {
                // csv保存
                rtm.m_stRtmWaveInf.bySaveKind = (byte)RtmWaveInfo.SAVE_KIND.SAVE_KIND_CSV;

                // CSV writes the table from row 0 with the automatic-trace save size. The argument
                // that carries the byte budget in the binary branch is 0 here.
                int nRet = this.doc.SaveFile(inFileName, traceMode, 0, (int)this.gstSTraceTbl.Count, CursA, CursB, this.data, (int)this.rtm.getAutoTraceInf().nSaveSize, 0, ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language, 0, StartTime.ToString("yyyy/MM/dd HH:mm:ss"), TriggerTime.ToString("yyyy/MM/dd HH:mm:ss"), str);
                if (nRet == 0) {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FileSaveErr);
                    ret = RTM_SAVE_RESULT.RTM_SAVE_NG;
                }
                else {
                    ret = RTM_SAVE_RESULT.RTM_SAVE_OK_CSV;
                }
            }
            else if (fileExRet == ".JPG") {
                // 画像保存
                System.Drawing.Image img = adaptor.GetGraphImage();
                // The image is disposed right after saving. A null image means no snapshot could
                // be taken and shows the copy warning instead.
                if (img != null) {
                    img.Save(inFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    img.Dispose();
                    ret = RTM_SAVE_RESULT.RTM_SAVE_OK_IMAGE;
                }
                else {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_CopyErr);
                    ret = RTM_SAVE_RESULT.RTM_SAVE_NG;
                }

            }
            else if (fileExRet == ".BMP") {
                // 画像保存
                System.Drawing.Image img = adaptor.GetGraphImage();
                if (img != null) {
                    img.Save(inFileName, System.Drawing.Imaging.ImageFormat.Bmp);
                    img.Dispose();
                    ret = RTM_SAVE_RESULT.RTM_SAVE_OK_IMAGE;
                }
                else {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_CopyErr);
                    ret = RTM_SAVE_RESULT.RTM_SAVE_NG;
                }
            }
            else // *.bin
            {

                // The byte budget for all binary parts is nSaveSizeAll megabytes; 10 gives
                // 10*1024*1024 = 10485760 bytes. The base name is the dot-separated segment before
                // the last one, so inFileName has to contain a dot.
                int size = this.rtm.getAutoTraceInf().nSaveSizeAll * 1024 * 1024;
                string temp = inFileName;
                string[] str2 = temp.Split('.');
                string name = str2[str2.Length - 2];
                int num = 1;
                int save_num = 0; // 0をもたせておくのは、save_numが0⇒保存データが0MBの意味なので
                if (this.traceMode != TraceMode.TBM && this.rtm.getAutoTraceInf().bSaveSize == (byte)RtmWaveInfo.SAVE_SIZE.SAVE_SIZE_ON) // TraceBackのみ 自動分割保存 するが選択されていれば
                {
                    // Worked example: 2500 rows with nSaveSize 1000 gives 2499/1000+1 = 3 parts.
                    // num stays 1 in TBM mode or when auto-split is off.
                    num = (int)(((ulong)this.gstSTraceTbl.Count - 1) / (ulong)this.rtm.getAutoTraceInf().nSaveSize + 1); // [データ数-1] を nSaveSize で割って、改めて+1して・・・とやっている ==> num はいわば「分割」数
                }
                // save_num stays 0 unless savefile_no is nonzero. With 0 the loop writes a single
                // file under the original name and breaks after the first SaveFile.
                if (savefile_no != 0)
                {
                    save_num = (int)this.rtm.getAutoTraceInf().nSaveSize;
                }


                // bin保存
                if (inDrawSave)
                {
                    // When inDrawSave is false nothing is written and the result stays
                    // RTM_SAVE_NG, with no warning.
                    this.rtm.m_stRtmWaveInf.bySaveKind = (byte)RtmWaveInfo.SAVE_KIND.SAVE_KIND_BINARY;

                    int ndata0 = 0; // saveする1つ目のデータ
                    int nRet = 0;
                    for (int n = 0; n < num; n++) {
                        // For numbered parts the base segment becomes base_(savefile_no+n+1) and
                        // all segments are rejoined with dots. Example: trace.bin with savefile_no
                        // 1 yields trace_2.bin, trace_3.bin and so on.
                        if (save_num != 0) {
                            str2[str2.Length - 2] = name + "_" + (savefile_no + n + 1);
                            temp = str2[0];
                            for (int i = 1; i < str2.Length; i++) {
                                temp += "." + str2[i];
                            }
                        }
                        nRet = this.doc.SaveFile(temp, traceMode, ndata0, (int)this.gstSTraceTbl.Count, CursA, CursB, this.data, save_num, size, ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.Language, 0, StartTime.ToString("yyyy/MM/dd HH:mm:ss"), TriggerTime.ToString("yyyy/MM/dd HH:mm:ss"), str);
                        if ((0 == nRet) || (0 == save_num)) {
                            break;
                        }
                        else {
                            // Each following part starts nSaveSize rows after the previous one.
                            ndata0 += (int)this.rtm.getAutoTraceInf().nSaveSize;
                        }
                        // The nonzero result of SaveFile is subtracted from the remaining byte
                        // budget. When the budget reaches zero or below, a size warning is shown
                        // and nRet is forced to 0, so the general save-error warning follows as
                        // well.
                        size -= nRet;
                        if (0 >= size) {
                            Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FileSizeOver);
                            nRet = 0;
                            break;
                        }
                    }

                    if (0 == nRet) {
                        Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_FileSaveErr);
                        ret = RTM_SAVE_RESULT.RTM_SAVE_NG;
                    }
                    else {
                        ret = RTM_SAVE_RESULT.RTM_SAVE_OK_BIN;
                    }
                }
            }
            return ret;
        }

		//初期化ボタン
		private void button_Settings_Click(object sender, System.EventArgs e)
		{
			// Opens the settings dialog on the current wave info, and only a Yes result applies
			// it. The dialog's wave info replaces rtm's, and the times reset to default so the
			// file-info labels go blank. Graph data, drawing and monitor data are then cleared.
			// OnUpdate runs with init_flg raised for that one call only, followed by graph
			// reinitialisation, tab refreshes and a resize pass.
			VGX_RTM_Dialog.Dialog_Settings dlg_setting = new VGX_RTM_Dialog.Dialog_Settings(rtm.m_stRtmWaveInf, traceMode, ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv, ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.RegionSpecText);
			if (dlg_setting.ShowDialog(this) == DialogResult.Yes) {
				this.rtm.m_stRtmWaveInf = dlg_setting.getRtmWaveInfo();
				// File Info初期化
				StartTime = new DateTime();
				TriggerTime = new DateTime();
				// 描画部初期化
                ResetGraphScroll();
                ResetCursolScroll();

				doc.Access.ClearGraphData();
				axGrpVGLdr1.FuncGrpErase((int)ERASE_KIND.ERASE_ALL);
				axGrpVGLdr1.FuncGrpDraw((int)FUNC_DRW.FUNC_GRP_DRW_CIRCLE1);
				ClearMonitorData();
				isDrawView = false;
				init_flg = true;
				OnUpdate(this, null);
				init_flg = false;
				initRealTimeTraceGraph();
                OnUpdateMonitorTub();
                OnUpdateGraphTub();
				axGrpVGLdr1_Resize(this, null);
			}
		}

		/// <summary>
		/// Returns the main form's wave info held in rtm, not the second graph's rtm2.
		/// </summary>
		public RtmWaveInfo getRtmWaveInfo()
		{
			return rtm;
		}
	}	
}
