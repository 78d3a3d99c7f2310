/*
 * Turns raw 16-bit words read from a drive into display text. The public Format entry chooses a
 * decoding from a FormatType value, or from its string form given as a number or an enum name. It
 * then hands the word to private decoders. These mask and shift bit fields, scale a mantissa by a
 * power of ten chosen by high bits, or map a code to a fixed string, a resource string or an alarm
 * entry from an AlarmCodeXml. FormatEx1 indexes a caller-supplied display list, and
 * FormatInverterType builds a model string from three numeric texts. The class holds no state
 * beyond its two text constants, so calls need no particular order.
 */
using System;
using System.Text;
using ALRIRIO.Class;
using System.Collections.Generic;
using Microsoft.VisualBasic;


namespace ALRIRIO.FormSource.DriveMonitor
{
    /// <summary>
    /// データ整形ビジネスルール
    /// </summary>
    public static class DataFormater
    {

        #region "定数"
        /// <summary>
        /// Returned when a code is outside a decoder's table, when a list index is too large, or
        /// when Format catches an exception. The inverter-type builders test each part against this
        /// exact string, so changing its text still works as long as no table entry equals it.
        /// </summary>
        private const string UNDEFINED_TXT = "[FormatErr]";
        /// <summary>
        /// Returned only by the EFloat decoders when a mantissa lies outside the range allowed for
        /// its exponent. This keeps out-of-range readings apart from unknown codes.
        /// </summary>
        private const string NAK_TXT = "[READ_ERR]";
        #endregion


        #region "メソッド"
        /// <summary>
        /// データを指定フォーマットに整形する。
        /// </summary>
        /// <returns>整形データの文字列</returns>
        public static string Format(ushort sauce1, ushort sause2, List<string> list, FormatType type, AlarmCodeXml alarmCodeXml)
        {
            // Every switch branch and the catch assign result, so this empty value never reaches
            // the caller.
            string result = string.Empty;

            // The try covers the whole dispatch, so an exception from any decoder becomes
            // UNDEFINED_TXT instead of leaving Format. One example is the alarm lookup being
            // reached with a null alarmCodeXml.
            try
            {
                // The string overload casts any parsed integer to FormatType, so values with no
                // case here land in default.
                switch (type)
                {
                    case FormatType.UInt1:
                        // Prints the raw unsigned word in decimal, so 0xFFFF gives "65535".
                        result = Convert.ToString(Convert.ToInt32(sauce1));
                        break;
                    case FormatType.UInt2:
                        result = Convert.ToString(Convert.ToInt32(sauce1));
                        break;
                    case FormatType.UFract1:
                        // The (short) cast reads the same bits as a signed value, so 0xFFFF gives
                        // "-1" here but "65535" under UInt1. This holds in the default unchecked
                        // context.
                        result = Convert.ToString((short)sauce1);
                        break;
                    case FormatType.UFract2:
                        // Unsigned word times 0.1, fixed to one decimal in the current culture:
                        // 1234 gives "123.4".
                        result = string.Format("{0:F1}", sauce1 * 0.1);
                        break;
                    case FormatType.UFract3:
                        // Signed, then times 0.1: 0xFFF6 is -10, which gives "-1.0".
                        result = string.Format("{0:F1}", ((short)sauce1 * 0.1));
                        break;
                    case FormatType.Int1:
                        // Unsigned word times 0.01 with two decimals: 1234 gives "12.34".
                        result = string.Format("{0:F2}", sauce1 * 0.01);
                        break;
                    case FormatType.Fract1:
                        // Signed, then times 0.01: 0xFF9C is -100, which gives "-1.00".
                        result = string.Format("{0:F2}", ((short)sauce1 * 0.01));
                        break;
                    case FormatType.Fract2:
                        // Same scaling as Fract1, but Convert.ToString uses general double text
                        // with no fixed decimals. So 150 gives "1.5" and 100 gives "1".
                        result = Convert.ToString((short)sauce1 * 0.01);
                        break;
                    case FormatType.Fract3:
                        // Signed times 0.001 in general format: 1500 gives "1.5".
                        result = Convert.ToString((short)sauce1 * 0.001);
                        break;
                    case FormatType.Hex:
                        // Four uppercase hex digits, zero-padded: 10 gives "000A".
                        result = string.Format("{0:X4}", Convert.ToInt32(sauce1));
                        break;
                    case FormatType.Special3:
                        result = Convert.ToString(Convert.ToInt32(sauce1));
                        break;
                    case FormatType.ActionData:
                        result = Convert.ToString(Convert.ToInt32(sauce1));
                        break;
                    case FormatType.UFloat1:
                        // The UFloat1 entry uses the unsigned 10-bit mantissa decoder, not the
                        // 14-bit one.
                        result = AnlysisUFloat1(sauce1);
                        break;
                    case FormatType.UFloat2:
                        // The mantissa comes from the low 14 bits and the scale from the top two
                        // bits.
                        result = AnlysisUFloat2(sauce1);
                        break;
                    case FormatType.OperationInstruction:
                    case FormatType.OutputTerminal:
                    case FormatType.OperationCondition:
                        // Status-style words are shown as four hex digits, so every bit stays
                        // readable.
                        result = string.Format("{0:X4}", Convert.ToInt32(sauce1));
                        break;
                    case FormatType.FrequencyData:
                        // FrequencyData and Speed are the only cases that read the second word.
                        result = AnlysisFrequencyData(sauce1, sause2);
                        break;
                    case FormatType.EFloat2:
                        result = AnlysisEFloat2(sauce1);
                        break;
                    case FormatType.InverterCapacity:
                        result = AnlysisInverterCapacity(sauce1);
                        break;
                    case FormatType.InverterType:
                        // The text comes from 20000 divided by the word, fixed to two decimals. It
                        // is not a model string.
                        result = AnlysisPU20000(sauce1);
                        break;
                    case FormatType.Speed:
                        result = AnlysisSpeed(sauce1, sause2);
                        break;
                    case FormatType.RevolvingSpeed:
                        // Shares the EFloat2 decoding, including its NAK_TXT range checks.
                        result = AnlysisEFloat2(sauce1);
                        break;
                    case FormatType.AlarmFactor:
                    case FormatType.AlarmHistory:
                        // Both alarm types resolve to the AlarmCodeXml overload of
                        // AnlysisAlarmCode, which looks up only the low byte.
                        result = AnlysisAlarmCode(sauce1, alarmCodeXml);
                        break;
                    case FormatType.TerminalInput:
                    case FormatType.OperationCondition3:
                        result = string.Format("{0:X4}", Convert.ToInt32(sauce1));
                        break;
                    case FormatType.EFloat3:
                        result = AnlysisEFloat3(sauce1);
                        break;
                    case FormatType.MotorOut:
                        result = AnlysisMotorOut(sauce1);
                        break;
                    case FormatType.OperationInstructionCode:
                        result = AnlysisOperationInstruction(sauce1);
                        break;
                    case FormatType.FrequencyInstruction:
                        result = AnlysisFrequencyInstruction(sauce1);
                        break;
                    case FormatType.Hour10:
                        // The raw word is multiplied by ten and printed as an integer.
                        result = AnlysisHour10(sauce1);
                        break;
                    case FormatType.OperationCondition2:
                        result = string.Format("{0:X4}", Convert.ToInt32(sauce1));
                        break;
                    case FormatType.EFloat1:
                        result = AnlysisEFloat1(sauce1);
                        break;
                    case FormatType.ENTerminal:
                        result = AnlysisEMTerminal(sauce1);
                        break;
                    case FormatType.ElectricPower:
                        result = AnlysisElectricPower(sauce1);
                        break;
                    case FormatType.DateTimeYYMM:
                        // The three date/time decoders fall back to "[0xNNNN]" with the whole word
                        // when either byte is out of range.
                        result = AnlysisDateTimeYYMM(sauce1);
                        break;
                    case FormatType.DateTimeDDHH:
                        result = AnlysisDataTimeDDHH(sauce1);
                        break;
                    case FormatType.DateTimeMMSS:
                        result = AnlysisDataTimeMMSS(sauce1);
                        break;
                    case FormatType.None:
                        /* falls through */
                    default:
                        // None, and any value without its own case, prints the raw word in decimal
                        // like UInt1.
                        result = Convert.ToString(Convert.ToInt32(sauce1));
                        break;
                }
            }
            catch
            {
                // A bare catch turns every exception into UNDEFINED_TXT, so callers only need to
                // check the returned text.
                result = UNDEFINED_TXT;
            }
            return result;
        }

