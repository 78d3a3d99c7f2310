/*
 * Copies waveform display settings into a graph control (AxGrpVGLdr) and captures the drawn graph
 * as an image. The constructor fixes the control and the trace mode. SetDataReference points the
 * control's memory slots at references taken from a TrgAccess, and Set re-reads the form's
 * RtmWaveInfo and pushes per-channel display, scale, trigger and unit-conversion settings.
 * SetTraceBackTrgPoint then adjusts the trigger point in TBM mode. Per-channel settings use 24
 * slots, with analog channels in 0–7 and digital channels in 8–23, and GetGraphImage goes through
 * a temp bitmap file that the finalizer deletes.
 */
using System;
using AxGRPVGLDRLib;
using System.Drawing;
using System.IO;

namespace ALRIRIO {
  /// <summary>
  /// グラフライブラリのデータを設定するクラス
  /// </summary>
  public class GraphAdaptor {
    /// <summary>Waveファイルの種類</summary>
    public enum WaveType { Analog = 0, Digital = 1 }
    /// <summary>グラフライブラリのオブジェクト</summary>
    private readonly AxGrpVGLdr graph;
    /// <summary>RtmWaveInfoのデータ</summary>
    private RtmWaveInfo data;
    /// <summary>実時間波形の表示方法</summary>
    private readonly TraceMode mode;

    /// <summary>
    /// 引数なしのコンストラクタの使用を禁止
    /// </summary>
    private GraphAdaptor() { }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="graph">グラフライブラリのオブジェクト</param>
    /// <param name="data">RtmWaveInfoのデータ</param>
    /// <param name="mode">実時間波形の表示方法</param>
    public GraphAdaptor(AxGrpVGLdr graph, RtmWaveInfo data, TraceMode mode) {
      // The control and the mode stay fixed for the adaptor's lifetime. data is only a starting
      // value, because Set replaces it with the form's current RtmWaveInfo.
      this.graph = graph;
      this.data = data;
      this.mode = mode;
    }

    /// <summary>
    /// デストラクタのかわり。
    /// 終了時に生成したファイルを削除するためだけのコード。
    /// </summary>
    ~GraphAdaptor() {
      // ファイル削除
      try {
        // Runs on the finalizer thread at an unspecified time after the object becomes
        // unreachable. File.Delete does nothing when the file is absent, and an IOException, such
        // as the file still being open, is caught so it does not escape the finalizer.
        File.Delete(GetGraphFileName());
      } catch (IOException) {
      }
    }

    #region "グラフライブラリ設定"

    /// <summary>
    /// 参照カウントをセットする
    /// </summary>
    /// <param name="access">TrgAccessのオブジェクト</param>
    public void SetDataReference(TrgAccess access) {
      // The count reference is set first, then the visible analog, visible digital and glitch
      // references, all read from access.
      graph.TraceRealCont = access.Data.CountReference;

      // アナログチャンネルの設定
      var aVisibleList = access.GetVisibleAnalogChannelReferences();
      // ch counts visible channels in list order, not channel numbers, so visible references are
      // packed from TraceMemCh1 upward. With three visible analog channels, Ch1–Ch3 get them and
      // Ch4–Ch8 keep whatever they held before. Any references past the eighth match no case and
      // are ignored.
      int ch = 0;
      foreach (int r in aVisibleList) {
        switch (ch) {
          case 0: graph.TraceMemCh1 = r; break;
          case 1: graph.TraceMemCh2 = r; break;
          case 2: graph.TraceMemCh3 = r; break;
          case 3: graph.TraceMemCh4 = r; break;
          case 4: graph.TraceMemCh5 = r; break;
          case 5: graph.TraceMemCh6 = r; break;
          case 6: graph.TraceMemCh7 = r; break;
          case 7: graph.TraceMemCh8 = r; break;
        }
        ch++;
      }
      // デジタルチャンネルの設定
      var dvList = access.GetVisibleDigitalChannelReferences();
      // The digital list is packed the same way into sixteen slots. ch is reset so the first
      // visible digital reference goes to TraceMemDg1.
      ch = 0;
      foreach (int r in dvList) {
        switch (ch) {
          case 0: graph.TraceMemDg1 = r; break;
          case 1: graph.TraceMemDg2 = r; break;
          case 2: graph.TraceMemDg3 = r; break;
          case 3: graph.TraceMemDg4 = r; break;
          case 4: graph.TraceMemDg5 = r; break;
          case 5: graph.TraceMemDg6 = r; break;
          case 6: graph.TraceMemDg7 = r; break;
          case 7: graph.TraceMemDg8 = r; break;
          case 8: graph.TraceMemDg9 = r; break;
          case 9: graph.TraceMemDg10 = r; break;
          case 10: graph.TraceMemDg11 = r; break;
          case 11: graph.TraceMemDg12 = r; break;
          case 12: graph.TraceMemDg13 = r; break;
          case 13: graph.TraceMemDg14 = r; break;
          case 14: graph.TraceMemDg15 = r; break;
          case 15: graph.TraceMemDg16 = r; break;
        }
        ch++;
      }
      // グリッチチャンネルの設定
      graph.TraceMemGrg1 = access.DigitalGritch.Ch1Reference;
      graph.TraceMemGrg2 = access.DigitalGritch.Ch2Reference;
      graph.TraceMemGrg3 = access.DigitalGritch.Ch3Reference;
      graph.TraceMemGrg4 = access.DigitalGritch.Ch4Reference;
      graph.TraceMemGrg5 = access.DigitalGritch.Ch5Reference;
      graph.TraceMemGrg6 = access.DigitalGritch.Ch6Reference;
      graph.TraceMemGrg7 = access.DigitalGritch.Ch7Reference;
      graph.TraceMemGrg8 = access.DigitalGritch.Ch8Reference;
      graph.TraceMemGrg9 = access.DigitalGritch.Ch9Reference;
      graph.TraceMemGrg10 = access.DigitalGritch.Ch10Reference;
      graph.TraceMemGrg11 = access.DigitalGritch.Ch11Reference;
      graph.TraceMemGrg12 = access.DigitalGritch.Ch12Reference;
      graph.TraceMemGrg13 = access.DigitalGritch.Ch13Reference;
      graph.TraceMemGrg14 = access.DigitalGritch.Ch14Reference;
      graph.TraceMemGrg15 = access.DigitalGritch.Ch15Reference;
      graph.TraceMemGrg16 = access.DigitalGritch.Ch16Reference;
    }

