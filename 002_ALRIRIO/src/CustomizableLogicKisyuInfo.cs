/*
 * Describes an inverter model by four 4-bit codes (model, generation, region, voltage class), plus
 * an option code and a model ID. It converts them to and from a packed 16-bit form, XML elements,
 * display text and the code handed to the loader. Names, loader codes and option codes are
 * resolved through PrdAdaptor. Equality and hashing use only the model, generation, option and ID
 * codes, so instances differing only in region or voltage class compare equal. XML reading goes
 * through XmlLoopReader, which calls ReadXmlElementNoReturn once per element.
 */
using System;

using System.Xml;

using CommonParts;

using System.Collections.Generic;

namespace ALRIRIO {

	/// <summary>
	/// 機種情報クラス
	/// </summary>
    public class CustomizableLogicKisyuInfo : CustomizableLogicSettingItem
        , IEquatable<CustomizableLogicKisyuInfo>, IEqualityComparer<CustomizableLogicKisyuInfo>
    {

        /// <summary>
        /// XMLタグ名：機種コード番号
        /// </summary>
        private const string XML_TAG_KISYU_CODE = "KisyuCode";

        /// <summary>
        /// XMLタグ名：世代コード番号
        /// </summary>
        private const string XML_TAG_GENERATION_CODE = "GenerationCode";

        /// <summary>
        /// XMLタグ名：地域コード番号
        /// </summary>
        private const string XML_TAG_REGION_CODE = "RegionCode";

        /// <summary>
        /// XMLタグ名：電圧クラスコード番号
        /// </summary>
        private const string XML_TAG_VOLTAGE_CODE = "VoltageCode";

        /// <summary>
        /// XMLタグ名：選択項目コード番号
        /// </summary>
        private const string XML_TAG_OPTIONAL_CODE = "OptionalCode";

        //XMLの機種ID番号用のタグ
        private const string XML_TAG_KISYUID_CODE = "KisyuIdCode";

        /// <summary>
        /// 機種コード番号
        /// </summary>
        public ushort KisyuCode { get; set; }

        /// <summary>
        /// 世代コード番号
        /// </summary>
        public ushort GenerationCode { get; set; }

        /// <summary>
        /// 地域コード番号
        /// </summary>
        public ushort RegionCode { get; set; }

        /// <summary>
        /// 電圧クラスコード番号
        /// </summary>
        public ushort VoltageCode { get; set; }

        /// <summary>
        /// Written to XML only when it is not 65535; on read, a missing element leaves the property
        /// at whatever value it already holds.
        /// </summary>
        public ushort KisyuIdCode { get; set; }


        /// <summary>
        /// この機種情報の機種設定データ
        /// </summary>
        public CustomizableLogicKisyuIni Ini
        {
            get
            {
                // The entry is looked up again on every read and nothing is cached here, so a
                // changed code takes effect at the next access.
                return CustomizableLogicIni.KISYU.GetIni(this);
            }
        }


        /// <summary>
        /// Option固有のコード（リフト対応のみ）
        /// </summary>
        public ushort LiftType { get; set; }

        #region ctor
        /// <summary>
        /// 標準コンストラクタ
        /// </summary>
        public CustomizableLogicKisyuInfo()
        {
        }
        #endregion

        #region method
        /// <summary>
        /// 他の機種情報をコピー
        /// </summary>
        /// <param name="source">コピー元の機種情報</param>
        public void CopyFrom(CustomizableLogicKisyuInfo source)
        {
            // Copies all six codes, including the option and ID codes that the packed 16-bit form
            // leaves out.
            this.KisyuCode = source.KisyuCode;
            this.GenerationCode = source.GenerationCode;
            this.RegionCode = source.RegionCode;
            this.VoltageCode = source.VoltageCode;
            this.LiftType = source.LiftType;
            this.KisyuIdCode = source.KisyuIdCode;
        }

        /// <summary>
        /// Format17の値をセットし、各コードに分割
        /// </summary>
        /// <param name="usValue">Format17の値</param>
        /// <returns>なし</returns>
        public void SetFormat17Value(ushort usValue)
        {
            // Splits the word into four 4-bit fields, highest nibble first: 0x1234 gives model 1,
            // generation 2, region 3 and voltage class 4. LiftType and KisyuIdCode are left
            // untouched.
            this.KisyuCode = (ushort)((usValue & 0xF000) >> 12);
            this.GenerationCode = (ushort)((usValue & 0x0F00) >> 8);
            this.RegionCode = (ushort)((usValue & 0x00F0) >> 4);
            this.VoltageCode = (ushort)(usValue & 0x000F);
        }

        /// <summary>
        /// Format17の値ｗ取得
        /// </summary>
        /// <returns>Format17の値</returns>
        public ushort GetFormat17Value()
        {
            ushort ret;

            // Reverses SetFormat17Value, masking each code to its low 4 bits before shifting, so a
            // model code of 0x12 packs as 2 in the top nibble; option and ID codes are not
            // included.
            ret = 0x0000;
            ret |= (ushort)((this.KisyuCode & 0x0F) << 12);
            ret |= (ushort)((this.GenerationCode & 0x0F) << 8);
            ret |= (ushort)((this.RegionCode & 0x0F) << 4);
            ret |= (ushort)(this.VoltageCode & 0x0F);

            return ret;
        }

        /// <summary>
        /// SIDファイルを決めるのに必要な選択オプションの識別コードを取得
        /// </summary>
		/// <param name="kisyu">元機種_</param>
		/// <param name="generation">元世代_</param>
		/// <returns>授選択オプションの識別コード</returns>
        public string GetOptionalFuncCode(ushort kisyu, ushort generation)
        {
            // The result depends only on the model and generation passed in, not on this object's
            // fields.
            return PrdAdaptor.GetOptionalFuncCode(kisyu, generation);
        }

        //SIDファイルを決めるのに必要な機種IDの識別コードを取得する処理
        public string GetKisyuIdFuncCode(ushort kisyu, ushort generation)
        {
            return PrdAdaptor.GetKisyuIdFuncCode(kisyu, generation);
        }

        /// <summary>
        /// ローダー側に機種情報を渡す際の機種コードを取得
        /// </summary>
        /// <returns>ローダー側に機種情報を渡す際の機種コード</returns>
        public ushort GetLoaderKisyuCode()
        {
            // Derived from model, generation, option and ID codes; region and voltage class are
            // not passed.
            return PrdAdaptor.ConvertInverterKisyuCodeToApply(this.KisyuCode, this.GenerationCode, this.LiftType, this.KisyuIdCode);
        }

        /// <summary>
        /// 機種名を取得
        /// </summary>
        /// <returns>機種名</returns>
        public string GetKisyuName()
        {
            return PrdAdaptor.GetKisyuName(this.KisyuCode, this.GenerationCode, this.LiftType, this.KisyuIdCode);
        }
        
        /// <summary>
        /// 表示可能な機種名を取得
        /// </summary>
        /// <returns>
        /// 機種名が取得できた場合はそれを返し、取得できなかった場合は、
        /// Format17をそのまま表示した文字列を返す（"機種コード：7168"など）
        /// </returns>
        public string GetDisplayKisyuName()
        {
            string ret = string.Empty;

            string kisyuName = this.GetKisyuName();

            // A null or empty name falls back to the code-only format; either way the packed
            // 16-bit value is shown, so region and voltage class appear even when the name cannot
            // be found.
            if (string.IsNullOrEmpty(kisyuName) == true)
            {
                ret = string.Format(CustomizableLogicResources.KisyuCode_Format, this.GetFormat17Value());
            }
            else
            {
                ret = string.Format(CustomizableLogicResources.KisyuNameAndCode_Format, kisyuName, this.GetFormat17Value());
            }

            return ret;
        }
        #endregion

        #region xml入出力
        /// <summary>
        /// XMLエレメント出力
        /// </summary>
        /// <param name="xmlWriter">XMLライタ</param>
        public void WriteXmlElement(XmlWriter xmlWriter)
        {
            // 機種コード番号
            xmlWriter.WriteElementString(XML_TAG_KISYU_CODE, this.KisyuCode.ToString());

            //世代コード番号
            xmlWriter.WriteElementString(XML_TAG_GENERATION_CODE, this.GenerationCode.ToString());

            //地域コード番号
            xmlWriter.WriteElementString(XML_TAG_REGION_CODE, this.RegionCode.ToString());

            //電圧クラスコード番号
            xmlWriter.WriteElementString(XML_TAG_VOLTAGE_CODE, this.VoltageCode.ToString());

            //Option固有コード（リフト対応のみ）
            if (LiftType != 0)
            {
                // Omitted when zero, which is also the value a new instance keeps when the element
                // is missing on read.
                xmlWriter.WriteElementString(XML_TAG_OPTIONAL_CODE, this.LiftType.ToString());
            }

            //機種ID
            if (KisyuIdCode != 65535)
            {
                xmlWriter.WriteElementString(XML_TAG_KISYUID_CODE, this.KisyuIdCode.ToString());
            }
        }

        /// <summary>
        /// XMLエレメント入力
        /// </summary>
        /// <param name="xmlReader">XMLリーダ</param>
        public bool ReadXmlElement(XmlReader xmlReader)
        {
            // Returns true when the element was one of the six model tags and was consumed by
            // ReadElementString; for any other name it returns false without reading.
            bool ret = true;

            switch (xmlReader.Name)
            {
                case XML_TAG_KISYU_CODE:
                    this.KisyuCode = ConversionFunc.parse<UInt16>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_GENERATION_CODE:
                    this.GenerationCode = ConversionFunc.parse<UInt16>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_REGION_CODE:
                    this.RegionCode = ConversionFunc.parse<UInt16>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_VOLTAGE_CODE:
                    this.VoltageCode = ConversionFunc.parse<UInt16>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_OPTIONAL_CODE:
                    this.LiftType = ConversionFunc.parse<UInt16>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_KISYUID_CODE:
                    this.KisyuIdCode = ConversionFunc.parse<UInt16>(xmlReader.ReadElementString(), 0);
                    break;
                default:
                    ret = false;
                    break;
            }

            return ret;
        }

        #region CustomizableLogicSettingItem の実装
        /// <summary>
        /// XMLエレメント入力
        /// </summary>
        /// <param name="xmlReader">XMLリーダ</param>
        public override void ReadXml(XmlReader xmlReader)
        {
            // XmlLoopReader takes a callback without a result, so the bool-returning reader is
            // passed through the adapter at the end of this class.
            CommonParts.XmlLoopReader.ReadXmlElement(xmlReader, this.ReadXmlElementNoReturn);
        }
        #endregion
        #endregion


        #region IEquatable<CustomizableLogicKisyuInfo> の実装
        /// <summary>
        /// IEquatable<CustomizableLogicKisyuInfo>よりCustomizableLogicKisyuInfoの等価判定：バインディングを通すのに必要な明示的実装
        /// </summary>
        /// <param name="other">等価判定対象識別データ</param>
        /// <returns>「等価」の場合は「true」</returns>
        bool IEquatable<CustomizableLogicKisyuInfo>.Equals(CustomizableLogicKisyuInfo other)
        {
            // Resolves to the public typed Equals below, not to this explicit method, so there is
            // no recursion.
            return this.Equals(other);
        }
        #endregion

        #region IEqualityComparer<CustomizableLogicKisyuInfo> の実装
        /// <summary>
        /// IEqualityComparer<CustomizableLogicKisyuInfo>よりCustomizableLogicKisyuInfoの等価判定：バインディングを通すのに必要な明示的実装
        /// </summary>
        /// <param name="x">等価判定対象識別データx</param>
        /// <param name="y">等価判定対象識別データy</param>
        /// <returns>「等価」の場合は「true」</returns>
        bool IEqualityComparer<CustomizableLogicKisyuInfo>.Equals(CustomizableLogicKisyuInfo x, CustomizableLogicKisyuInfo y)
        {
            // Delegates to x's typed Equals, so the same four-code rule applies.
            return x.Equals(y);
        }

        /// <summary>
        /// IEqualityComparer<CustomizableLogicKisyuInfo>よりCustomizableLogicKisyuInfoのハッシュ(識別)値生成：バインディングを通すのに必要な明示的実装
        /// </summary>
        /// <param name="obj">Hash値を生成したい対象オブジェクト</param>
        /// <returns>ハッシュ値(識別値)を返す</returns>
        int IEqualityComparer<CustomizableLogicKisyuInfo>.GetHashCode(CustomizableLogicKisyuInfo obj)
        {
            // Uses the override below, which sums the hashes of the four codes that Equals
            // compares.
            return obj.GetHashCode();
        }

        /// <summary>
        /// CustomizableLogicKisyuInfoの等価判定
        /// </summary>
        /// <param name="other">等価判定対象識別データ</param>
        /// <returns>「等価」の場合は「true」</returns>
        public bool Equals(CustomizableLogicKisyuInfo other)
        {
            // Region and voltage class are not compared, so a model with a different region or
            // voltage class still matches.
            return (this.KisyuCode == other.KisyuCode) &&
                (this.GenerationCode == other.GenerationCode) &&
                (this.LiftType == other.LiftType) &&
                (this.KisyuIdCode == other.KisyuIdCode);
        }

        /// <summary>
        /// Only model, generation, region and voltage codes reach the format, so instances that
        /// differ only in option or ID code print the same text.
        /// </summary>
        public override string ToString()
        {            
            return string.Format(CustomizableLogicResources.InverterInfo_Format, 
                this.KisyuCode, this.GenerationCode, 
                this.RegionCode, this.VoltageCode);
        }

        /// <summary>
        /// オブジェクトのHash値生成
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            // Adds the hashes of exactly the codes Equals compares, so equal instances hash
            // equally. A ushort hashes to its own value and the sum ignores order: model 1 with
            // generation 2 and model 2 with generation 1 both give 3.
            return 0 +
                this.KisyuCode.GetHashCode() +
                this.GenerationCode.GetHashCode() +
                this.LiftType.GetHashCode() +
                this.KisyuIdCode.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Adapter for XmlLoopReader that calls ReadXmlElement and discards its bool result.
        /// </summary>
        public void ReadXmlElementNoReturn(XmlReader xmlReader)
        {
            this.ReadXmlElement(xmlReader);
        }
    }
}