        /// <summary>
        /// データを指定フォーマットに整形する。
        /// </summary>
        /// <returns></returns>
        public static string Format(ushort sauce1, ushort sause2, List<string> list, string type, AlarmCodeXml alarmCode)
        {
            int formatType;

            // Numeric text is cast with no Enum.IsDefined check, so "999" reaches the default
            // branch and prints decimal.
            if (int.TryParse(type, out formatType))
            {
                return Format(sauce1, sause2, list, (FormatType)formatType, alarmCode);
            }
            else if (Enum.IsDefined(typeof(FormatType), type))
            {
                // Name matching by Enum.IsDefined is case-sensitive, so "uint1" is not found and
                // falls to None. A null type fails TryParse and then makes Enum.IsDefined throw
                // ArgumentNullException, which this overload does not catch.
                return Format(sauce1, sause2, list, (FormatType)Enum.Parse(typeof(FormatType), type), alarmCode);
            }
            else
            {                
                // Unrecognised text is treated as None, so the word is still shown in decimal
                // rather than as an error.
                return Format(sauce1, sause2, list, FormatType.None, alarmCode);
            }
        }

        /// <summary>
        /// リストから整形する
        /// </summary>
        public static string FormatEx1(ushort data, int no, List<string> dispList)
        {
            // value is always a non-negative int, because each case masks an unsigned word.
            int value = 0;
            // 各パラメータ
            switch (no)
            {
                // Bits 3-5 give an index 0..7. For example, 0x28 masks to 0x28 and shifts to 5.
                case 1:
                    value = (data & 0x38) >> 3;
                    break;
                // Bits 2-6 give an index 0..31.
                case 2:
                    value = (data & 0x7C) >> 2;
                    break;
                // Bits 4-5 give an index 0..3.
                case 3:
                    value = (data & 0x30) >> 4;
                    break;
                case 4:
                    // The whole word is the index, so the list must be large enough for the raw
                    // value.
                    value = data;
                    break;
                case 5:
                    // Bits 7-8 give an index 0..3. For example, 0x180 gives 3.
                    value = (data & 0x180) >> 7;
                    break;
                case 6:
                    value = (data);
                    break;
                default:
                    // Any other parameter number returns the marker without touching dispList.
                    return UNDEFINED_TXT;
            }

             // Only the upper bound needs checking, since value is never negative. A null dispList
             // throws here, and nothing in this method catches it.
             return (value < dispList.Count)? dispList[value]: UNDEFINED_TXT;
        }

