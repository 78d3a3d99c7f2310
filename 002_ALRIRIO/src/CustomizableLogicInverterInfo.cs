/*
 * Holds one inverter's model codes, capacity, maximum step count, function-code-set version and
 * the high and low logic version words, and moves them to and from XML. WriteXmlElement emits the
 * model codes first through the nested model object, then this class's five values as elements.
 * ReadXmlElement is called once per element: it handles its own five tags and hands every other
 * tag to the model object. FindNearyStepNum and AdjustFuncCodeSetVersion look up the model's
 * settings entry and snap the version and step count to a selectable pair from it.
 */
using System;
using System.Xml;
using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// 機種・最大ステップ数・機能コードセットVer情報クラス
    /// </summary>
    public class CustomizableLogicInverterInfo
    {
        /// <summary>
        /// XMLタグ名：容量
        /// </summary>
        private const string XML_TAG_CAPACITY = "Capacity";
        /// <summary>
        /// XMLタグ名：機能コードセットバージョン
        /// </summary>
        private const string XML_TAG_FUNC_CODE_SET_VERSION = "FuncCodeSetVersion";
        /// <summary>
        /// XMLタグ名：最大ステップ数
        /// </summary>
        private const string XML_TAG_MAX_NUM_STEP = "MaxNumStep";
        /// <summary>
        /// XMLタグ名：ロジック機能バージョン情報H
        /// </summary>
        private const string XML_TAG_LOGIC_VERSION_H = "LogicVersionH";
        /// <summary>
        /// XMLタグ名：ロジック機能バージョン情報L
        /// </summary>
        private const string XML_TAG_LOGIC_VERSION_L = "LogicVersionL";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomizableLogicInverterInfo()
        {
            // Kisyu is created here and never reassigned afterwards, so a constructed instance
            // never has a null Kisyu, and CopyFrom fills this same object instead of replacing it.
            Kisyu = new CustomizableLogicKisyuInfo();
        }


        /// <summary>
        /// 機種情報
        /// </summary>
        public CustomizableLogicKisyuInfo Kisyu { get; private set; }

        /// <summary>
        /// 容量
        /// </summary>
        public double Capacity { get; set; }

        /// <summary>
        /// 最大ステップ数
        /// </summary>
        public int MaxNumStep { get; set; }

        /// <summary>
        /// 機能コードセットバージョン
        /// </summary>
        public ushort FuncCodeSetVersion { get; set; }

        /// <summary>
        /// ロジック機能バージョン情報(上位)
        /// </summary>
        public ushort LogicVersionH { get; set; }

        /// <summary>
        /// ロジック機能バージョン情報(下位)
        /// </summary>
        public ushort LogicVersionL { get; set; }


        /// <summary>
        /// 他の機種・最大ステップ数・機能コードセットVer情報をコピー
        /// </summary>
        /// <param name="source">コピー元の機種・最大ステップ数・機能コードセットVer情報</param>
        public void CopyFrom(CustomizableLogicInverterInfo source)
        {
            // Copies the model codes into the existing Kisyu object, so any reference to it held
            // elsewhere sees the new values.
            Kisyu.CopyFrom(source.Kisyu);
            Capacity = source.Capacity;
            MaxNumStep = source.MaxNumStep;
            FuncCodeSetVersion = source.FuncCodeSetVersion;
            LogicVersionH = source.LogicVersionH;
            LogicVersionL = source.LogicVersionL;
        }

        /// <summary>
        /// XMLエレメント出力
        /// </summary>
        /// <param name="xmlWriter">XMLライタ</param>
        public void WriteXmlElement(XmlWriter xmlWriter)
        {
            //! 機種
            Kisyu.WriteXmlElement(xmlWriter);

            //! 容量
            xmlWriter.WriteElementString(XML_TAG_CAPACITY, Capacity.ToString());

            //! 機能コードセットバージョン
            xmlWriter.WriteElementString(XML_TAG_FUNC_CODE_SET_VERSION, FuncCodeSetVersion.ToString());

            //! 	'最大ステップ数
            xmlWriter.WriteElementString(XML_TAG_MAX_NUM_STEP, MaxNumStep.ToString());

            //! 	'ロジック機能バージョン情報(上位)
            xmlWriter.WriteElementString(XML_TAG_LOGIC_VERSION_H, LogicVersionH.ToString());

            //! 	'ロジック機能バージョン情報(下位)
            xmlWriter.WriteElementString(XML_TAG_LOGIC_VERSION_L, LogicVersionL.ToString());
        }

        /// <summary>
        /// XMLエレメント入力
        /// </summary>
        /// <param name="xmlReader">XMLリーダ</param>
        public bool ReadXmlElement(XmlReader xmlReader)
        {
            // Stays true for the five tags handled here; for any other tag it takes the model
            // object's result, so false means neither class recognised the element.
            bool ret = true;

            switch (xmlReader.Name)
            {
                case XML_TAG_CAPACITY:
                    Capacity = ConversionFunc.toDouble(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_FUNC_CODE_SET_VERSION:
                    FuncCodeSetVersion = ConversionFunc.parse<UInt16>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_MAX_NUM_STEP:
                    MaxNumStep = ConversionFunc.toInt(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_LOGIC_VERSION_H:
                    LogicVersionH = ConversionFunc.parse<UInt16>(xmlReader.ReadElementString(), 0);
                    break;
                case XML_TAG_LOGIC_VERSION_L:
                    LogicVersionL = ConversionFunc.parse<UInt16>(xmlReader.ReadElementString(), 0);
                    break;
                default:
                    // Unknown tags fall through to the model codes, which return false without
                    // reading when they do not match either.
                    ret = Kisyu.ReadXmlElement(xmlReader);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 入力機種の機能コードセットVer、ステップ数から近傍の選択肢を探す
        /// </summary>
        /// <returns>近傍の選択肢</returns>
        public CustomizableLogicSelectableStepNum FindNearyStepNum()
        {
            CustomizableLogicSelectableStepNum ret = null;

            // The settings entry is looked up from the model object alone; capacity, version and
            // step count play no part in choosing it.
            CustomizableLogicKisyuIni kisyuIni = CustomizableLogicIni.KISYU.GetIni(Kisyu);
            if (kisyuIni != null)
            {
                // Without a settings entry for this model the result stays null; otherwise the
                // step list is searched with the current version and step count.
                ret = kisyuIni.StepNumList.Find(this.FuncCodeSetVersion, this.MaxNumStep);
            }

            return ret;
        }

        /// <summary>
        /// 機能コードセットVer自動調整
        /// </summary>
        /// <returns>true:自動調整できた / false:調整出来なかった(対応する候補がない）</returns>
        public bool AdjustFuncCodeSetVersion()
        {
            bool ret = false;

            CustomizableLogicSelectableStepNum nearyStepNum = FindNearyStepNum();
            // Version and step count are taken from the same selectable entry, so they always
            // change together; when nothing is found both are left as they were and false is
            // returned.
            if (nearyStepNum != null)
            {
                FuncCodeSetVersion = nearyStepNum.FuncCodeSetVersion;
                MaxNumStep = nearyStepNum.MaxNumStep;
                ret = true;
            }

            return ret;
        }

    }

}
