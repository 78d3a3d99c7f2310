/*
 * Turns a raw integer into display text by computing value times multiplication divided by
 * division and formatting it with a fixed number of decimals. Set parses the three numbers from an
 * INI string, and SetMinus decides whether raw integers are read as signed or unsigned. Any parse
 * or formatting problem surfaces as an ArgumentException with one fixed message.
 */
using System;
using System.Text.RegularExpressions;

/// <summary>
/// FreqMeister用変換式を持ったクラス
/// 変換は(値 * MULTIPLICATION / DIVISION)
/// </summary>
[Serializable]
public class ConversionFormula
{
    /// <summary>
    /// 除算項（計算に使用）
    /// </summary>
    private int division;

    /// <summary>
    /// 乗算項（計算に使用）
    /// </summary>
    private int multiplication;

    /// <summary>
    /// 小数点位置（文字列フォーマットで使用）
    /// </summary>
    private int decimalPlace;

    /// <summary>
    /// マイナスを取るか
    /// </summary>
    private bool isMinus;


    public ConversionFormula()
    {
        division = 1;
        // With the default multiplication of 0, every value displays as zero until Set or the
        // Multiplication property supplies a factor.
        multiplication = 0;
        decimalPlace = 0;
        isMinus = false;
    }

    /// <summary>
    /// 設定された変換式を使用して値を表示用文字列に変換します。
    /// </summary>
    /// <param name="value">変換する値</param>
    public string ToDisp(int value)
    {
        double dispValue;
        if (isMinus)
        {
            dispValue = value;
        }
        else
        {
            // Unsigned reading turns -1 into 4294967295, so negative raw values show as negative
            // only after SetMinus(true).
            dispValue = (uint)value;
        }
        return ToDisp(dispValue);
    }

    /// <summary>
    /// 設定された変換式を使用して値を表示用文字列に変換します。
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public string ToDisp(double value)
    {
        try
        {
            if (division == 0)
            {
                throw new ArgumentException();
            }

            string formatString = string.Format("F{0}", this.decimalPlace);
            // Example: multiplication 1, division 10 and 1 decimal turn 123 into 12.3, printed
            // with the current culture's decimal separator.
            return ((multiplication * value) / division).ToString(formatString);
        }
        catch (Exception)
        {
            throw new ArgumentException("INIファイルのConversionFormulaの値が不正です。");
        }
    }

    /// <summary>
    /// INIファイルの文字列から変換式を設定します。
    /// </summary>
    /// <param name="iniData"></param>
    public void Set(string iniData)
    {
        try
        {
            // The pattern may appear anywhere in the text: "1/10:1" gives multiplication 1,
            // division 10 and 1 decimal place. Without a match the groups are empty, int.Parse
            // fails, and the catch turns that into an ArgumentException.
            Regex regex = new Regex(@"(?<multi>[0-9]+)/(?<div>[0-9]+):(?<dec>[0-9]+)");
            Match match = regex.Match(iniData);
            this.division = int.Parse(match.Groups["div"].Value);
            this.multiplication = int.Parse(match.Groups["multi"].Value);
            this.decimalPlace = int.Parse(match.Groups["dec"].Value);
            // Rejects division 0 and more than 99 decimals; digit strings too long for int
            // overflow in int.Parse and end in the same exception.
            if (this.division == 0 || this.decimalPlace < 0 || this.decimalPlace > 99)
                throw new ArgumentException(); 
        }
        catch(Exception)
        {
            throw new ArgumentException("INIファイルのConversionFormulaの値が不正です。");
        }
    }

    public void SetMinus(bool isMinus)
    {
        this.isMinus = isMinus;
    }

    public int Division
    {
        get
        {
            return division;
        }

        // The properties assign without checks; a division of 0 set here is rejected only when
        // ToDisp runs.
        set
        {
            division = value;
        }
    }

    public int Multiplication
    {
        get
        {
            return multiplication;
        }

        set
        {
            multiplication = value;
        }
    }

    public int Decimal
    {
        get
        {
            return decimalPlace;
        }

        set
        {
            decimalPlace = value;
        }
    }
}