        /// <summary>
        /// 符号なし浮動小数解析（UFloat1）
        /// </summary>
        private static string AnlysisUFloat1(ushort sauce)
        {
            // The mantissa is the low 10 bits (0..1023); bits 12-15 are ignored. For example,
            // 0x0564 has mantissa 356 and exponent field 1, which gives "35.6".
            double result = (sauce & 0X03FF);

            // A two-bit field has exactly four values, so every case is listed and result is
            // always scaled.
            switch ((sauce >> 10) & 0X0003)
            {
                case 0:
                    result *= 1E-2;
                    break;
                case 1:
                    result *= 1E-1;
                    break;
                case 2:
                    result *= 1E+0;
                    break;
                case 3:
                    result *= 1E+1;
                    break;
            }
            // General formatting drops trailing zeros. A mantissa of 200 with exponent field 0
            // gives "2", not "2.00".
            return Convert.ToString(result);
        }

        /// <summary>
        /// 符号なし浮動小数解析（UFloat2）
        /// </summary>
        private static string AnlysisUFloat2(ushort sauce)
        {
            // The mantissa is the low 14 bits (0..16383). For example, 0x81F4 has exponent field 2
            // and mantissa 500, which gives "500".
            double result = (sauce & 0X3FFF);

            switch ((sauce >> 14) & 0X0003)
            {
                case 0:
                    result *= 1E-2;
                    break;
                case 1:
                    result *= 1E-1;
                    break;
                case 2:
                    result *= 1E+0;
                    break;
                case 3:
                    result *= 1E+1;
                    break;
            }
            return Convert.ToString(result);
        }

        /// <summary>
        /// アラームコード解析
        /// </summary>
        private static string AnlysisAlarmCode(ushort sauce, List<string> formatList)
        {
            // Masking to the low byte keeps code in 0..255, so the lower-bound test below always
            // passes. Only Count limits the lookup.
            int code = (sauce & 0X00FF);
            if (formatList != null)
            {
                if ((0 <= code) && (code < formatList.Count))
                {
                    return formatList[code];
                }
                else
                {
                    return UNDEFINED_TXT;
                }
            }
            else
            {
                // A null list yields the marker instead of an exception.
                return UNDEFINED_TXT;
            }           
        }


        /// <summary>
        /// アラーム要因コード解析
        /// </summary>
        private static string AnlysisAlarmFactor(ushort sauce)
        {
            // Only the low byte is kept, shown as four hex digits: 0x1234 gives "0034".
            int code = (sauce & 0X00FF);
            return string.Format("{0:X4}", Convert.ToInt32(code));
        }

        /// <summary>
        /// アラームコード解析(アラームコードXMLファイル版)
        /// </summary>
        private static string AnlysisAlarmCode(ushort sauce, AlarmCodeXml alarmCodeXml)
        {
            // Only the low byte is looked up. GetErrorCode is called on alarmCodeXml, so a null
            // argument throws and Format's catch turns that into UNDEFINED_TXT.
            int code = (sauce & 0X00FF);
            AlarmCodeXml.ErrorCode errCode = alarmCodeXml.GetErrorCode(code);
            if (errCode != null)
            {
                return errCode.Display;
            }
            else
            {
                // A code with no entry in the alarm XML shows the marker.
                return UNDEFINED_TXT;
            }
        }

        /// <summary>
        /// インバータ容量解析
        /// </summary>
        private static string AnlysisInverterCapacity(ushort sauce)
        {
            string result;
            // The whole word is a table index 0..34. Code 30 maps to "OTHER", and anything above
            // 34 gives the marker.
            switch (sauce)
            {
                case 0:
                    result = "0.05";
                    break;
                case 1:
                    result = "0.1";
                    break;
                case 2:
                    result = "0.2";
                    break;
                case 3:
                    result = "0.4";
                    break;
                case 4:
                    result = "0.75";
                    break;
                case 5:
                    result = "1.5";
                    break;
                case 6:
                    result = "2.2";
                    break;
                case 7:
                    result = "3.7";
                    break;
                case 8:
                    result = "5.5";
                    break;
                case 9:
                    result = "7.5";
                    break;
                case 10:
                    result = "11";
                    break;
                case 11:
                    result = "15";
                    break;
                case 12:
                    result = "18.5";
                    break;
                case 13:
                    result = "22";
                    break;
                case 14:
                    result = "30";
                    break;
                case 15:
                    result = "37";
                    break;
                case 16:
                    result = "45";
                    break;
                case 17:
                    result = "55";
                    break;
                case 18:
                    result = "75";
                    break;
                case 19:
                    result = "90";
                    break;
                case 20:
                    result = "110";
                    break;
                case 21:
                    result = "132";
                    break;
                case 22:
                    result = "160";
                    break;
                case 23:
                    result = "200";
                    break;
                case 24:
                    result = "220";
                    break;
                case 25:
                    result = "250";
                    break;
                case 26:
                    result = "280";
                    break;
                case 27:
                    result = "315";
                    break;
                case 28:
                    result = "355";
                    break;
                case 29:
                    result = "400";
                    break;
                case 30:
                    result = "OTHER";
                    break;
                case 31:
                    result = "500";
                    break;
                case 32:
                    result = "630";
                    break;
                case 33:
                    result = "710";
                    break;
                case 34:
                    result = "800";
                    break;
                default:
                    result = UNDEFINED_TXT;
                    break;
            }
            return result;
        }