    /// <summary>
    /// 折り返し実時間波形のトリガ位置を設定する
    /// </summary>
    /// <param name="access">TrgAccessのオブジェクト</param>
    public void SetTraceBackTrgPoint(TrgAccess access) {
      // The trigger point is reset to the left edge with movement off only in TBM mode with a
      // negative count. In every other case the control's current values stay.
      if (mode == TraceMode.TBM && access.Data.Count < 0) {
        graph.TrgPntX = 0;
        graph.TrgPointMove = 0;
      }
    }

    /// <summary>
    /// グラフに設定を反映させる
    /// </summary>
    /// <param name="formReal">RealTimeTraceFormのオブジェクト</param>
    public void Set(RealTimeTraceForm formReal) {
      // data is overwritten here, so Set never uses the RtmWaveInfo given to the constructor. ini,
      // glInf and gpInf are all read from this fresh copy.
      data = formReal.getRtmWaveInfo();
      RTM_WAVEINF ini = data.m_stRtmWaveInf;
      GRAPH_LINEINF glInf = data.getGraphLineInf();
      var analogWaveInf = ini.astAnalogCh;
      var digitalWaveInf = ini.astDigitalCh;
      // gpInf supplies the per-slot scale, zoom and X shift. glInf supplies the grid and the
      // per-slot line style, thickness and color.
      GRAPH_POSITIONINF gpInf = data.getGraphPosInf();

      // 以下、VGXLib.ocx設定項目///////////////////////////
      // サンプリング間隔
      for (int i = 0; i < ini.nNumOfAnalogCh; i++) {
        // The loop stops at the first analog channel whose isHighSampling is 0 and sets SampleTime
        // to nHighSamplingTime. Every channel before it writes nSamplingTime. For example, flags
        // 1,1,0,1 write nSamplingTime twice, then nHighSamplingTime, then stop. When
        // nNumOfAnalogCh is 0, SampleTime is not written.
        if (ini.astAnalogCh[i].isHighSampling == 0) {
          graph.SampleTime = ini.nHighSamplingTime;
          break;
        } else {
          graph.SampleTime = ini.nSamplingTime;
        }
      }
      // FromArgb reads the value as 0xAARRGGBB with alpha in the top byte. The channel colors
      // below go through FromWin32 instead, which reads 0x00BBGGRR.
      graph.AxisColor = Color.FromArgb((int)glInf.dwGridLineColor);//目盛線の色
      graph.AxisBorder = (int)glInf.nGridLineKind;//目盛線の種類

      // チャンネルの表示/非表示
      graph.ACh1Enable = Convert.ToSByte(analogWaveInf[0].bDispFlg == 1);
      graph.ACh2Enable = Convert.ToSByte(analogWaveInf[1].bDispFlg == 1);
      graph.ACh3Enable = Convert.ToSByte(analogWaveInf[2].bDispFlg == 1);
      graph.ACh4Enable = Convert.ToSByte(analogWaveInf[3].bDispFlg == 1);
      graph.ACh5Enable = Convert.ToSByte(analogWaveInf[4].bDispFlg == 1);
      graph.ACh6Enable = Convert.ToSByte(analogWaveInf[5].bDispFlg == 1);
      graph.ACh7Enable = Convert.ToSByte(analogWaveInf[6].bDispFlg == 1);
      graph.ACh8Enable = Convert.ToSByte(analogWaveInf[7].bDispFlg == 1);
      graph.DCh1Enable = Convert.ToSByte(digitalWaveInf[0].bDispFlg == 1);
      graph.DCh2Enable = Convert.ToSByte(digitalWaveInf[1].bDispFlg == 1);
      graph.DCh3Enable = Convert.ToSByte(digitalWaveInf[2].bDispFlg == 1);
      graph.DCh4Enable = Convert.ToSByte(digitalWaveInf[3].bDispFlg == 1);
      graph.DCh5Enable = Convert.ToSByte(digitalWaveInf[4].bDispFlg == 1);
      graph.DCh6Enable = Convert.ToSByte(digitalWaveInf[5].bDispFlg == 1);
      graph.DCh7Enable = Convert.ToSByte(digitalWaveInf[6].bDispFlg == 1);
      graph.DCh8Enable = Convert.ToSByte(digitalWaveInf[7].bDispFlg == 1);
      graph.DCh9Enable = Convert.ToSByte(digitalWaveInf[8].bDispFlg == 1);
      graph.DCh10Enable = Convert.ToSByte(digitalWaveInf[9].bDispFlg == 1);
      graph.DCh11Enable = Convert.ToSByte(digitalWaveInf[10].bDispFlg == 1);
      graph.DCh12Enable = Convert.ToSByte(digitalWaveInf[11].bDispFlg == 1);
      graph.DCh13Enable = Convert.ToSByte(digitalWaveInf[12].bDispFlg == 1);
      graph.DCh14Enable = Convert.ToSByte(digitalWaveInf[13].bDispFlg == 1);
      graph.DCh15Enable = Convert.ToSByte(digitalWaveInf[14].bDispFlg == 1);
      graph.DCh16Enable = Convert.ToSByte(digitalWaveInf[15].bDispFlg == 1);

      // 波形の表示X軸方向位置
      graph.AxisXOffset = 0;
      // 単位
      string[] unit = new string[24];
      int u;
      for (u = 0; u < unit.Length; u++) {
        // Units come only from analogWaveInf, indexed by slot, and slots at or past nNumOfAnalogCh
        // get "". For example, with nNumOfAnalogCh 4, AchY5UnitText becomes "[/div]" and every
        // digital unit text is empty. Digital slots take names from analogWaveInf[8] onward only
        // when nNumOfAnalogCh exceeds 8.
        unit[u] = u < ini.nNumOfAnalogCh ? analogWaveInf[u].szUnitName : "";
      }
      // Analog axes wrap the unit as a per-division label, so "V" becomes "[V/div]". Digital axes
      // take the bare string.
      graph.AchY1UnitText = "[" + unit[0] + "/div]";
      graph.AchY2UnitText = "[" + unit[1] + "/div]";
      graph.AchY3UnitText = "[" + unit[2] + "/div]";
      graph.AchY4UnitText = "[" + unit[3] + "/div]";
      graph.AchY5UnitText = "[" + unit[4] + "/div]";
      graph.AchY6UnitText = "[" + unit[5] + "/div]";
      graph.AchY7UnitText = "[" + unit[6] + "/div]";
      graph.AchY8UnitText = "[" + unit[7] + "/div]";
      graph.DchY1UnitText = unit[8];
      graph.DchY2UnitText = unit[9];
      graph.DchY3UnitText = unit[10];
      graph.DchY4UnitText = unit[11];
      graph.DchY5UnitText = unit[12];
      graph.DchY6UnitText = unit[13];
      graph.DchY7UnitText = unit[14];
      graph.DchY8UnitText = unit[15];
      graph.DchY9UnitText = unit[16];
      graph.DchY10UnitText = unit[17];
      graph.DchY11UnitText = unit[18];
      graph.DchY12UnitText = unit[19];
      graph.DchY13UnitText = unit[20];
      graph.DchY14UnitText = unit[21];
      graph.DchY15UnitText = unit[22];
      graph.DchY16UnitText = unit[23];

      // マーク表示線の種類
      graph.AchY1Line = (int)glInf.nChLineKind[0];
      graph.AchY2Line = (int)glInf.nChLineKind[1];
      graph.AchY3Line = (int)glInf.nChLineKind[2];
      graph.AchY4Line = (int)glInf.nChLineKind[3];
      graph.AchY5Line = (int)glInf.nChLineKind[4];
      graph.AchY6Line = (int)glInf.nChLineKind[5];
      graph.AchY7Line = (int)glInf.nChLineKind[6];
      graph.AchY8Line = (int)glInf.nChLineKind[7];
      graph.DchY1Line = (int)glInf.nChLineKind[8];
      graph.DchY2Line = (int)glInf.nChLineKind[9];
      graph.DchY3Line = (int)glInf.nChLineKind[10];
      graph.DchY4Line = (int)glInf.nChLineKind[11];
      graph.DchY5Line = (int)glInf.nChLineKind[12];
      graph.DchY6Line = (int)glInf.nChLineKind[13];
      graph.DchY7Line = (int)glInf.nChLineKind[14];
      graph.DchY8Line = (int)glInf.nChLineKind[15];
      graph.DchY9Line = (int)glInf.nChLineKind[16];
      graph.DchY10Line = (int)glInf.nChLineKind[17];
      graph.DchY11Line = (int)glInf.nChLineKind[18];
      graph.DchY12Line = (int)glInf.nChLineKind[19];
      graph.DchY13Line = (int)glInf.nChLineKind[20];
      graph.DchY14Line = (int)glInf.nChLineKind[21];
      graph.DchY15Line = (int)glInf.nChLineKind[22];
      graph.DchY16Line = (int)glInf.nChLineKind[23];

      // マーク表示線の太さ
      graph.AchY1LnBor = (int)glInf.nChLineThickness[0];
      graph.AchY2LnBor = (int)glInf.nChLineThickness[1];
      graph.AchY3LnBor = (int)glInf.nChLineThickness[2];
      graph.AchY4LnBor = (int)glInf.nChLineThickness[3];
      graph.AchY5LnBor = (int)glInf.nChLineThickness[4];
      graph.AchY6LnBor = (int)glInf.nChLineThickness[5];
      graph.AchY7LnBor = (int)glInf.nChLineThickness[6];
      graph.AchY8LnBor = (int)glInf.nChLineThickness[7];
      graph.DchY1LnBor = (int)glInf.nChLineThickness[8];
      graph.DchY2LnBor = (int)glInf.nChLineThickness[9];
      graph.DchY3LnBor = (int)glInf.nChLineThickness[10];
      graph.DchY4LnBor = (int)glInf.nChLineThickness[11];
      graph.DchY5LnBor = (int)glInf.nChLineThickness[12];
      graph.DchY6LnBor = (int)glInf.nChLineThickness[13];
      graph.DchY7LnBor = (int)glInf.nChLineThickness[14];
      graph.DchY8LnBor = (int)glInf.nChLineThickness[15];
      graph.DchY9LnBor = (int)glInf.nChLineThickness[16];
      graph.DchY10LnBor = (int)glInf.nChLineThickness[17];
      graph.DchY11LnBor = (int)glInf.nChLineThickness[18];
      graph.DchY12LnBor = (int)glInf.nChLineThickness[19];
      graph.DchY13LnBor = (int)glInf.nChLineThickness[20];
      graph.DchY14LnBor = (int)glInf.nChLineThickness[21];
      graph.DchY15LnBor = (int)glInf.nChLineThickness[22];
      graph.DchY16LnBor = (int)glInf.nChLineThickness[23];

      // マーク表示線の色
      graph.AchY1LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[0]);
      graph.AchY2LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[1]);
      graph.AchY3LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[2]);
      graph.AchY4LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[3]);
      graph.AchY5LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[4]);
      graph.AchY6LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[5]);
      graph.AchY7LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[6]);
      graph.AchY8LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[7]);
      graph.DchY1LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[8]);
      graph.DchY2LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[9]);
      graph.DchY3LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[10]);
      graph.DchY4LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[11]);
      graph.DchY5LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[12]);
      graph.DchY6LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[13]);
      graph.DchY7LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[14]);
      graph.DchY8LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[15]);
      graph.DchY9LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[16]);
      graph.DchY10LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[17]);
      graph.DchY11LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[18]);
      graph.DchY12LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[19]);
      graph.DchY13LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[20]);
      graph.DchY14LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[21]);
      graph.DchY15LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[22]);
      graph.DchY16LnCl = System.Drawing.ColorTranslator.FromWin32((int)glInf.dwChLineColor[23]);

      // 表示スケール
      graph.AchY1ScaleValue = (float)gpInf.fChScale[0];
      graph.AchY2ScaleValue = (float)gpInf.fChScale[1];
      graph.AchY3ScaleValue = (float)gpInf.fChScale[2];
      graph.AchY4ScaleValue = (float)gpInf.fChScale[3];
      graph.AchY5ScaleValue = (float)gpInf.fChScale[4];
      graph.AchY6ScaleValue = (float)gpInf.fChScale[5];
      graph.AchY7ScaleValue = (float)gpInf.fChScale[6];
      graph.AchY8ScaleValue = (float)gpInf.fChScale[7];
      graph.DchY1ScaleValue = (float)gpInf.fChScale[8];
      graph.DchY2ScaleValue = (float)gpInf.fChScale[9];
      graph.DchY3ScaleValue = (float)gpInf.fChScale[10];
      graph.DchY4ScaleValue = (float)gpInf.fChScale[11];
      graph.DchY5ScaleValue = (float)gpInf.fChScale[12];
      graph.DchY6ScaleValue = (float)gpInf.fChScale[13];
      graph.DchY7ScaleValue = (float)gpInf.fChScale[14];
      graph.DchY8ScaleValue = (float)gpInf.fChScale[15];
      graph.DchY9ScaleValue = (float)gpInf.fChScale[16];
      graph.DchY10ScaleValue = (float)gpInf.fChScale[17];
      graph.DchY11ScaleValue = (float)gpInf.fChScale[18];
      graph.DchY12ScaleValue = (float)gpInf.fChScale[19];
      graph.DchY13ScaleValue = (float)gpInf.fChScale[20];
      graph.DchY14ScaleValue = (float)gpInf.fChScale[21];
      graph.DchY15ScaleValue = (float)gpInf.fChScale[22];
      graph.DchY16ScaleValue = (float)gpInf.fChScale[23];

      // アナログ波形の表示レベル
      graph.AchY1Amplitude = (int)gpInf.nChZoom[0];
      graph.AchY2Amplitude = (int)gpInf.nChZoom[1];
      graph.AchY3Amplitude = (int)gpInf.nChZoom[2];
      graph.AchY4Amplitude = (int)gpInf.nChZoom[3];
      graph.AchY5Amplitude = (int)gpInf.nChZoom[4];
      graph.AchY6Amplitude = (int)gpInf.nChZoom[5];
      graph.AchY7Amplitude = (int)gpInf.nChZoom[6];
      graph.AchY8Amplitude = (int)gpInf.nChZoom[7];
      graph.DchY1Amplitude = (int)gpInf.nChZoom[8];
      graph.DchY2Amplitude = (int)gpInf.nChZoom[9];
      graph.DchY3Amplitude = (int)gpInf.nChZoom[10];
      graph.DchY4Amplitude = (int)gpInf.nChZoom[11];
      graph.DchY5Amplitude = (int)gpInf.nChZoom[12];
      graph.DchY6Amplitude = (int)gpInf.nChZoom[13];
      graph.DchY7Amplitude = (int)gpInf.nChZoom[14];
      graph.DchY8Amplitude = (int)gpInf.nChZoom[15];
      graph.DchY9Amplitude = (int)gpInf.nChZoom[16];
      graph.DchY10Amplitude = (int)gpInf.nChZoom[17];
      graph.DchY11Amplitude = (int)gpInf.nChZoom[18];
      graph.DchY12Amplitude = (int)gpInf.nChZoom[19];
      graph.DchY13Amplitude = (int)gpInf.nChZoom[20];
      graph.DchY14Amplitude = (int)gpInf.nChZoom[21];
      graph.DchY15Amplitude = (int)gpInf.nChZoom[22];
      graph.DchY16Amplitude = (int)gpInf.nChZoom[23];

      // Show flags repeat the display test used for the Enable flags above. The loop bounds come
      // from the form's ANALOG_CH_INI_MAX and DIGITAL_CH_INI_MAX, and digital channel i lands in
      // slot i + 8. Any slot the loops do not reach stays false, which hides that axis.
      bool[] dispFlg = new bool[24];
      for (int i = 0; i < formReal.ANALOG_CH_INI_MAX; i++) {
        dispFlg[i] = (analogWaveInf[i].bDispFlg == 1);
      }
      for (int i = 0; i < formReal.DIGITAL_CH_INI_MAX; i++) {
        dispFlg[i + 8] = (digitalWaveInf[i].bDispFlg == 1);
      }
      graph.AchY1Show = Convert.ToSByte(dispFlg[0]);
      graph.AchY2Show = Convert.ToSByte(dispFlg[1]);
      graph.AchY3Show = Convert.ToSByte(dispFlg[2]);
      graph.AchY4Show = Convert.ToSByte(dispFlg[3]);
      graph.AchY5Show = Convert.ToSByte(dispFlg[4]);
      graph.AchY6Show = Convert.ToSByte(dispFlg[5]);
      graph.AchY7Show = Convert.ToSByte(dispFlg[6]);
      graph.AchY8Show = Convert.ToSByte(dispFlg[7]);
      graph.DchY1Show = Convert.ToSByte(dispFlg[8]);
      graph.DchY2Show = Convert.ToSByte(dispFlg[9]);
      graph.DchY3Show = Convert.ToSByte(dispFlg[10]);
      graph.DchY4Show = Convert.ToSByte(dispFlg[11]);
      graph.DchY5Show = Convert.ToSByte(dispFlg[12]);
      graph.DchY6Show = Convert.ToSByte(dispFlg[13]);
      graph.DchY7Show = Convert.ToSByte(dispFlg[14]);
      graph.DchY8Show = Convert.ToSByte(dispFlg[15]);
      graph.DchY9Show = Convert.ToSByte(dispFlg[16]);
      graph.DchY10Show = Convert.ToSByte(dispFlg[17]);
      graph.DchY11Show = Convert.ToSByte(dispFlg[18]);
      graph.DchY12Show = Convert.ToSByte(dispFlg[19]);
      graph.DchY13Show = Convert.ToSByte(dispFlg[20]);
      graph.DchY14Show = Convert.ToSByte(dispFlg[21]);
      graph.DchY15Show = Convert.ToSByte(dispFlg[22]);
      graph.DchY16Show = Convert.ToSByte(dispFlg[23]);

      // Y軸表示モード
      graph.AchY1WaveType = (int)ini.byChKind[0];
      graph.AchY2WaveType = (int)ini.byChKind[1];
      graph.AchY3WaveType = (int)ini.byChKind[2];
      graph.AchY4WaveType = (int)ini.byChKind[3];
      graph.AchY5WaveType = (int)ini.byChKind[4];
      graph.AchY6WaveType = (int)ini.byChKind[5];
      graph.AchY7WaveType = (int)ini.byChKind[6];
      graph.AchY8WaveType = (int)ini.byChKind[7];
      graph.DchY1WaveType = (int)ini.byChKind[8];
      graph.DchY2WaveType = (int)ini.byChKind[9];
      graph.DchY3WaveType = (int)ini.byChKind[10];
      graph.DchY4WaveType = (int)ini.byChKind[11];
      graph.DchY5WaveType = (int)ini.byChKind[12];
      graph.DchY6WaveType = (int)ini.byChKind[13];
      graph.DchY7WaveType = (int)ini.byChKind[14];
      graph.DchY8WaveType = (int)ini.byChKind[15];
      graph.DchY9WaveType = (int)ini.byChKind[16];
      graph.DchY10WaveType = (int)ini.byChKind[17];
      graph.DchY11WaveType = (int)ini.byChKind[18];
      graph.DchY12WaveType = (int)ini.byChKind[19];
      graph.DchY13WaveType = (int)ini.byChKind[20];
      graph.DchY14WaveType = (int)ini.byChKind[21];
      graph.DchY15WaveType = (int)ini.byChKind[22];
      graph.DchY16WaveType = (int)ini.byChKind[23];

      // メモリ選択
      graph.TraceSelect = 1;
      // メモリ表示状態
      graph.ACh1TraceMemType = 1;
      graph.ACh2TraceMemType = 1;
      graph.ACh3TraceMemType = 1;
      graph.ACh4TraceMemType = 1;
      graph.ACh5TraceMemType = 1;
      graph.ACh6TraceMemType = 1;
      graph.ACh7TraceMemType = 1;
      graph.ACh8TraceMemType = 1;

      // 実時間波像の表示方法
      switch (mode) {
        case TraceMode.RTM://RTM
          // タイミングチャート型表示区分
          graph.TrgPointMove = 0;
          graph.WaveMixture = 0;
          // トリガ位置の設定
          graph.TrgPntX = (int)data.m_stRtmWaveInf.nNumOfPreTrig;
          break;
        case TraceMode.HIM:
          graph.TrgPointMove = 0;
          graph.WaveMixture = 0;
          graph.TrgPntX = (int)data.m_stRtmWaveInf.nNumOfPreTrig;
          break;
        case TraceMode.TBM://TBM
          // 通常サンプリングが混ざっているかどうか判断
          bool isHighNormalMix = false;
          // This is the same isHighSampling == 0 test as the sampling-interval loop. One such
          // channel is enough to mark the waveform as mixed.
          for (int i = 0; i < data.m_stRtmWaveInf.nNumOfAnalogCh; i++) {
            if (data.m_stRtmWaveInf.astAnalogCh[i].isHighSampling == 0) {
              isHighNormalMix = true;
              break;
            }
          }
          // A mixed waveform takes its trigger point from nNumOfHighPreTrig instead of
          // nNumOfPreTrig, minus one in both cases. For example, nNumOfHighPreTrig 50 gives
          // TrgPntX 49.
          if (isHighNormalMix) {
            // タイミングチャート型表示区分
            graph.TrgPointMove = 1;
            graph.WaveMixture = 1;
            graph.TrgPntX = data.m_stRtmWaveInf.nNumOfHighPreTrig - 1;
          } else {
            graph.TrgPointMove = 1;
            graph.WaveMixture = 0;
            graph.TrgPntX = data.m_stRtmWaveInf.nNumOfPreTrig - 1;
          }
          break;
      }

      // トリガを掛けるチャンネルの判定
      bool isAChYOff = false;
      bool[] trgFlg = new bool[24];
      for (int i = 0; i < formReal.ANALOG_CH_INI_MAX; i++) {
        // Analog trigger flags need exactly 1, while digital ones accept any nonzero value. A
        // bTrgFlg of 2 therefore enables a digital trigger but not an analog one.
        trgFlg[i] = analogWaveInf[i].bTrgFlg == 1;
      }
      for (int i = 0; i < formReal.DIGITAL_CH_INI_MAX; i++) {
        trgFlg[i + 8] = digitalWaveInf[i].bTrgFlg != 0;
      }
      // In TBM mode, if no slot is flagged, all 24 slots are switched on, so the control never
      // gets an all-off trigger set in this mode. Other modes pass the flags through unchanged.
      if (mode == TraceMode.TBM) {
        for (int i = 0; i < 24; i++) {
          if (trgFlg[i] == true) {
            isAChYOff = true;
            break;
          }
        }
        if (isAChYOff == false) {
          for (int i = 0; i < 24; i++) {
            trgFlg[i] = true;
          }
        }
      }
      graph.AchY1TrgEnable = Convert.ToSByte(trgFlg[0]);
      graph.AchY2TrgEnable = Convert.ToSByte(trgFlg[1]);
      graph.AchY3TrgEnable = Convert.ToSByte(trgFlg[2]);
      graph.AchY4TrgEnable = Convert.ToSByte(trgFlg[3]);
      graph.AchY5TrgEnable = Convert.ToSByte(trgFlg[4]);
      graph.AchY6TrgEnable = Convert.ToSByte(trgFlg[5]);
      graph.AchY7TrgEnable = Convert.ToSByte(trgFlg[6]);
      graph.AchY8TrgEnable = Convert.ToSByte(trgFlg[7]);
      graph.DchY1TrgEnable = Convert.ToSByte(trgFlg[8]);
      graph.DchY2TrgEnable = Convert.ToSByte(trgFlg[9]);
      graph.DchY3TrgEnable = Convert.ToSByte(trgFlg[10]);
      graph.DchY4TrgEnable = Convert.ToSByte(trgFlg[11]);
      graph.DchY5TrgEnable = Convert.ToSByte(trgFlg[12]);
      graph.DchY6TrgEnable = Convert.ToSByte(trgFlg[13]);
      graph.DchY7TrgEnable = Convert.ToSByte(trgFlg[14]);
      graph.DchY8TrgEnable = Convert.ToSByte(trgFlg[15]);
      graph.DchY9TrgEnable = Convert.ToSByte(trgFlg[16]);
      graph.DchY10TrgEnable = Convert.ToSByte(trgFlg[17]);
      graph.DchY11TrgEnable = Convert.ToSByte(trgFlg[18]);
      graph.DchY12TrgEnable = Convert.ToSByte(trgFlg[19]);
      graph.DchY13TrgEnable = Convert.ToSByte(trgFlg[20]);
      graph.DchY14TrgEnable = Convert.ToSByte(trgFlg[21]);
      graph.DchY15TrgEnable = Convert.ToSByte(trgFlg[22]);
      graph.DchY16TrgEnable = Convert.ToSByte(trgFlg[23]);
      // X方向表示位置シフト値
      graph.AchX1Shift = (int)gpInf.nChXBias[0];
      graph.AchX2Shift = (int)gpInf.nChXBias[1];
      graph.AchX3Shift = (int)gpInf.nChXBias[2];
      graph.AchX4Shift = (int)gpInf.nChXBias[3];
      graph.AchX5Shift = (int)gpInf.nChXBias[4];
      graph.AchX6Shift = (int)gpInf.nChXBias[5];
      graph.AchX7Shift = (int)gpInf.nChXBias[6];
      graph.AchX8Shift = (int)gpInf.nChXBias[7];
      graph.DchX1Shift = (int)gpInf.nChXBias[8];
      graph.DchX2Shift = (int)gpInf.nChXBias[9];
      graph.DchX3Shift = (int)gpInf.nChXBias[10];
      graph.DchX4Shift = (int)gpInf.nChXBias[11];
      graph.DchX5Shift = (int)gpInf.nChXBias[12];
      graph.DchX6Shift = (int)gpInf.nChXBias[13];
      graph.DchX7Shift = (int)gpInf.nChXBias[14];
      graph.DchX8Shift = (int)gpInf.nChXBias[15];
      graph.DchX9Shift = (int)gpInf.nChXBias[16];
      graph.DchX10Shift = (int)gpInf.nChXBias[17];
      graph.DchX11Shift = (int)gpInf.nChXBias[18];
      graph.DchX12Shift = (int)gpInf.nChXBias[19];
      graph.DchX13Shift = (int)gpInf.nChXBias[20];
      graph.DchX14Shift = (int)gpInf.nChXBias[21];
      graph.DchX15Shift = (int)gpInf.nChXBias[22];
      graph.DchX16Shift = (int)gpInf.nChXBias[23];
      // 単位換算の除数
      graph.Y1ConvDivi = analogWaveInf[0].conversionFormula.Division;
      graph.Y2ConvDivi = analogWaveInf[1].conversionFormula.Division;
      graph.Y3ConvDivi = analogWaveInf[2].conversionFormula.Division;
      graph.Y4ConvDivi = analogWaveInf[3].conversionFormula.Division;
      graph.Y5ConvDivi = analogWaveInf[4].conversionFormula.Division;
      graph.Y6ConvDivi = analogWaveInf[5].conversionFormula.Division;
      graph.Y7ConvDivi = analogWaveInf[6].conversionFormula.Division;
      graph.Y8ConvDivi = analogWaveInf[7].conversionFormula.Division;
      // 単位換算の乗数
      graph.Y1ConvMult = analogWaveInf[0].conversionFormula.Multiplication;
      graph.Y2ConvMult = analogWaveInf[1].conversionFormula.Multiplication;
      graph.Y3ConvMult = analogWaveInf[2].conversionFormula.Multiplication;
      graph.Y4ConvMult = analogWaveInf[3].conversionFormula.Multiplication;
      graph.Y5ConvMult = analogWaveInf[4].conversionFormula.Multiplication;
      graph.Y6ConvMult = analogWaveInf[5].conversionFormula.Multiplication;
      graph.Y7ConvMult = analogWaveInf[6].conversionFormula.Multiplication;
      graph.Y8ConvMult = analogWaveInf[7].conversionFormula.Multiplication;
    }
    #endregion

    /// <summary>
    /// グラフライブラリのグラフを保存するためのファイル名を取得する
    /// </summary>
    /// <returns>VGXグラフライブラリのグラフを保存されるファイル名</returns>
    private string GetGraphFileName() {
      // Every instance builds the same path, so all adaptors share one temp file. Path.GetTempPath
      // ends with a directory separator, which makes plain concatenation valid.
      return Path.GetTempPath() + "grp.bmp";
    }

    /// <summary>
    /// グラフライブラリのグラフをキャプチャした画像を取得する
    /// </summary>
    /// <returns>VGXグラフライブラリのグラフのキャプチャデータ</returns>
    public Image GetGraphImage() {
      // ファイル削除
      string fileName = GetGraphFileName();
      // The file is deleted first so a bitmap left by an earlier call cannot be read as this
      // call's capture. File.Delete does not fail when the file is missing.
      File.Delete(fileName);

      // 一時ファイル作成
      Image returnValue;
      // A return value of 0 is taken as success. Any other value returns null without touching the
      // file.
      if (graph.FuncGrpSaveTempFile(fileName) == 0) {
        // 作成した一時ファイル読み込み
        try {
          // The file is copied into a new image and closed at once, so the returned image does not
          // keep this path locked.
          using (Image fileImage = Image.FromFile(fileName)) {
            returnValue = new Bitmap(fileImage);
          }
        } catch (Exception) {
          // Any failure to load or copy the file yields null instead of an exception, so callers
          // must check for null.
          returnValue = null;
        }
      } else {
        return null;
      }

      // The caller owns the returned Bitmap. The temp file stays on disk until the next call or
      // the finalizer deletes it.
      return returnValue;
    }
  }
}
