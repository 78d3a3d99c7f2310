/*
 * Reads the connected inverter's model identity into invInfo.Kisyu over an open
 * CustomizableLogicOnline connection. The Format17 model value is read first, and it is the only
 * read whose failure makes ReadKisyu return false. Its model and generation codes then decide
 * which optional codes are read for the option ID and model ID.
 */
namespace ALRIRIO
{
    /// <summary>
    /// 接続しているインバータから機種情報を読み込む
    /// </summary>
    public static class CustomizableLogicInverterInfoReader
    {
        /// <summary>
        /// 機種(Format17の機種コード、オプション識別コード、機種ID)を読み込む
        /// </summary>
        /// <param name="online">通信</param>
        /// <param name="invInfo">読み込んだ機種の格納先</param>
        /// <returns>読込成功でtrue</returns>
        public static bool ReadKisyu(CustomizableLogicOnline online, CustomizableLogicInverterInfo invInfo)
        {
            ushort usFormat17 = 0;
            if (!CustomizableLogicInverterAccess.ReadFuncCode(online, WrapInvTypeDisplay.GetModelFuncCode(), out usFormat17))
            {
                return false;
            }
            CustomizableLogicKisyuInfo kisyu = invInfo.Kisyu;
            kisyu.SetFormat17Value(usFormat17);

            // 機種によってはオプション識別コード・機種IDのファンクションコードを持つ(ないときは0)
            ushort usValue = 0;
            string strOptionalFuncCode = kisyu.GetOptionalFuncCode(kisyu.KisyuCode, kisyu.GenerationCode);
            // An empty code name and a failed read both leave LiftType at 0, and KisyuIdCode below
            // follows the same rule. Neither case makes the method fail.
            kisyu.LiftType = (!string.IsNullOrEmpty(strOptionalFuncCode) && CustomizableLogicInverterAccess.ReadFuncCode(online, strOptionalFuncCode, out usValue)) ? usValue : (ushort)0;
            string strKisyuIdFuncCode = kisyu.GetKisyuIdFuncCode(kisyu.KisyuCode, kisyu.GenerationCode);
            kisyu.KisyuIdCode = (!string.IsNullOrEmpty(strKisyuIdFuncCode) && CustomizableLogicInverterAccess.ReadFuncCode(online, strKisyuIdFuncCode, out usValue)) ? usValue : (ushort)0;
            return true;
        }
    }
}