        /// <summary>
        /// インバータ形式解析
        /// </summary>
        private static string AnlysisInverterType(ushort sauce1, ushort sauce2)
        {
            // The name, generation, target and voltage parts come from the four nibbles of sauce1,
            // and the capacity comes from sauce2. If any part is unknown, the whole result is the
            // marker.
            string temp1 = AnlysisInverterTypeName(sauce1);
            if (temp1 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }

            string temp2 = AnlysisInverterTypeGenelatioon(sauce1);
            if (temp2 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }

            string temp3 = AnlysisInverterTypeTarget(sauce1);
            if (temp3 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }

            string temp4 = AnlysisInverterTypeVoltage(sauce1);
            if (temp4 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }
            
            string temp5 = AnlysisInverterTypeCapacity(sauce2);
            if (temp5 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }

            // The output order differs from the decode order: capacity, name, generation, voltage,
            // then target.
            return String.Format("FRN{0}{1}{2}{3}{4}", temp5, temp1, temp2, temp4, temp3);

        }

        /// <summary>
        /// インバータ形式解析 引数はstringに対応させる
        /// </summary>
        public static string FormatInverterType(string data1, string data2, string data3)
        {
            // ushort.Parse uses the current culture and throws for null, non-numeric or
            // above-65535 text. Unlike Format, nothing here catches that.
            ushort sauce1 = ushort.Parse(data1);
            ushort sauce2 = ushort.Parse(data2);
            ushort sauce3 = ushort.Parse(data3);

            string temp1 = AnlysisInverterTypeName(sauce1);
            if (temp1 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }

            string temp2 = AnlysisInverterTypeGenelatioon(sauce1);
            if (temp2 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }

            string temp3 = AnlysisInverterTypeTarget(sauce1);
            if (temp3 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }

            string temp4 = AnlysisInverterTypeVoltage(sauce1);
            if (temp4 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }

            string temp5 = AnlysisInverterTypeCapacity(sauce2);
            if (temp5 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }

            // The structure letter comes from the whole third word, with valid values 0..5.
            string temp6 = AnlysisInverterTypeStructure(sauce3);
            if (temp6 == UNDEFINED_TXT)
            {
                return UNDEFINED_TXT;
            }

            // For example, "8724" (0x2214), "550" and "0" give name G, generation 7, target J,
            // voltage -4, capacity 5.5 and structure S. That produces "FRN5.5G7S-4J", with the
            // structure letter placed between generation and voltage.
            return String.Format("FRN{0}{1}{2}{3}{4}{5}", temp5, temp1, temp2, temp6, temp4, temp3);
        }

        /// <summary>
        /// インバータ形式解析（１）
        /// </summary>
        private static string AnlysisInverterTypeName(ushort sauce)
        {
            // The top nibble selects the name. Values 0 and 15 give the marker.
            int temp1 = (sauce & 0XF000);
            temp1 >>= 12;

            string result;

            switch (temp1)
            {
                case 1:
                    result = "VG";
                    break;
                case 2:
                    result = "G";
                    break;
                case 3:
                    result = "AR";
                    break;
                case 4:
                    result = "E";
                    break;
                case 5:
                    result = "C(Mini)";
                    break;
                case 6:
                    result = "S";
                    break;
                case 7:
                    result = "GX";
                    break;
                case 8:
                    result = "AQ";
                    break;
                case 9:
                    result = "H(1667Hz)";
                    break;
                case 10:
                    result = "H(3000Hz)";
                    break;
                case 11:
                    result = "F";
                    break;
                case 12:
                    result = "RHC";
                    break;
                case 13:
                    result = "RHR";
                    break;
                case 14:
                    result = "Lift(LM1S)";
                    break;
                default:
                    result = UNDEFINED_TXT;
                    break;
            }
            return result;
        }

        /// <summary>
        /// インバータ形式解析（２）
        /// </summary>
        private static string AnlysisInverterTypeGenelatioon(ushort sauce)
        {
            // Bits 8-11 select the generation text. Codes 3 and 4 both give "1".
            int temp1 = (sauce & 0X0F00);
            temp1 >>= 8; 

            string result;

            switch (temp1)
            {
                case 1:
                    result = "11";
                    break;
                case 2:
                    result = "7";
                    break;
                case 3:
                case 4:
                    result = "1";
                    break;
                case 5:
                    result = "2";
                    break;
                default:
                    result = UNDEFINED_TXT;
                    break;
            }
            return result;
        }
        

