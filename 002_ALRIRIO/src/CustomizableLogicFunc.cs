/*
 * Static helpers for the customizable logic editor, with no fields of their own. They scale and
 * grid-snap coordinates between virtual canvas units and screen dots using a percentage scale and
 * the grid length from CustomizableLogicIni.LAYOUT. They also map file extensions to project and
 * function-block file types and read encrypted compressed files. An encrypted file is decompressed
 * to a temporary path, read or measured, and then the temporary copy is deleted. Other helpers
 * load inverter function-code definitions, build memory-trace wave items, show file dialogs and
 * match space-separated search tokens. Most file and inverter helpers catch every exception and
 * report failure through a false, null, -1 or Unknown result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Data;

namespace ALRIRIO
{
  /// <summary>カスタマイズ論理用の便利関数群</summary>
  static class CustomizableLogicFunc
  {

    /// <summary>論理キャンバスのグリッドサイズで1軸の論理キャンバスの座標を画面上の座標に変換する。(スクロールの考慮なし)
    /// <param name="nViewPoint">論理キャンバス上の座標</param>
    /// <param name="nScale">スケール</param>
    /// <returns>画面上の論理キャンバスの座標</returns>
    /// </summary>
    public static int Convert_ViewPointWithGrid_OneAxis(int nViewPoint, int nScale)
    {
      // Goes view → grid-snapped virtual → view again. With a grid length of 10, scale 200 and
      // view 37: 37 / 2.0 = 18.5 rounds to 18, (18 + 5) / 10 = 2 gives 20, and 20 * 2.0 gives 40.
      return (Convert_ViewPoint_OneAxis(Convert_GridPoint_OneAxis(nViewPoint, nScale), nScale));
    }

    /// <summary>バーチャル座標を画面上の座標に変換する。(1軸)(スクロールの考慮なし)</summary>
    /// <param name="nVirtualPoint">バーチャル座標</param>
    /// <param name="nScale">スケール</param>
    /// <returns>画面上の座標</returns>
    public static int Convert_ViewPoint_OneAxis(int nVirtualPoint, int nScale)
    {
      // nScale is a percentage, so 100 leaves the value unchanged and 150 multiplies it by 1.5.
      double dScale = GetScale(nScale);
      // Convert.ToInt32 rounds to nearest with ties to even, so 7 * 1.5 = 10.5 becomes 10 and 9 *
      // 1.5 = 13.5 becomes 14. ConvertInt truncates instead, which gives 10 and 13.
      return (Convert.ToInt32(nVirtualPoint * dScale));
    }

    /// <summary>論理キャンバスのグリッドサイズで1軸の画面座標を論理キャンバス上の距離座標に変換する。(スクロールの考慮なし)
    /// <param name="nViewPoint">画面上の座標</param>
    /// <param name="nScale">スケール</param>
    /// <returns>論理キャンバス上の距離座標</returns>
    /// </summary>
    public static int Convert_GridPoint_OneAxis(int nViewPoint, int nScale)
    {
      // The grid length is read from the ini layout on every call, so a changed setting affects
      // the next conversion.
      int nGridLength = CustomizableLogicIni.LAYOUT.GridLength;

      // Dividing by the scale turns screen dots into virtual units, rounding half to even. An
      // nScale of 0 makes the quotient infinite, and Convert.ToInt32 then throws
      // OverflowException.
      int nVirtualPoint = Convert.ToInt32(nViewPoint / GetScale(nScale));//仮想座標に変換

      // Integer halving, so an odd grid length such as 7 gives a half of 3.
      int nHalfGridLength = nGridLength / 2;
      // Adding half a grid before integer division rounds to the nearest grid multiple. With a
      // grid of 10, 14 becomes 19 / 10 = 1 and returns 10, while 15 becomes 20 / 10 = 2 and
      // returns 20. The division truncates toward zero, so for negative values the snapping point
      // differs from positive ones.
      return Convert.ToInt32(Convert.ToInt32((nVirtualPoint + nHalfGridLength) / nGridLength) * nGridLength);
    }

    /// <summary>論理キャンバスのグリッドサイズで画面上の座標を論理キャンバス上の距離座標に変換する。(スクロールの考慮なし)
    /// <param name="pViewPoint">画面上の座標</param>
    /// <param name="nScale">スケール</param>
    /// <returns>論理キャンバス上の距離</returns>
    /// </summary>
    public static Point Convert_GridPoint(Point pViewPoint, int nScale)
    {
      // Same snapping as Convert_GridPoint_OneAxis, applied to X and Y independently.
      int nGridLength = CustomizableLogicIni.LAYOUT.GridLength;

      // Each axis is rounded to virtual units on its own. GetScale is recomputed for each axis but
      // gives the same factor both times.
      int iToX = Convert.ToInt32(pViewPoint.X / GetScale(nScale));//仮想座標に変換
      int iToY = Convert.ToInt32(pViewPoint.Y / GetScale(nScale));//仮想座標に変換

      int nHalfGridLength = nGridLength / 2;
      // Each axis snaps to the nearest multiple of the grid length in virtual units, not in screen
      // dots.
      return new Point(Convert.ToInt32(Convert.ToInt32((iToX + nHalfGridLength) / nGridLength) * nGridLength)
                      , Convert.ToInt32(Convert.ToInt32((iToY + nHalfGridLength) / nGridLength) * nGridLength));
    }

    /// <summary>
    /// バーチャル座標を画面上の座標に変換する。(スクロールの考慮なし)
    /// </summary>
    /// <param name="pVirtualPoint">バーチャル座標</param>
    /// <param name="nScale">スケール</param>
    /// <returns>画面上の座標</returns>
    public static Point Convert_ViewPoint(Point pVirtualPoint, int nScale)
    {
      // Uses rounding rather than truncation, matching Convert_ViewPoint_OneAxis and differing
      // from ConvertPoint.
      return new Point(Convert.ToInt32(pVirtualPoint.X * GetScale(nScale))
                      , Convert.ToInt32(pVirtualPoint.Y * GetScale(nScale)));
    }

    /// <summary>論理キャンバスのグリッドサイズで画面上の座標を論理キャンバス上の距離座標に変換する。スクロールの考慮なし
    /// <param name="pViewPoint">画面上の座標</param>
    /// <returns>論理キャンバス上の距離</returns>
    /// </summary>
    public static Size Convert_ViewPoint(Size sizeVirtual, int nScale)
    {
      // The explicit Size-to-Point cast carries Width into X and Height into Y, so sizes get the
      // same rounding as points.
      return (Size)Convert_ViewPoint((Point)sizeVirtual, nScale);
    }

    /// <summary>
    /// Point counterpart of Convert_ViewPointWithGrid_OneAxis: the screen point is snapped to the
    /// grid in virtual units and then scaled back to screen dots.
    /// </summary>
    public static Point Convert_ViewPointWithGrid(Point pViewPoint, int nScale)
    {
      return Convert_ViewPoint(Convert_GridPoint(pViewPoint, nScale), nScale);
    }


    /// <summary>スケールを取得する。</summary>
    /// <param name="nScale">スケール</param>
    /// <returns>スケール倍率</returns>
    public static double GetScale(int nScale)
    {
      // Both operands are cast to double so that 150 yields 1.5 rather than integer division's 1.
      return ((double)nScale / (double)100);
    }

    /// <summary>int値のスケール変換結果を取得する。</summary>
    /// <param name="nValue">int値</param>
    /// <param name="nScale">1×1コントロールのサイズ[ドット]</param>
    /// <returns>スケール変換されたint値</returns>
    public static int ConvertInt(int nValue, int nScale)
    {
      // The cast truncates toward zero, for example 7 at scale 150 gives 10.5 and returns 10.
      return ((int)((double)nValue * GetScale(nScale)));
    }

    /// <summary>Point値のスケール変換</summary>
    /// <param name="point">Point値</param>
    /// <param name="nScale">1×1コントロールのサイズ[ドット]</param>
    /// <returns>スケール変換されたPoint値</returns>
    public static Point ConvertPoint(Point point, int nScale)
    {
      double dScale = GetScale(nScale);
      // Truncates like ConvertInt. Callers that need the rounded result use Convert_ViewPoint
      // instead.
      return new Point((int)(point.X * dScale), (int)(point.Y * dScale));
    }

    /// <summary>Size値のスケール変換</summary>
    /// <param name="size">Size値</param>
    /// <param name="nScale">1×1コントロールのサイズ[ドット]</param>
    /// <returns>スケール変換されたSize値</returns>
    public static Size ConvertSize(Size size, int nScale)
    {
      // Round-trips through Point so that Size scaling shares ConvertPoint's truncation.
      return new Size(ConvertPoint(new Point(size), nScale));
    }

    /// <summary>グリッド幅[ドット]を取得する。</summary>
    /// <param name="nScale">1×1コントロールのサイズ[ドット]</param>
    /// <returns>グリッド幅[ドット]</returns>
    public static int GetGridWidth(int nScale)
    {
      // Grid width in screen dots, truncated. For example, a grid length of 10 at scale 75 gives
      // 7.
      return ConvertInt(CustomizableLogicIni.LAYOUT.GridLength, nScale);
    }

    /// <summary>半グリット幅[ドット]を取得する。</summary>
    /// <param name="nScale">1×1コントロールのサイズ[ドット]</param>
    /// <returns>半グリット幅[ドット]</returns>
    public static int GetHarfGridWidth(int nScale)
    {
      // Integer halving: a grid width of 7 gives a half width of 3.
      return (GetGridWidth(nScale) / 2);
    }

    /// <summary>任意の座標に一番近いグリッド上の座標を取得する。</summary>
    /// <param name="nPoint">座標</param>
    /// <param name="nScale">1×1コントロールのサイズ[ドット]</param> 
    /// <param name="bMoveNextPoint">次の座標に動かす場合はtrue</param> 
    /// <returns>グリッド上の座標</returns>
    public static int GetNearyGridPoint(int nPoint, int nScale, bool bMoveNextPoint)
    {
      // Unlike Convert_GridPoint, this works directly in screen dots using the scaled grid width.
      // A point already on the grid is returned unchanged.
      int nNearyPoint = nPoint;   // 一番近い座標
      int nAmari = 0;   // 余りを受け取る変数
      // DivRem truncates the quotient toward zero, and the remainder takes the dividend's sign. If
      // the scaled grid width truncates to 0, this throws DivideByZeroException.
      int nSyousuu = Math.DivRem(nPoint, GetGridWidth(nScale), out nAmari); // nPointをGetGridWidth(nScale)で除算した結果と余りを取得する
      if (nAmari != 0)
      { // 余りが 0 でない場合、ちょうどリスト上の座標の位置ではない
        // With a width of 10, 23 gives quotient 2 and remainder 3, which stays at 20, while 26 has
        // remainder 6 and moves to 30. When bMoveNextPoint is true, 21 also moves to 30. A
        // negative remainder never reaches half a width, so -23 gives -20 unless bMoveNextPoint
        // bumps it to -10.
        if (bMoveNextPoint || nAmari >= GetHarfGridWidth(nScale))
        { // 次の座標に動かす場合または、余りが半グリット幅以上の場合、次の座標を算出する
          nSyousuu += 1;
        }
        nNearyPoint = nSyousuu * GetGridWidth(nScale); // 一番近い座標に次の座標に動かす処理を行った結果を代入
      }
      return nNearyPoint;
    }

    /// <summary>任意の座標に一番近いグリッド上の座標を取得する。</summary>
    /// <param name="nPoint">座標</param>
    /// <param name="nScale">1×1コントロールのサイズ[ドット]</param> 
    /// <returns>グリッド上の座標</returns>
    public static int GetNearyGridPoint(int nPoint, int nScale)
    {
      // Passes false, so the point moves to the next grid line only when its remainder is at least
      // half a width.
      return CustomizableLogicFunc.GetNearyGridPoint(nPoint, nScale, false);
    }

    /// <summary>半グリットサイズ分矩形を延長した矩形を取得する。</summary>
    /// <param name="rect">矩形</param>
    /// <param name="nScale">1×1コントロールのサイズ[ドット]</param> 
    /// <returns>半グリットサイズ分矩形を延長した矩形</returns>
    public static Rectangle ExtendRectangleByHarfGrid(Rectangle rect, int nScale)
    {
      // Rectangle is a value type, so changing box leaves the caller's rect untouched.
      Rectangle box = rect;
      int nHarfGrid = GetHarfGridWidth(nScale);
      // Shifting the origin up-left by half a grid and growing the size by a full grid extends
      // every side by half a grid. With a half grid of 5, rect (10,10,20,20) becomes (5,5,30,30).
      box.Location = new Point(box.Left - nHarfGrid, box.Top - nHarfGrid);
      box.Size = new Size(box.Width + (nHarfGrid * 2), box.Height + (nHarfGrid * 2));
      return box;
    }

    /// <summary>半グリットサイズ分矩形を延長した矩形を取得する。</summary>
    /// <param name="point">ポイント</param>
    /// <param name="nScale">1×1コントロールのサイズ[ドット]</param> 
    /// <returns>半グリットサイズ分矩形を延長した矩形</returns>
    public static Rectangle ExtendPointByHarfGrid(Point point, int nScale)
    {
      // A zero-size rectangle at the point becomes a square of side twice the half grid, centred
      // on the point.
      return CustomizableLogicFunc.ExtendRectangleByHarfGrid(new Rectangle(point, new Size(0, 0)), nScale);
    }
    /// <summary>指定したコントロールの親フォームを取得する。</summary>
    /// <param name="control">親フォーム取得対象のコントロール</param>
    /// <returns>親フォーム</returns>
    public static CustomizableLogicForm FindParentForm(Control control)
    {
      // The lookup is done by the generic CommonParts helper, typed here to CustomizableLogicForm.
      return CommonParts.ControlFunc.FindParentControl<CustomizableLogicForm>(control);
    }

    /// <summary>[信号種別][テキスト]内容を条件から[信号種別]を取得する</summary>
    /// <param name="strText">[信号種別][テキスト]内容</param>
    /// <returns>[信号種別][enum]</returns>
    public static CustomizableLogicDef.SignalTypes ToSignalType(string strText)
    {
      CustomizableLogicDef.SignalTypes eType = CustomizableLogicDef.SignalTypes.None;
      // ToUpper makes the match case-insensitive, so "da" also maps to DigitalAnalog. A null
      // strText throws NullReferenceException here.
      switch (strText.ToUpper())
      {
        case "D":
          eType = CustomizableLogicDef.SignalTypes.Digital;
          break;

        case "A":
          eType = CustomizableLogicDef.SignalTypes.Analog;
          break;

        case "DA":
          eType = CustomizableLogicDef.SignalTypes.DigitalAnalog;
          break;
      }

      // Any text other than D, A or DA, including an empty string, falls through as
      // SignalTypes.None.
      return eType;
    }

    /// <summary>
    /// 2座標の距離を取得する
    /// </summary>
    /// <param name="p1">点1</param>
    /// <param name="p2">点2</param>
    /// <returns>距離</returns>
    public static double GetDistance(Point p1, Point p2)
    {
      // Plain Euclidean distance in the points' own units, for example (0,0) to (3,4) gives 5.
      return Math.Sqrt(Math.Pow(Math.Abs(p2.X - p1.X), 2) + Math.Pow(Math.Abs(p2.Y - p1.Y), 2));
    }

    /// <summary>
    /// 指定したフォーム番号 [lFormNo]向けのデフォルトプロジェクト名を取得する
    /// </summary>
    /// <param name="lFormNo">フォーム番号</param>
    /// <returns>プロジェクト名</returns>
    public static string GetDefaultProjctName(long lFormNo)
    {
      // Form number 3 yields "CstmLogicPrj3".
      return String.Format("CstmLogicPrj{0}", lFormNo);
    }

    /// <summary>
    /// 開いているカスタマイズ論理フォームをリストで取得する。
    /// </summary>
    public static List<CustomizableLogicForm> GetOpenFormList()
    {
      return CommonParts.ControlFunc.GetOpenFormList<CustomizableLogicForm>();
    }

    /// <summary>
    /// ステップコントロールから、ファンクションブロック用のタブページを取得する
    /// </summary>
    /// <param name="stepControl">ステップコントロール</param>
    public static CustomizableLogicFunctionBlockTabPage GetFunctionBlockTabPageFromStepControl(CustomizableLogicStepControl stepControl)
    {
      // The as-cast yields null for step controls that are not function blocks.
      CustomizableLogicFunctionBlockControl function = stepControl as CustomizableLogicFunctionBlockControl;
      if (function != null)
      {
        CustomizableLogicFunctionBlockNode funcNode = function.FunctionBlockNode;
        if (funcNode != null)
        {
          // Returns null when the node's tab page is not a CustomizableLogicFunctionBlockTabPage.
          return (funcNode.CustomizableLogicTabPage as CustomizableLogicFunctionBlockTabPage);
        }
      }
      // Reached when the control is not a function block or has no FunctionBlockNode.
      return null;
    }

    /// <summary>[decimalNumber]の小数点以下の桁数を取得する</summary>
    /// <param name="decimalNumber">計算する小数</param>
    /// <returns>小数点以下の桁数</returns>
    public static int GetDecimalPrecision(double decimalNumber)
    {
      // The number is formatted with the current culture and only '.' is looked for, so the count
      // is the length of the text after the first '.'. For example, 1.25 gives "1.25" and returns
      // 2, and 100 becomes "1" and returns 0.
      string numberString = decimalNumber.ToString().TrimEnd(new char[] { '0' });
      int index = numberString.IndexOf('.');
      if (-1 == index)
      {//小数なし
        return 0;
      }
      else
      {
        return numberString.Substring(index + 1).Length;
      }
    }

    /// <summary>
    /// 指定したディレクトリから、検索可能なファンクションブロック
    /// ファイルをファイル情報で取得する
    /// </summary>
    /// <param name="strSearchDir">検索するディレクトリ</param>
    public static List<FileInfo> FindFunctionBlockFileList(string strSearchDir)
    {
      // Always returns a list, never null. A missing directory gives an empty list.
      List<FileInfo> ret = new List<FileInfo>();

      DirectoryInfo dir = new DirectoryInfo(strSearchDir);
      if (dir.Exists)
      {
        List<FileInfo> lstTmp = new List<FileInfo>();
        // GetFiles lists only the top level of the directory; subdirectories are not searched.
        foreach (FileInfo cnstFile in dir.GetFiles())
        {
          // Classification uses the extension only: .dtl and .xml count as function blocks,
          // whatever the file contains.
          CustomizableLogicDef.FileTypes eFileType = GetFileType(cnstFile.FullName);
          if (eFileType == CustomizableLogicDef.FileTypes.EncriptedFb
            || eFileType == CustomizableLogicDef.FileTypes.NotEncriptedFb)
          {//ファンクションブロックファイル
            lstTmp.Add(cnstFile);
          }
        }

        // lstTmp is created just above and cannot be null, so this only skips adding an empty
        // list.
        if (null != lstTmp && lstTmp.Count >= 1)
        {
          ret.AddRange(lstTmp);
        }
      }

      return ret;
    }

    /// <summary>[strMasterFbName]のファンクションブロック保存フルパスを取得する</summary>
    /// <param name="strMasterFbName">マスタファンクションブロック名称</param>
    /// <returns>[strMasterFbName]のファンクションブロック保存フルパス</returns>
    public static string GetMasterFbFilePath(string strMasterFbName)
    {
      // The master function-block directory comes from the ini CSTMINF settings.
      return GetFbFilePath(CustomizableLogicIni.CSTMINF.MasterFBFullPath, strMasterFbName);
    }

    /// <summary>
    /// ファンクションブロック保存フルパスを取得する
    /// </summary>
    /// <param name="strDirectry">指定絶対パス （ファイル名なし）</param>
    /// <param name="strFbName">ファンクションブロック名</param>
    /// <returns>ファイルフルパス</returns>
    public static string GetFbFilePath(string strDirectry, string strFbName)
    {
      // Always appends the ".xml" extension, so ("dir", "Timer") gives "dir\Timer.xml". That is
      // the unencrypted function-block form that GetFileType maps to NotEncriptedFb.
      return Path.Combine(strDirectry, String.Format("{0}.{1}", strFbName, "xml"));
    }

    /// <summary>マスタのファンクションブロックファイル情報一覧を取得する。</summary>
    /// <returns>マスタのファンクションブロックファイル情報一覧</returns>
    public static List<FileInfo> GetMasterFbFileList()
    {
      // Lists both .dtl and .xml files in the master directory, through FindFunctionBlockFileList.
      return FindFunctionBlockFileList(CustomizableLogicIni.CSTMINF.MasterFBFullPath);
    }

    /// <summary>ファンクションブロックのマスタ名称からローカルのファンクションブロック名称を作成する。</summary>
    /// <param name="strMasterFbName">マスタファンクションブロック名称</param>
    /// <param name="nNumber">番号</param>
    /// <returns>ローカルのファンクションブロック名称</returns>
    public static string ToLocalFbName(string strMasterFbName, int nNumber)
    {
      // ("Timer", 1) produces "Timer_1".
      return String.Format("{0}_{1}", strMasterFbName, nNumber);
    }

    /// <summary>ファンクションブロックのマスタ名称からローカルのファンクションブロック名称を作成する。</summary>
    /// <param name="strMasterFbName">マスタファンクションブロック名称</param>
    /// <returns>ローカルのファンクションブロック名称</returns>
    public static string ToLocalFbName(string strMasterFbName)
    {
      // Numbering for the default local name starts at 1.
      return CustomizableLogicFunc.ToLocalFbName(strMasterFbName, 1);
    }

    /// <summary>マスタファンクションブロックファイルのヘッダ情報を読み込む。</summary>
    /// <param name="strFilePath">マスタファンクションブロックファイルフルパス</param>
    /// <returns>マスタファンクションブロックファイルヘッダ情報</returns>
    public static CustomizableLogicMasterFbInfo ReadMasterFbHeader(string strFilePath)
    {
      // Stays null when the file cannot be opened or parsed, because every exception below is
      // swallowed.
      CustomizableLogicMasterFbInfo ret = null;
      try
      {
        // The encrypted reader is disposed after the XmlTextReader it created, because the using
        // blocks unwind in reverse order.
        using (CustomizableLogicEncriptedXmlReader reader = new CustomizableLogicEncriptedXmlReader())
        {
          using (XmlTextReader xmlTextReader = reader.CreateXmlReader(strFilePath))
          {
            ret = CustomizableLogicFunc.ReadMasterFbHeader(xmlTextReader, strFilePath);
          }
        }
      }
      catch (Exception)
      {
      }
      return ret;
    }

    /// <summary>マスタファンクションブロックファイルのヘッダ情報を読み込む。</summary>
    /// <param name="xmlReader">XmlReader</param>
    /// <param name="strFilePath">マスタファンクションブロックファイルフルパス</param>
    /// <returns>マスタファンクションブロックファイルヘッダ情報</returns>
    public static CustomizableLogicMasterFbInfo ReadMasterFbHeader(XmlReader xmlReader, string strFilePath)
    {
      CustomizableLogicMasterFbInfo ret = null;
      try
      {
        // ReadToFollowing moves forward in document order, so FunctionBlockInfo is taken wherever
        // it first appears after the root tag opens. If either element is missing, null is
        // returned.
        if (xmlReader.ReadToFollowing(CustomizableLogicFunctionBlockNode.XmlRootTag)
          && xmlReader.ReadToFollowing("FunctionBlockInfo"))
        {
          // ReadSubtree confines reading to the FunctionBlockInfo element. Disposing it leaves the
          // outer reader positioned at that element's end.
          using (XmlReader subTreeReader = xmlReader.ReadSubtree())
          {
            ret = new CustomizableLogicMasterFbInfo(false);
            // The loop helper hands each element of the subtree to ret.ReadXmlElementNoReturn,
            // which fills in the header fields.
            CommonParts.XmlLoopReader.ReadXmlElement(subTreeReader, ret.ReadXmlElementNoReturn);
            // The file type is taken from the path's extension, not from the XML content.
            ret.FileType = CustomizableLogicFunc.GetFileType(strFilePath);
          }
        }
      }
      catch (Exception)
      {
      }
      // Null means either that the elements were absent or that an exception was swallowed;
      // callers cannot tell which.
      return ret;
    }

    /// <summary>プロジェクト保存ファイル用ダイアログ宣言する</summary>
    public static DialogResult OpenProjectFileDialog(FileDialog dlg)
    {
      // The first filter is for .cml files, which GetFileType treats as encrypted projects.
      dlg.DefaultExt = "cmx";
      dlg.Filter = String.Format(CustomizableLogicResources.ProjectFile_Filter_Format, "cml");

      // Only open dialogs also offer .cmx, so unencrypted projects can be read but a save dialog
      // lists only the encrypted type.
      if (dlg is OpenFileDialog)
      {//保存はあくまで暗号化
        List<string> filterlist = new List<string>();
        filterlist.Add(dlg.Filter);
        filterlist.Add(String.Format(CustomizableLogicResources.ProjectFile_Filter_Format, "cmx"));
        // FileDialog filters are pipe-separated, so joining with "|" appends the second filter
        // entry.
        dlg.Filter = String.Join("|", filterlist.ToArray());
      }

      //初期ディレクトリ変更
      dlg.InitialDirectory = CustomizableLogicIni.CSTMINF.GetSaveReadPath();

      // Shows the dialog modally. The caller reads the chosen path from dlg after it returns.
      return dlg.ShowDialog();
    }

    /// <summary>比較結果保存ファイル用ダイアログ宣言する</summary>
    public static DialogResult OpenCompareResultFileDialog(FileDialog dlg)
    {
      // Same pattern as the project dialog, restricted to .csv.
      dlg.DefaultExt = "csv";
      dlg.Filter = String.Format(CustomizableLogicResources.CompareResultFile_Filter_Format, "csv");

      //初期ディレクトリ変更
      dlg.InitialDirectory = CustomizableLogicIni.CSTMINF.GetSaveReadPath();

      return dlg.ShowDialog();
    }

    /// <summary>ユーザファンクション取得用ファイル用ダイアログ宣言する</summary>
    public static DialogResult OpenUserFunctionFileDialog(FileDialog dlg)
    {
      dlg.DefaultExt = "csv";
      // The filter is built from the DefaultExt just set, so both stay in step.
      dlg.Filter = String.Format(CustomizableLogicResources.UserFunctionFile_Filter_Format, dlg.DefaultExt);

      //初期ディレクトリ変更
      dlg.InitialDirectory = CustomizableLogicIni.CSTMINF.GetSaveReadPath();

      return dlg.ShowDialog();
    }

    /// <summary>文字列配列を区切り文字で連結する</summary>
    /// <typeparam name="T">呼び出し時に指定する型</typeparam>
    /// <param name="src">文字列を要素に持つ配列</param>
    /// <param name="strSeparator">区切り文字</param>
    /// <returns>文字列配列を区切り文字で連結したもの</returns>
    public static string Join<T>(T[] src, string strSeparator)
    {
      List<string> ret = new List<string>();
      foreach (T item in src)
      {
        // Each element's own ToString is used, so {1, 2, 3} with "," gives "1,2,3". A null element
        // throws NullReferenceException.
        ret.Add(item.ToString());
      }
      return string.Join(strSeparator, ret.ToArray());
    }

    /// <summary>カスタマイズ論理インバータアクセスファンクションの呼び出し可否を返す</summary>
    /// <returns>カスタマイズ論理インバータアクセスファンクションの呼び出しが可能な場合はtrue、不可能な場合はfalseを返す。</returns>
    public static bool IsCustomizableLogicInverterAccessOK()
    {
      // Besides returning false while the port is locked, this shows a warning. Callers should not
      // display their own message as well.
      bool isOK = false;     // 返却値
      if (PrdAdaptor.IsPortLocked())
      { // 通信中
        // The warning text depends on whether the lock owner is a customizable logic form or
        // another form.
        if (PrdAdaptor.GetPortLockObject() is CustomizableLogicForm)
        { // カスタマイズ論理フォームが通信中
          Common.dispWarning(CustomizableLogicResources.Communicating_CustomizableLogic);
        }
        else
        {
          Common.dispWarning(CustomizableLogicResources.Communicating_AnyForms);
        }
      }
      else
      { // 通信中でない
        isOK = true;
      }
      return (isOK);
    }

    /// <summary>全フォームインバータアクセスファンクションの呼び出し可否を返す</summary>
    /// <returns>全フォームインバータアクセスファンクションの呼び出しが可能な場合はtrue、不可能な場合はfalseを返す。</returns>
    public static bool IsAnyFormsInverterAccessOK()
    {
      // Always returns true.
      bool isOK = true;     // 返却値
      return (isOK);
    }

    /// <summary>
    /// インバータコンタクトのファンクションコードログ用のメッセージを返す
    /// </summary>
    /// <param name="strFuncCode">ファンクションコード文字列（"69"など）</param>
    /// <param name="usFormat">データ形式</param>
    /// <param name="dValue">実際の値（表示単位が0.1ならば0.1単位）</param>
    /// <param name="usValue">通信用の値（表示単位が0.1ならば1単位）</param>
    public static string GetFunctionCodeLogMessage(string strFuncCode, ushort usFormat, double dValue, ushort usValue)
    {
      string strMessage = String.Empty;
      // Data format 95 is decoded into I/O fields, while every other format logs the raw and
      // scaled values.
      if (usFormat == 95)
      {//I/Oの場合は特殊処理
        strMessage = GetFunctionCode95LogMessage(strFuncCode, usFormat, usValue);
      }
      else
      {
        strMessage = String.Format(CustomizableLogicResources.FunctionCode_Info,
                    strFuncCode,
                    usFormat,
                    dValue,
                    usValue);
      }
      
      return strMessage;
    }

    /// <summary>
    /// インバータコンタクトの95ファンクションコートログメッセージを返す
    /// </summary>
    /// <param name="strFuncCode">ファンクションコード文字列（"69"など）</param>
    /// <param name="usFormat">データ形式</param>
    /// <param name="usValue">実際の値</param>
    private static string GetFunctionCode95LogMessage(string strFuncCode, ushort usFormat, ushort usValue)
    {
      // usValue is unpacked by Format95Data into input types, output type and digital I/O fields.
      // dValue plays no part in this message.
      Format95Data data = new Format95Data(usValue);
      return String.Format(CustomizableLogicResources.FunctionCode_Info95,
                  strFuncCode,
                  usFormat,
                  usValue,
                  data.InputType1,
                  data.InputType2,
                  data.OutputType,

                  data.DigitalInput1,
                  data.DigitalInput2,
                  data.DigitalOutput
                  );
    }

    /// <summary>インバータ情報からローダ内部インデックスを取得する。</summary>
    /// <returns>ローダ内部インデックス</returns>
    public static API.LoaderInternalIndex ToLoaderInternalIndex(CustomizableLogicInverterInfo inverterInfo)
    {
      // Builds the loader index from the model code, region code, voltage code and capacity.
      return API.ToLoaderInternalIndex(inverterInfo.Kisyu.GetLoaderKisyuCode(), inverterInfo.Kisyu.RegionCode, inverterInfo.Kisyu.VoltageCode, inverterInfo.Capacity);
    }

    /// <summary>インバータファンクションコード定義体の取得</summary>
    /// <param name="inverterInfo">[in]インバータ情報</param>
    /// <param name="bShowMessageBox">[in]メッセージボックスの表示可否</param>
    /// <param name="funcCodeCollection">[in/out]インバータファンクションコード定義体コレクション</param>
    /// <returns>取得成功可否</returns>
    public static bool GetWrapFuncCodeCollection(CustomizableLogicInverterInfo inverterInfo, bool bShowMessageBox, ref WrapFuncCodeCollection funcCodeCollection)
    {
      // Returns false for a null inverterInfo, an unknown definition file name, a missing file, a
      // failed construction, a non-zero init result, or an init exception. Error dialogs are shown
      // only when bShowMessageBox is true.
      bool ret = false;

      if (null != inverterInfo)
      {
        API.LoaderInternalIndex index = ToLoaderInternalIndex(inverterInfo);
        string strDefineFileName = string.Empty;
        // The definition file name is looked up from the model index and the function-code set
        // version.
        if (API.TryGetDefineFileName(index.ModelIndex, inverterInfo.FuncCodeSetVersion, out strDefineFileName))
        {
          if (File.Exists(strDefineFileName))
          {
            int nResult = 0;

            try
            {
              // An existing collection passed by ref is reused. A new one is created only when it
              // is null, and it reaches the caller through the ref parameter.
              if (null == funcCodeCollection)
              {
                funcCodeCollection = new WrapFuncCodeCollection();
              }
            }
            catch
            {
              if (bShowMessageBox)
              {
                Common.dispError(CustomizableLogicResources.InternalError_WrapFuncCodeCollection_MemoryError);
              }
              // A construction failure sets -1 and leaves the collection null, so init is skipped.
              // The later !ret check then also shows the file-read message, which means two
              // dialogs appear.
              nResult = -1;
            }

            try
            {
              if (null != funcCodeCollection)
              {
                nResult = funcCodeCollection.init(strDefineFileName, index.ModelIndex, index.RegionIndex, index.VoltageIndex, index.CapacityIndex, 2); // 言語引数は未使用のため、適当な値を与える。
              }

              // Only an init result of 0 counts as success.
              ret = (0 == nResult) ? true : false;
            }
            catch
            {
              // An exception from init leaves ret false, which leads to the file-read error below.
              ;
            }

            if (!ret)
            {
              if (bShowMessageBox)
              {
                Common.dispError(String.Format(CustomizableLogicResources.InternalError_FuncFileReadFailed, strDefineFileName));
              }
            }
          }
          else
          {
            if (bShowMessageBox)
            {
              Common.dispError(String.Format(CustomizableLogicResources.InternalError_FuncFileNotFound, strDefineFileName));
            }
          }
        }
        else
        {
          if (bShowMessageBox)
          {
            Common.dispError(String.Format(CustomizableLogicResources.InternalError_FuncFileNameGetFailed, inverterInfo.Kisyu.KisyuCode, inverterInfo.Kisyu.GenerationCode));
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// ファンクションコードの数値の上位位置にゼロを付加した文字列を取得する。
    /// </summary>
    /// <param name="nFuncCodeNumber">ファンクションコードの数値</param>
    /// <param name="strFuncCodeNumber">[out]ゼロ埋めしたファンクションコード文字列</param>
    /// <returns>bool型 取得成否</returns>    
    public static bool GetFunctionCodeNumberZeroFill(int nFuncCodeNumber, out string strFuncCodeNumber)
    {
      // The out value is set before the range check, so callers receive "00" even when false is
      // returned.
      strFuncCodeNumber = "00";
      // Only 0 through 99 are accepted; anything else returns false without formatting.
      if (nFuncCodeNumber < 0 || nFuncCodeNumber > 99)
      {
        return false;
      }
      strFuncCodeNumber = String.Format(CustomizableLogicResources.FunctionCodeNumberFormat, nFuncCodeNumber);
      return true;
    }

    /// <summary>小数点の位置を算出する。</summary>
    /// <param name="inverterInfo">[in]インバータ情報</param>
    /// <param name="nDataFormat">[in]データ形式</param>
    /// <param name="maxFrequency">[in]最大周波数</param>
    /// <returns>小数点の位置を算出する。</returns>
    public static int GetDecimalPoint(CustomizableLogicInverterInfo inverterInfo, ushort nDataFormat, double maxFrequency)
    {
      // -1 is returned for a null inverterInfo, when the model index cannot be resolved, or when
      // any adaptor call throws.
      int nRetValDecimalPoint = -1;

      int nModelIndex = (-1); // モデルインデックス

      if (null != inverterInfo)
      {
        // 対象機器インデックスを取得する
        // 注意： '国内/EU'区分はPrdAdaptor独自のインデックスに変換した値が必要です。
        int nKisyuIndex = (-1);
        try // とりあえずtry/catchでガード
        {
          // An exception leaves nKisyuIndex at -1, which the next check turns into a -1 result.
          nKisyuIndex = PrdAdaptor.ConvertInverterKisyuCodeToApply(inverterInfo.Kisyu.KisyuCode, inverterInfo.Kisyu.GenerationCode, inverterInfo.Kisyu.LiftType, inverterInfo.Kisyu.KisyuIdCode);
        }
        catch
        {
          ;
        }

        if (-1 == nKisyuIndex)
        {
          return nRetValDecimalPoint;
        }

        // モデルインデックスを取得
        nModelIndex = API.ToModelIndex(nKisyuIndex);

        if (-1 == nModelIndex)
        {
          return nRetValDecimalPoint;
        }

        try
        {
          // An exception here leaves the result at -1.
          nRetValDecimalPoint = PrdAdaptor.GetDecimalPoint(nModelIndex, nDataFormat, maxFrequency);  // 小数点の位置を算出する。
        }
        catch
        {
          ;
        }

      }

      return nRetValDecimalPoint;
    }

    /// <summary>インバータパラメータ名の文字列を短縮する</summary>
    /// <param name="strParameter">短縮前の文字列</param>
    /// <returns>短縮した文字列</returns>
    public static string ToShortParameterCaption(string strParameter)
    {
      string ret = strParameter;

      // Exact, case-insensitive matches against five captions; any other caption is returned
      // unchanged. A null strParameter throws NullReferenceException.
      if (ret.Equals("Timer period", StringComparison.InvariantCultureIgnoreCase))
      {
        ret = "T.P";
      }
      else if (ret.Equals("Upper Limit", StringComparison.InvariantCultureIgnoreCase))
      {
        ret = "U.L";
      }
      else if (ret.Equals("Lower Limit", StringComparison.InvariantCultureIgnoreCase))
      {
        ret = "L.L";
      }
      else if (ret.Equals("Set Value1", StringComparison.InvariantCultureIgnoreCase))
      {
        ret = "Value1";
      }
      else if (ret.Equals("Set Value2", StringComparison.InvariantCultureIgnoreCase))
      {
        ret = "Value2";
      }

      return ret;
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveDigitalBlock]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    public static CstmzRtmWaveDigitalBlock CreateDigitalBlock(int nStepNo)
    {
      CstmzRtmWaveDigitalBlock ret = new CstmzRtmWaveDigitalBlock();
      // The display name comes from a resource format filled with the step number.
      ret.Name = String.Format(CustomizableLogicResources.Trace_DigitalBlock_Format, nStepNo);
      ret.StepNo = nStepNo;
      return ret;
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveDigital]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="strName">名称</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="byFileNo">ファイル番号</param>
    /// <param name="byBitPosi">ビット位置</param>
    public static CstmzRtmWaveDigital CreateDigital(int nStepNo, string strName, string srrFunctionCode, byte byFileNo, byte byBitPosi)
    {
      CstmzRtmWaveDigital ret = new CstmzRtmWaveDigital();
      ret.StepNo = nStepNo;
      ret.Name = strName;
      // The function code goes through SetFncCode rather than a property.
      ret.SetFncCode(srrFunctionCode);
      ret.FileNo = byFileNo;
      ret.BitPosi = byBitPosi;
      return ret;
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveDigital]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="strName">名称</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="digitalInfo">メモリトレースモニタデジタル情報</param>
    public static CstmzRtmWaveDigital CreateDigital(int nStepNo, string strName, string srrFunctionCode, CustomizableLogicTraceMonitorDigitalInfo digitalInfo)
    {
      return CustomizableLogicFunc.CreateDigital(nStepNo, strName, srrFunctionCode, digitalInfo.FileNo, digitalInfo.BitPosi);
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveDigital]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="nInputNo">インプット番号</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="digitalInfo">メモリトレースモニタデジタル情報</param>
    public static CstmzRtmWaveDigital CreateDigitalInput(int nStepNo, int nInputNo, string srrFunctionCode, CustomizableLogicTraceMonitorDigitalInfo digitalInfo)
    {
      return CustomizableLogicFunc.CreateDigital(nStepNo, String.Format(CustomizableLogicResources.Trace_DigitalInput_Format, nStepNo, nInputNo), srrFunctionCode, digitalInfo);
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveDigital]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="digitalInfo">メモリトレースモニタデジタル情報</param>
    public static CstmzRtmWaveDigital CreateDigitalOutput(int nStepNo, string srrFunctionCode, CustomizableLogicTraceMonitorDigitalInfo digitalInfo)
    {
      return CustomizableLogicFunc.CreateDigital(nStepNo, String.Format(CustomizableLogicResources.Trace_DigitalOutput_Format, nStepNo), srrFunctionCode, digitalInfo);
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveAnalog]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="strName">名称</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="usDataFormat">データ形式</param>
    /// <param name="strUnitName">単位</param>
    /// <param name="bySign">符号有無</param>
    /// <param name="fMinTrgVal">最小トリガ値</param>
    /// <param name="fMaxTrgVal">最大トリガ値</param>
    /// <param name="bySampling">サンプリング値</param>
    /// <param name="strConversionFormula">変換式</param>
    /// <param name="usBitMask">BitMask値</param>
    /// <param name="szBitShift">BitShift値</param>
    public static CstmzRtmWaveAnalog CreateAnalog(int nStepNo, string strName, string srrFunctionCode, ushort usDataFormat,
                                                  string strUnitName, byte bySign, float fMinTrgVal, float fMaxTrgVal, byte bySampling, string strConversionFormula,
                                                  ushort usBitMask, sbyte szBitShift)
    {
      CstmzRtmWaveAnalog ret = new CstmzRtmWaveAnalog();
      ret.StepNo = nStepNo;
      ret.Name = strName;
      ret.SetFncCode(srrFunctionCode);
      ret.DataFormat = usDataFormat;
      ret.UnitName = strUnitName;
      ret.Sign = bySign;
      ret.MinTrgVal = fMinTrgVal;
      ret.MaxTrgVal = fMaxTrgVal;
      ret.Sampling = bySampling;
      // A null or empty formula is replaced by one generated from PrdAdaptor.GetDecimalPoint,
      // called with model index 0 and frequency 0 rather than the real inverter's values.
      ret.ConversionFormula = (!String.IsNullOrEmpty(strConversionFormula) ? strConversionFormula : CstmzRtmWaveAnalog.MakeConversionFormula(PrdAdaptor.GetDecimalPoint(0, usDataFormat, 0)));
      ret.BitMask = usBitMask;
      ret.BitShift = szBitShift;
      // TrgOrValue starts at 0. CreateAnalogDi and CreateAnalogDo overwrite it afterwards with
      // packed I/O settings.
      ret.TrgOrValue = 0;
      return ret;
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveAnalog]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="strName">名称</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="usDataFormat">データ形式</param>
    /// <param name="strUnitName">単位</param>
    /// <param name="bySign">符号有無</param>
    /// <param name="fMinTrgVal">最小トリガ値</param>
    /// <param name="fMaxTrgVal">最大トリガ値</param>
    /// <param name="bySampling">サンプリング値</param>
    /// <param name="strConversionFormula">変換式</param>
    public static CstmzRtmWaveAnalog CreateAnalog(int nStepNo, string strName, string srrFunctionCode, ushort usDataFormat,
                                                  string strUnitName, byte bySign, float fMinTrgVal, float fMaxTrgVal, byte bySampling, string strConversionFormula)
    {
      // The mask 65535 sets all 16 bits of the ushort, and a shift of 0 leaves the raw value
      // unshifted.
      return CustomizableLogicFunc.CreateAnalog(nStepNo, strName, srrFunctionCode, usDataFormat, strUnitName, bySign,
                                      fMinTrgVal, fMaxTrgVal, bySampling, strConversionFormula, 65535, 0);
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveAnalog]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="strName">名称</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="usDataFormat">データ形式</param>
    /// <param name="analogInfo">メモリトレースモニタアナログ情報</param>
    public static CstmzRtmWaveAnalog CreateAnalog(int nStepNo, string strName, string srrFunctionCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogInfo analogInfo)
    {
      // Unit, sign, trigger range, sampling, formula, mask and shift are all copied from
      // analogInfo.
      return CustomizableLogicFunc.CreateAnalog(nStepNo, strName, srrFunctionCode, usDataFormat, analogInfo.UnitName, analogInfo.Sign, analogInfo.MinTrgVal,
                            analogInfo.MaxTrgVal, analogInfo.Sampling, analogInfo.ConversionFormula, analogInfo.BitMask, analogInfo.BitShift);
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveAnalog]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="usDataFormat">データ形式</param>
    /// <param name="analogInfo">メモリトレースモニタアナログ情報</param>
    public static CstmzRtmWaveAnalog CreateAnalogTimer(int nStepNo, string srrFunctionCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogInfo analogInfo)
    {
      return CustomizableLogicFunc.CreateAnalog(nStepNo, String.Format(CustomizableLogicResources.Trace_AnalogTimer_Format, nStepNo), srrFunctionCode, usDataFormat, analogInfo);
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveAnalog]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="nInputNo">インプット数</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="usDataFormat">データ形式</param>
    /// <param name="analogInfo">メモリトレースモニタアナログ情報</param>
    public static CstmzRtmWaveAnalog CreateAnalogInput(int nStepNo, int nInputNo, string srrFunctionCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogInfo analogInfo)
    {
      return CustomizableLogicFunc.CreateAnalog(nStepNo, String.Format(CustomizableLogicResources.Trace_AnalogInput_Format, nStepNo, nInputNo), srrFunctionCode, usDataFormat, analogInfo);
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveAnalog]を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>    
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="usDataFormat">データ形式</param>
    /// <param name="analogInfo">メモリトレースモニタアナログ情報</param>
    public static CstmzRtmWaveAnalog CreateAnalogOutput(int nStepNo, string srrFunctionCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogInfo analogInfo)
    {
      return CustomizableLogicFunc.CreateAnalog(nStepNo, String.Format(CustomizableLogicResources.Trace_AnalogOutput_Format, nStepNo), srrFunctionCode, usDataFormat, analogInfo);
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveAnalog]デジタルインプット用を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="nInputNo">インプット数</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="usDataFormat">データ形式</param>
    /// <param name="analogInfo">メモリトレースモニタアナログ情報</param>
    /// <param name="logicSetting">論理設定使用ブロックの仮想NVメモリ設定情報</param>
    public static CstmzRtmWaveAnalog CreateAnalogDi(int nStepNo, int nInputNo, string srrFunctionCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogInfo analogInfo,
                                                     CustomizableLogicStepFunctionChildBlock logicSetting)
    {
      // Although this creates an analog wave item, it is named with the digital-input format. Its
      // TrgOrValue is then replaced with the packed I/O configuration.
      CstmzRtmWaveAnalog ret = CustomizableLogicFunc.CreateAnalog(nStepNo, String.Format(CustomizableLogicResources.Trace_DigitalInput_Format, nStepNo, nInputNo), srrFunctionCode, usDataFormat, analogInfo);
      CustomizableLogicFunc.SetAnalogDioTrgOrValue(ref ret, logicSetting);
      return ret;
    }

    /// <summary>メモリトレースの波形項目情報 [CstmzRtmWaveAnalog]デジタルアウトプット用を作成する</summary>
    /// <param name="nStepNo">ステップ番号</param>
    /// <param name="srrFunctionCode">ファンクションコード</param>
    /// <param name="usDataFormat">データ形式</param>
    /// <param name="analogInfo">メモリトレースモニタアナログ情報</param>
    /// <param name="logicSetting">論理設定使用ブロックの仮想NVメモリ設定情報</param>
    public static CstmzRtmWaveAnalog CreateAnalogDo(int nStepNo, string srrFunctionCode, ushort usDataFormat, CustomizableLogicTraceMonitorAnalogInfo analogInfo,
                                                    CustomizableLogicStepFunctionChildBlock logicSetting)
    {
      // Same as CreateAnalogDi, but named with the digital-output format.
      CstmzRtmWaveAnalog ret = CustomizableLogicFunc.CreateAnalog(nStepNo, String.Format(CustomizableLogicResources.Trace_DigitalOutput_Format, nStepNo), srrFunctionCode, usDataFormat, analogInfo);
      CustomizableLogicFunc.SetAnalogDioTrgOrValue(ref ret, logicSetting);
      return ret;
    }

    /// <summary>CstmzRtmWaveAnalogのTrgOrValueをD/Oの設定を含めて設定する</summary>
    public static void SetAnalogDioTrgOrValue(ref CstmzRtmWaveAnalog rtmAnalog, CustomizableLogicStepFunctionChildBlock logicSetting)
    {
      // Starts from a zero value, so only the fields set below contribute to the packed result.
      Format95Data format95 = new Format95Data(0);
      format95.InputType1 = CustomizableLogicFunc.ToFormat95IoType(logicSetting.U02InputType);
      format95.InputType2 = CustomizableLogicFunc.ToFormat95IoType(logicSetting.U03InputType);
      format95.OutputType = CustomizableLogicFunc.ToFormat95IoType(logicSetting.OutputType);
      format95.StepEnabled = true;
      // GetValue packs the input types, the output type and the step-enabled flag into one value
      // for TrgOrValue.
      rtmAnalog.TrgOrValue = format95.GetValue();
    }

    /// <summary>CustomizableLogicDef.SignalTypesをFormat95Data.IoTypeに変換する</summary>
    public static Format95Data.IoType ToFormat95IoType(CustomizableLogicDef.SignalTypes eSignalType)
    {
      Format95Data.IoType ret = Format95Data.IoType.None;
      // DigitalAnalog and None both map to IoType.None, because only pure digital and pure analog
      // have a counterpart.
      switch (eSignalType)
      {
        case CustomizableLogicDef.SignalTypes.Digital:
          ret = Format95Data.IoType.Digital;
          break;

        case CustomizableLogicDef.SignalTypes.Analog:
          ret = Format95Data.IoType.Analog;
          break;
      }
      return ret;
    }

    #region 検索文字チェック関連



    /// <summary>検索文字を分割する</summary>
    /// <param name="strSearch">[in]検索文字</param>
    private static string[] _SplitSearchString(string strSearch)
    {
      List<string> ret = new List<string>();
      try
      {
        // Only the space character separates tokens; tabs stay inside a token. Empty entries from
        // repeated spaces are dropped, so "ab  cd" gives ["ab", "cd"].
        foreach (string txtItem in strSearch.Split(new char[] { ' ' }))
        {
          if (!String.IsNullOrEmpty(txtItem))
          {
            ret.Add(txtItem);
          }
        }
      }
      catch
      {
        // A null strSearch makes Split throw, and the result is then an empty array.
        ;
      }
      return ret.ToArray();
    }

    /// <summary>検索処理（部分一致）</summary>
    /// <param name="strTarget">[in]検索対象文字</param>
    /// <param name="strSearch">[in]検索文字</param>
    /// <returns>true:ヒット、false:ヒット無し</returns>
    public static bool SearchString(string strTarget, string strSearch)
    {
      // Tokens are ORed: the target matches if any one token occurs in it. A blank or null search
      // has no tokens and returns false.
      foreach (string item in CustomizableLogicFunc._SplitSearchString(strSearch))
      {
        if (CustomizableLogicFunc._SearchString(strTarget, item))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>検索処理（部分一致）</summary>
    /// <param name="strTarget">[in]検索対象文字</param>
    /// <param name="strSearch">[in]検索文字</param>
    /// <returns>true:ヒット、false:ヒット無し</returns>
    private static bool _SearchString(string strTarget, string strSearch)
    {
      bool isMatch = false;
      if (!String.IsNullOrEmpty(strTarget) && !String.IsNullOrEmpty(strSearch))
      {
        // Case-insensitive substring test under the current culture. A null or empty target or
        // token never matches.
        isMatch = strTarget.IndexOf(strSearch, StringComparison.CurrentCultureIgnoreCase) >= 0;
      }
      return isMatch;
    }

    /// <summary>検索処理（検索対象[nTarget]で検索文字[strSearch]がマッチするか調べる）</summary>
    /// <param name="nTarget">[in]検索対象数値</param>
    /// <param name="strSearch">[in]検索文字</param>
    /// <returns>true:ヒット、false:ヒット無し</returns>
    public static bool SearchNumber(int nTarget, string strSearch)
    {
      // True if any token parses to exactly nTarget.
      foreach (string item in CustomizableLogicFunc._SplitSearchString(strSearch))
      {
        if (CustomizableLogicFunc._SearchNumber(nTarget, item))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>検索処理（検索対象[strTarget]で検索文字[strSearch]がマッチするか調べる）</summary>
    /// <param name="strTarget">[in]検索対象文字</param>
    /// <param name="strSearch">[in]検索文字</param>
    /// <returns>true:ヒット、false:ヒット無し</returns>
    public static bool SearchNumber(string strTarget, string strSearch)
    {
      bool isMatch = false;
      int nTarget = 0;
      // A target that is not a whole integer, such as "12abc", never matches.
      if (int.TryParse(strTarget, out nTarget))
      {
        isMatch = CustomizableLogicFunc.SearchNumber(nTarget, strSearch);
      }
      return isMatch;
    }

    /// <summary>検索処理</summary>
    /// <param name="nTarget">[in]検索対象数値</param>
    /// <param name="strSearch">[in]検索文字</param>
    /// <returns>true:ヒット、false:ヒット無し</returns>
    private static bool _SearchNumber(int nTarget, string strSearch)
    {
      bool isMatch = false;
      int nSearch = 0;
      // int.TryParse with default styles accepts a leading sign and surrounding spaces, so "+5"
      // matches 5. Tokens that are not integers are ignored.
      if (int.TryParse(strSearch, out nSearch))
      {
        isMatch = (nTarget == nSearch);
      }
      return isMatch;
    }

    /// <summary>検索処理（範囲検索）</summary>
    /// <param name="nMin">[in]範囲下限</param>
    /// <param name="nMax">[in]範囲上限</param>
    /// <param name="strSearch">[in]検索文字</param>
    ///<returns>true:ヒット、false:ヒット無し</returns>
    public static bool SearchNumberRange(int nMin, int nMax, string strSearch)
    {
      // Both bounds are inclusive. With a range of 10 to 20, the search "5 15" matches through its
      // second token.
      foreach (string item in CustomizableLogicFunc._SplitSearchString(strSearch))
      {
        if (CustomizableLogicFunc._SearchNumberRange(nMin, nMax, item))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>検索処理（範囲検索）</summary>
    /// <param name="nMin">[in]範囲下限</param>
    /// <param name="nMax">[in]範囲上限</param>
    /// <param name="strSearch">[in]検索文字</param>
    ///<returns>true:ヒット、false:ヒット無し</returns>
    private static bool _SearchNumberRange(int nMin, int nMax, string strSearch)
    {
      bool isMatch = false;
      int nSearch = 0;
      // When nMin is greater than nMax, no token can satisfy both comparisons.
      if (int.TryParse(strSearch, out nSearch)
          && nSearch >= nMin
          && nSearch <= nMax)
      {
        return true;
      }
      return isMatch;
    }
    #endregion 検索文字チェック関連

    /// <summary>ファイル拡張子からファイル暗号化方式を取得する</summary>
    /// <param name="strFilePath">ファイルパス</param>
    /// <returns>ファイル暗号化方式種別</returns>
    public static CustomizableLogicDef.FileTypes GetFileType(string strFilePath)
    {
      try
      {
        // Only the extension decides the type, compared case-insensitively. A path with no
        // extension, a null path, or a path that makes GetExtension throw ends up as Unknown.
        string ext = (Path.GetExtension(strFilePath).TrimStart(new char[] { '.' }));
        // cml is an encrypted project, cmx an unencrypted project, dtl an encrypted function block
        // and xml an unencrypted function block.
        if (ext.Equals("cml", StringComparison.CurrentCultureIgnoreCase))
        {
          return CustomizableLogicDef.FileTypes.EncriptedProject;
        }
        else if (ext.Equals("cmx", StringComparison.CurrentCultureIgnoreCase))
        {
          return CustomizableLogicDef.FileTypes.NotEncriptedProject;
        }
        else if (ext.Equals("dtl", StringComparison.CurrentCultureIgnoreCase))
        {
          return CustomizableLogicDef.FileTypes.EncriptedFb;
        }
        else if (ext.Equals("xml", StringComparison.CurrentCultureIgnoreCase))
        {
          return CustomizableLogicDef.FileTypes.NotEncriptedFb;
        }
      }
      catch
      {
        ;
      }
      return CustomizableLogicDef.FileTypes.Unknown;
    }

    /// <summary>ファイル暗号化方式から、拡張子文字列を取得する</summary>
    /// <param name="eFileType">ファイル暗号化方式</param>
    /// <returns>ピリオド記号を除いた拡張子文字列</returns>
    public static string GetExtention(CustomizableLogicDef.FileTypes eFileType)
    {
      // Reverses GetFileType's mapping; Unknown yields an empty string.
      string ret = string.Empty;
      switch (eFileType)
      {
        case CustomizableLogicDef.FileTypes.EncriptedProject:
          ret = "cml";
          break;

        case CustomizableLogicDef.FileTypes.NotEncriptedProject:
          ret = "cmx";
          break;

        case CustomizableLogicDef.FileTypes.EncriptedFb:
          ret = "dtl";
          break;

        case CustomizableLogicDef.FileTypes.NotEncriptedFb:
          ret = "xml";
          break;
      }
      return ret;
    }

    /// <summary>暗号化ファイルかどうかを調べる</summary>
    /// <param name="strFilePath">ファイル絶対パス </param>
    /// <returns>true:暗号化ファイル、false:暗号化ファイルではない</returns>
    public static bool IsEncriptedFile(string strFilePath)
    {
      bool ret = false;
      CustomizableLogicDef.FileTypes eType = GetFileType(strFilePath);
      // True only for .cml and .dtl paths; unknown extensions count as not encrypted.
      if (eType == CustomizableLogicDef.FileTypes.EncriptedProject
          || eType == CustomizableLogicDef.FileTypes.EncriptedFb)
      {
        ret = true;
      }
      return ret;
    }

    /// <summary>ファイル拡張子を暗号化ファイル拡張子に置き換える</summary>
    /// <param name="strFilePath">ファイルパス</param>
    /// <returns>置き換え済みのファイルパス</returns>
    public static string ChangeEncriptedExtention(string strFilePath)
    {
      string ret = strFilePath;
      // Maps .cmx to .cml and .xml to .dtl, so "a\b.cmx" becomes "a\b.cml". Any other path is
      // returned unchanged.
      switch (GetFileType(strFilePath))
      {
        case CustomizableLogicDef.FileTypes.NotEncriptedProject://プロジェクトファイル
          ret = Path.ChangeExtension(strFilePath, GetExtention(CustomizableLogicDef.FileTypes.EncriptedProject));
          break;

        case CustomizableLogicDef.FileTypes.NotEncriptedFb://FBファイル
          ret = Path.ChangeExtension(strFilePath, GetExtention(CustomizableLogicDef.FileTypes.EncriptedFb));
          break;
      }
      return ret;
    }

    /// <summary>非暗号化ファイルを削除する</summary>
    public static void DeleteNotEncriptedFile(string strFilePath)
    {
      try
      {
        // The extension check means a .cml or .dtl path is never deleted here. Files with unknown
        // extensions do qualify.
        if (!String.IsNullOrEmpty(strFilePath)
            && File.Exists(strFilePath)
            && !CustomizableLogicFunc.IsEncriptedFile(strFilePath))
        {
          File.Delete(strFilePath);
        }
      }
      catch
      {
        // Delete failures, such as a locked file, are ignored silently.
        ;
      }
    }

    /// <summary>辞書管理文字列を暗号化して、圧縮ファイルへ書き込む</summary>
    /// <param name="strFilePath">ファイルパス ※拡張子は暗号化済み用に</param>
    /// <param name="strWriteString">辞書管理文字</param>
    /// <returns>true:成功、false:失敗</returns>
    public static bool WriteToEncriptedFile(string strFilePath, string strWriteString)
    {
      bool ret = false;
      try
      {
        // The adaptor may replace this path through ref with the location where it wrote the
        // encrypted text.
        string strEncriptedXmlFilePath = strFilePath;

        if (CustomizableLogicAdaptor.WriteEncriptedFile(strWriteString, ref strEncriptedXmlFilePath))
        {
          // The encrypted file is compressed into strFilePath. Success depends on both the write
          // and the compression succeeding.
          ret = Common.CompressionFile(strEncriptedXmlFilePath, strFilePath);
        }
      }
      catch
      {
        ;
      }
      return ret;
    }

    /// <summary>圧縮された暗号化ファイルから辞書管理文字列を読み込む</summary>
    /// <param name="strFilePath">暗号化圧縮済みファイルパス</param>
    /// <param name="strReadSting">辞書管理文字</param>
    /// <returns>true:存在した、false:存在しない</returns>
    public static bool ReadFromEncriptedFile(string strFilePath, out string strReadSting)
    {
      // On any failure the out string stays empty and false is returned.
      strReadSting = string.Empty;
      bool ret = false;
      try
      {
        // The decompressed copy goes to a path supplied by the adaptor, then is read and deleted.
        string decompressedPath = CustomizableLogicAdaptor.GetEncriptedFilePath(strFilePath);

        if (Common.DecompressionFile(strFilePath, decompressedPath))
        {
          strReadSting = PrdAdaptor.ReadEncriptedFile(decompressedPath);
          try
          {
            // A failed delete of the temporary copy does not change the result, because the text
            // has already been read.
            File.Delete(decompressedPath);
          }
          catch
          {
          }
          // True means decompression succeeded, even if the text read back is empty.
          ret = true;
        }
      }
      catch
      {
        ;
      }
      return ret;
    }

    /// <summary>暗号化ファイル・非暗号化ファイル共通で文字列を取得する</summary>
    public static StringBuilder ReadStringFromFile(string strFilePath)
    {
      // Null is returned when the file cannot be read or decompressed, so callers must check
      // before use.
      StringBuilder ret = null;
      try
      {
        // Encrypted-or-not is decided from the extension alone.
        if (CustomizableLogicFunc.IsEncriptedFile(strFilePath))
        {
          string strReadString = string.Empty;
          if (CustomizableLogicFunc.ReadFromEncriptedFile(strFilePath, out strReadString))
          {
            ret = new StringBuilder(strReadString);
          }
        }
        else
        {
          ret = CommonParts.CommonFunc.ReadStringFromFile(strFilePath);
        }
      }
      catch
      {
        ;
      }
      return ret;
    }

    /// <summary>非暗号化ファイルのファイルサイズを取得する</summary>
    /// <param name="strFilePath">対象ファイル</param>
    /// <param name="lFileBytes">ファイルのサイズ</param>
    /// <returns>ファイルサイズ取得成否</returns>
    public static bool TryGetFileSize(string strFilePath, out long lFileBytes)
    {
      bool ret = false;
      lFileBytes = 0;
      try
      {
        // For an encrypted file, the size reported is that of its decompressed content, not of the
        // compressed file on disk.
        if (CustomizableLogicFunc.IsEncriptedFile(strFilePath))
        {
          string decompressedPath = CustomizableLogicAdaptor.GetEncriptedFilePath(strFilePath);
          if (Common.DecompressionFile(strFilePath, decompressedPath))
          {
            ret = CustomizableLogicFunc.TryGetFileSizeWithoutExtention(decompressedPath, out lFileBytes);
            // The temporary copy is deleted only when its size was read successfully.
            if (ret)
            {
              try
              {
                File.Delete(decompressedPath);
              }
              catch
              {
              }
            }
          }
        }
        else
        {
          ret = TryGetFileSizeWithoutExtention(strFilePath, out lFileBytes);
        }
      }
      catch
      {
        ;
      }
      return ret;
    }

    /// <summary>非暗号化ファイルのファイルサイズを取得する</summary>
    /// <param name="strFilePath">対象ファイル</param>
    /// <param name="lFileBytes">ファイルのサイズ</param>
    /// <returns>ファイルサイズ取得成否</returns>
    private static bool TryGetFileSizeWithoutExtention(string strFilePath, out long lFileBytes)
    {
      bool ret = false;
      lFileBytes = 0;
      try
      {
        // The FileInfo constructor never returns null. A missing file fails the Exists check and
        // returns false with a size of 0.
        FileInfo fileInfo = new FileInfo(strFilePath);
        if (fileInfo != null && fileInfo.Exists)
        {//ファイルが存在した
          lFileBytes = fileInfo.Length;
          ret = true;
        }
      }
      catch
      {
        ;
      }
      return ret;
    }
  }
}