        /// <summary>
        /// インバータ形式解析（３）
        /// </summary>
        private static string AnlysisInverterTypeTarget(ushort sauce)
        {
            // Bits 4-7 select the target letter. Only 1..6 are known.
            int temp1 = (sauce & 0X00F0);
            temp1 >>= 4; 

            string result;

            switch (temp1)
            {
                case 1:
                    result = "J";
                    break;
                case 2:
                    result = "A";
                    break;
                case 3:
                    result = "C";
                    break;
                case 4:
                    result = "E";
                    break;
                case 5:
                    result = "U";
                    break;
                case 6:
                    result = "T";
                    break;
                default:
                    result = UNDEFINED_TXT;
                    break;
            }
            return result;
        }

        /// <summary>
        /// インバータ形式解析（４）
        /// </summary>
        private static string AnlysisInverterTypeVoltage(ushort sauce)
        {
            // The low nibble selects the voltage suffix. Only 1..6 are known.
            int temp1 = (sauce & 0X000F);

           string result;

            switch (temp1)
            {
                case 1:
                    result = "-6";
                    break;
                case 2:
                    result = "-7";
                    break;
                case 3:
                    result = "-2";
                    break;
                case 4:
                    result = "-4";
                    break;
                case 5:
                    result = "-5";
                    break;
                case 6:
                    result = "-69";
                    break;
                default:
                    result = UNDEFINED_TXT;
                    break;
            }
            return result;
        }

        /// <summary>
        /// インバータ形式解析（５）
        /// </summary>
        private static string AnlysisInverterTypeCapacity(ushort sauce)
        {
            string sauce2;

            // Values above 60000 print only the excess as an integer, so 60005 gives "5". Exactly
            // 60000 falls through and gives "600".
            if (sauce > 60000)
            {
                //結果が"x"になるので、結果をそのまま表示
                sauce2 = (sauce - 60000).ToString();
            }
            else if (sauce % 100 > 0)
            {
                //小数点をつける。二つ以上の0は省く
                sauce2 = (sauce / 100.0).ToString("#0.0#");
            }
            else
            {
                //整数なら小数点はない
                sauce2 = (sauce / 100).ToString();
            }
            return sauce2;
        }

        /// <summary>
        /// インバータ形式解析（６）
        /// </summary>
        private static string AnlysisInverterTypeStructure(ushort sauce)
        {
            string result;

            // Unlike the other parts, the whole word is the code here, not a nibble.
            switch (sauce)
            {
                case 0:
                    result = "S";
                    break;
                case 1:
                    result = "H";
                    break;
                case 2:
                    result = "E";
                    break;
                case 3:
                    result = "B";
                    break;
                case 4:
                    result = "M";
                    break;
                case 5:
                    result = "L";
                    break;
                default:
                    result = UNDEFINED_TXT;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 回転速度
        /// </summary>
        private static string AnlysisSpeed(ushort sauce1, ushort sause2)
        {
            // The scale is sause2/20000 applied to sauce1, rounded half away from zero. For
            // example, 10000 and 1500 give "750", and 1 and 10000 give 0.5, which prints "1".
            return Math.Round(sause2 / 20000.0 * sauce1, 0, MidpointRounding.AwayFromZero).ToString();
        }

        /// <summary>
        /// 電動機容量解析
        /// </summary>
        private static string AnlysisMotorOut(ushort sauce)
        {
            string result;
            // Only 0 and 1 are known; every other value gives the marker.
            switch (sauce)
            {
                case 0:
                    result = "kW";
                    break;
                case 1:
                    result = "HP";
                    break;
                default:
                    result = UNDEFINED_TXT;
                    break;
            }
            return result;
        }

        /// <summary>
        /// EM端子解析
        /// </summary>
        private static string AnlysisEMTerminal(ushort sauce)
        {
            // Bit 0 adds "EN1 " and bit 1 adds "EN2 ". Each token keeps a trailing space, so 0x03
            // gives "EN1 EN2 " and 0 gives an empty string.
            var fRun = (((sauce & 0x01) == 0) ? 0 : 1);
            var rRun = (((sauce & 0x02) == 0) ? false : true);

            string result = string.Empty;
            if (fRun != 0)
            {
                result += "EN1 ";
            }
            if (rRun)
            {
                result += "EN2 ";
            }
            return result;
        }

        /// <summary>
        /// 累積電力解析
        /// </summary>
        private static string AnlysisElectricPower(ushort sauce)
        {
            // The exponent field picks the scale and the digit count together, so the shown
            // decimals match the precision. For example, 0x44D2 has field 1 and mantissa 1234,
            // which gives "12.34".
            var upper = (sauce >> 14) & 0x03;
            var lower = sauce & 0x3FFF;
            double dlower;

            // upper is masked to 0..3, so every call returns from one of the four cases.
            switch (upper)
            {
                case 0:
                    dlower = lower * 1E-3;
                    return String.Format("{0:F3}", dlower);
                case 1:
                    dlower = lower * 1E-2;
                    return String.Format("{0:F2}", dlower);
                case 2:
                    dlower = lower * 1E-1;
                    return String.Format("{0:F1}", dlower);
                case 3:
                    dlower = lower;
                    return String.Format("{0:F0}", dlower);
                default:
                    break;
            }

            return string.Empty;
        }

        #region "浮動小数データの解析"
        #region "符号なし浮動小数"
        /// <summary>
        /// 符号なし浮動小数解析（EFloat1）
        /// </summary>
        private static string AnlysisEFloat1(ushort sauce)
        {
            // The mantissa can reach 16383, so values above 9999 give NAK_TXT. With exponent field
            // 0, any mantissa 0..9999 is allowed.
            double result = (sauce & 0X3FFF);
            switch ((sauce >> 14) & 0X0003)
            {
                case 0:
                    if ((result < 0) || (result > 9999))
                    {
                        return NAK_TXT;
                    }
                    // Field 0 means tenths: 1234 gives "123.4".
                    result *= 1.0E-1;
                    return String.Format("{0:F1}", result);

                case 1:
                    // Fields 1..3 require a four-digit mantissa, 1000..9999. A value such as 999
                    // here gives NAK_TXT.
                    if ((result < 1000) || (result > 9999))
                    {
                        return NAK_TXT;
                    }
                    result *= 1.0E+0;

                    return String.Format("{0:F0}", result);

                case 2:
                    if ((result < 1000) || (result > 9999))
                    {
                        return NAK_TXT;
                    }
                    // Field 2 is times ten: 1234 gives "12340".
                    result *= 1.0E+1;
                    return String.Format("{0:F0}", result);

                case 3:
                    if ((result < 1000) || (result > 9999))
                    {
                        return NAK_TXT;
                    }
                    // Field 3 is times one hundred: 1234 gives "123400".
                    result *= 1.0E+2;
                    return String.Format("{0:F0}", result);

                default:
                    break;
            }

            return string.Empty;

        }

        /// <summary>
        /// 符号なし浮動小数解析（EFloat2）
        /// </summary>
        private static string AnlysisEFloat2(ushort sauce)
        {
            // Same layout and range rules as EFloat1, but every scale is one step finer: field 0
            // is hundredths and field 3 is times ten.
            double result = (sauce & 0X3FFF);
            switch ((sauce >> 14) & 0X0003)
            {
                case 0:
                    if ((result < 0) || (result > 9999))
                    {
                        return NAK_TXT;
                    }
                    // Field 0 allows 0..9999: 1234 gives "12.34".
                    result *= 1.0E-2;
                    return String.Format("{0:F2}", result);

                case 1:
                    if ((result < 1000) || (result > 9999))
                    {
                        return NAK_TXT;
                    }
                    // For example, 0x45DC has field 1 and mantissa 1500, which gives "150.0".
                    result *= 1E-1;

                    return String.Format("{0:F1}", result);

                case 2:
                    if ((result < 1000) || (result > 9999))
                    {
                        return NAK_TXT;
                    }
                    result *= 1.0E+0;
                    return String.Format("{0:F0}", result);

                case 3:
                    if ((result < 1000) || (result > 9999))
                    {
                        return NAK_TXT;
                    }
                    result *= 1.0E+1;
                    // Field 3: 1234 gives "12340".
                    return String.Format("{0:F0}", result);

                default:
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// 符号なし浮動小数解析（EFloat3）
        /// </summary>
        private static string AnlysisEFloat3(ushort sauce)
        {
            // There is no range check, so every 14-bit mantissa is accepted. Scales run from 1E-3
            // to 1E+0.
            double result = (sauce & 0X3FFF);
            switch ((sauce >> 14) & 0X0003)
            {
                case 0:
                    result *= 1E-3;
                    break;

                case 1:
                    result *= 1E-2;
                    break;

                case 2:
                    result *= 1E-1;
                    break;

                case 3:
                    result *= 1E+0;
                    break;
            }
            // General formatting drops trailing zeros: field 0 with mantissa 1500 gives "1.5".
            return Convert.ToString(result);
        }
        #endregion


        #region "符号付き浮動小数"
        /// <summary>
        /// 符号付き浮動小数解析（EFloat2）
        /// </summary>
        private static string AnlysisEFloat2WithMark(ushort sauce)
        {
            // Bit 15 is the sign, bits 10-11 the exponent and bits 0-9 the mantissa; bits 12-14
            // are ignored. The sign is prepended as text, so mantissa 0 with bit 15 set gives
            // "-0.00".
            string mark = ((sauce & 0X8000) == 0) ? string.Empty : "-"; ;
            double result = (sauce & 0X03FF);
            switch ((sauce >> 10) & 0X0003)
            {
                case 0:
                    // Field 0 allows 0..999. Other fields require 100..999, and mantissas
                    // 1000..1023 always give NAK_TXT.
                    if ((result < 0) || (result > 999))
                    {
                        return NAK_TXT;
                    }
                    result *= 1.0E-2;
                    return mark + String.Format("{0:F2}", result);

                case 1:
                    if ((result < 100) || (result > 999))
                    {
                        return NAK_TXT;
                    }
                    result *= 1.0E-1;
                    // For example, 0x84FA has the sign bit set, field 1 and mantissa 250, which
                    // gives "-25.0".
                    return mark + String.Format("{0:F1}", result);

                case 2:
                    if ((result < 100) || (result > 999))
                    {
                        return NAK_TXT;
                    }
                    result *= 1.0E+0;
                    return mark + String.Format("{0:F0}", result);

                case 3:
                    if ((result < 100) || (result > 999))
                    {
                        return NAK_TXT;
                    }
                    result *= 1.0E+1;
                    return mark + String.Format("{0:F0}", result);

                default:
                    break;
            }

            return string.Empty;
        }

        #endregion
        #endregion


        /// <summary>
        /// 台数基準同期　「ＰＵ20000換算機種別」解析
        /// </summary>
        private static string AnlysisPU20000(ushort sauce1)
        {
            double result = 0.0;
            // A zero word is not divided and gives "0.00".
            if (sauce1 != 0)
            {
                // For example, 400 gives 50, printed as "50.00". The "0.00" pattern rounds to two
                // places, so 3 gives "6666.67".
                result = 20000.0 / sauce1;
            }

            // 小数部2桁で文字列
            return result.ToString("0.00");
        }

        /// <summary>
        /// 特殊３データを任意倍して文字列で返す
        /// </summary>
        private static string AnlysisHour10(ushort sauce1)
        {
            // The multiplication is done in int, and the largest result, 655350, fits.
            return (10 * sauce1).ToString();
        }

        /// <summary>
        /// 各台数基準台数同期モニタ
        /// </summary>
        private static string AnlysisFrequencyData(ushort sauce1, ushort sauce2)
        {
            string result;

            // sauce2 up to 600 selects the 0.01 scale, and larger values select 0.1. Both are
            // printed with two decimals: 5000 gives "50.00" when sauce2 is 600 and "500.00" when
            // sauce2 is 601.
            if (sauce2 <= 600)
                result = (sauce1 * 0.01).ToString("#0.00");
            else
                result = (sauce1 * 0.1).ToString("#0.00");

            return result;
        }

        /// <summary>
        /// 動作状態解析
        /// </summary>
        private static string AnlysisOperationCondition(ushort sauce)
        {
            string result = "";

            bool fwd = (((sauce & 0x0001) != 0) ? true : false);
            bool rev = (((sauce & 0x0002) != 0) ? true : false);
            // lu is inverted: ", LU" is added when bit 0x20 is clear, not when it is set.
            int lu = (((sauce & 0x0020) != 0) ? 0 : 1);
            bool tl = (((sauce & 0x0040) != 0) ? true : false);
            bool vl = (((sauce & 0x0080) != 0) ? true : false);
            bool il = (((sauce & 0x0100) != 0) ? true : false);
            bool alm = (((sauce & 0x0800) != 0) ? true : false);

            // When bits 0 and 1 are both set, only "FWD" is shown. For example, 0x0041 gives "FWD,
            // LU, TL".
            if (fwd)
            {
                result = "FWD";
            }
            else if (rev)
            {
                result = "REV";
            }
            else if (!fwd && !rev)
            {
                result = "STOP";
            }
            if (lu != 0)
            {
                result += ", LU";
            }
            if (tl)
            {
                result += ", TL";
            }
            if (vl)
            {
                result += ", VL";
            }
            if (il)
            {
                result += ", IL";
            }
            if (alm)
            {
                result += ", ALM";
            }
            return result;
        }

        /// <summary>
        /// 運転指令解析
        /// </summary>
        private static string AnlysisOperationInstruction(ushort sauce)
        {
            string result;
            // The codes are sparse and map to resource strings that can vary by culture. Unlisted
            // values such as 6 give the marker.
            switch (sauce)
            {
                case 0:
                    result = Properties.Resources.Str_OprerationCommand0;
                    break;
                case 1:
                    result = Properties.Resources.Str_OprerationCommand1;
                    break;
                case 2:
                    result = Properties.Resources.Str_OprerationCommand2;
                    break;
                case 3:
                    result = Properties.Resources.Str_OprerationCommand3;
                    break;
                case 4:
                    result = Properties.Resources.Str_OprerationCommand4;
                    break;
                case 5:
                    result = Properties.Resources.Str_OprerationCommand5;
                    break;
                case 20:
                    result = Properties.Resources.Str_OprerationCommand20;
                    break;
                case 21:
                    result = Properties.Resources.Str_OprerationCommand21;
                    break;
                case 22:
                    result = Properties.Resources.Str_OprerationCommand22;
                    break;
                case 23:
                    result = Properties.Resources.Str_OprerationCommand23;
                    break;
                case 39:
                    result = Properties.Resources.Str_OprerationCommand39;
                    break;
                default:
                    result = UNDEFINED_TXT;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 周波数指令解析
        /// </summary>
        private static string AnlysisFrequencyInstruction(ushort sauce)
        {
            string result;
            // Also a sparse table of resource strings. Gaps such as 4, 6, 9 and 35 give the
            // marker.
            switch (sauce)
            {
                case 0:
                    result = Properties.Resources.Str_FrequencyCommand0;
                    break;
                case 1:
                    result = Properties.Resources.Str_FrequencyCommand1;
                    break;
                case 2:
                    result = Properties.Resources.Str_FrequencyCommand2;
                    break;
                case 3:
                    result = Properties.Resources.Str_FrequencyCommand3;
                    break;
                case 5:
                    result = Properties.Resources.Str_FrequencyCommand5;
                    break;
                case 7:
                    result = Properties.Resources.Str_FrequencyCommand7;
                    break;
                case 8:
                    result = Properties.Resources.Str_FrequencyCommand8;
                    break;
                case 10:
                    result = Properties.Resources.Str_FrequencyCommand10;
                    break;
                case 20:
                    result = Properties.Resources.Str_FrequencyCommand20;
                    break;
                case 21:
                    result = Properties.Resources.Str_FrequencyCommand21;
                    break;
                case 22:
                    result = Properties.Resources.Str_FrequencyCommand22;
                    break;
                case 23:
                    result = Properties.Resources.Str_FrequencyCommand23;
                    break;
                case 24:
                    result = Properties.Resources.Str_FrequencyCommand24;
                    break;
                case 30:
                    result = Properties.Resources.Str_FrequencyCommand30;
                    break;
                case 31:
                    result = Properties.Resources.Str_FrequencyCommand31;
                    break;
                case 32:
                    result = Properties.Resources.Str_FrequencyCommand32;
                    break;
                case 33:
                    result = Properties.Resources.Str_FrequencyCommand33;
                    break;
                case 34:
                    result = Properties.Resources.Str_FrequencyCommand34;
                    break;
                case 36:
                    result = Properties.Resources.Str_FrequencyCommand36;
                    break;
                case 37:
                    result = Properties.Resources.Str_FrequencyCommand37;
                    break;
                case 38:
                    result = Properties.Resources.Str_FrequencyCommand38;
                    break;
                case 39:
                    result = Properties.Resources.Str_FrequencyCommand39;
                    break;
                default:
                    result = UNDEFINED_TXT;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 現在時刻解析 YYMM
        /// </summary>
        /// <param name="sauce">取得した現在時刻データ</param>
        /// <returns>フォーマット後データ</returns>
        private static string AnlysisDateTimeYYMM(ushort sauce)
        {
            // This raw-hex fallback is built first, so either out-of-range byte can return it at
            // once. Any text already in sb is then discarded.
            string result = string.Format("[0x{0:X4}]", sauce);

            StringBuilder sb = new StringBuilder();

            // The high byte can be 0..255, and only 0..99 is accepted. The accepted value is
            // passed to the resource format as 2000 plus the byte.
            int year = (sauce & 0XFF00) >> 8;
            if (year < 0 || 99 < year)
            {
                return result;
            }
            else
            {
                sb.AppendFormat(Properties.Resources.Str_DataFormat_Year, (2000 + year));
            }

            // The low byte must be 1..12. For example, 0x0A0D has month 13 and returns "[0x0A0D]".
            int month = (sauce & 0X00FF);
            if (month < 1 || 12 < month)
            {
                return result;
            }
            else
            {
                sb.AppendFormat(Properties.Resources.Str_DataFormat_Month, month);
            }

            return sb.ToString();
        }

        /// <summary>
        /// 現在時刻解析 DDHH
        /// </summary>
        /// <param name="sauce">取得した現在時刻データ</param>
        /// <returns>フォーマット後データ</returns>
        private static string AnlysisDataTimeDDHH(ushort sauce)
        {
            string result = string.Format("[0x{0:X4}]", sauce);

            StringBuilder sb = new StringBuilder();

            // The high byte is the day and must be 1..31. The month is not checked against it.
            int day = (sauce & 0XFF00) >> 8;
            if (day < 1 || 31 < day)
            {
                return result;
            }
            else
            {
                sb.AppendFormat(Properties.Resources.Str_DataFormat_Day, day);
            }

            // The low byte is the hour and must be 0..23.
            int hour = (sauce & 0X00FF);
            if (hour < 0 || 23 < hour)
            {
                return result;
            }
            else
            {
                sb.AppendFormat(Properties.Resources.Str_DataFormat_Hour, hour);
            }

            return sb.ToString();
        }

        /// <summary>
        /// 現在時刻解析 MMSS
        /// </summary>
        /// <param name="sauce">取得した現在時刻データ</param>
        /// <returns>フォーマット後データ</returns>
        private static string AnlysisDataTimeMMSS(ushort sauce)
        {
            string result = string.Format("[0x{0:X4}]", sauce);

            StringBuilder sb = new StringBuilder();

            // The high byte is the minute and the low byte is the second, each limited to 0..59.
            int miniute = (sauce & 0XFF00) >> 8;
            if (miniute < 0 || 59 < miniute)
            {
                return result;
            }
            else
            {
                sb.AppendFormat(Properties.Resources.Str_DataFormat_Miniute, miniute);
            }

            int second = (sauce & 0X00FF);
            if (second < 0 || 59 < second)
            {
                return result;
            }
            else
            {
                sb.AppendFormat(Properties.Resources.Str_DataFormat_Second, second);
            }

            // The text is built only from the two resource formats, so its layout comes entirely
            // from those resources.
            return sb.ToString();
        }


        #endregion
    }
}
