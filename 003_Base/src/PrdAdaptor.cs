/*
 * Static entry points for model-specific work, most of them forwarding their arguments unchanged
 * to Module1 or CustomizableLogicAdaptor. The ConvertInverterKisyuCodeToApply overloads accept
 * either separate format and generation values or a packed model code from which they extract
 * both. The communication methods start and end sessions and query the port lock around a key
 * supplied by the caller. SZokusei is a plain holder for a transfer value with its attribute, step
 * and decimal position.
 */
using System;

/// <summary>
/// 各製品で異なる処理をまとめたクラス
/// </summary>
public partial class PrdAdaptor
{
    public class SZokusei
    {
        // 通信データ
        public double dTransferData;
        //改版通信データ
        public UInt16 wTransferData;

        //属性
        public UInt16 wZokuse;

        //刻み幅
        public double dStep;

        //小数点位置
        public int nDecimalPoint;

        /// <summary>
        /// SZokuseiのコンストラクタ
        /// </summary>
        public SZokusei()
        { }
    }

    /// <summary>
    /// PrdAdaptorのコンストラクタ
    /// </summary>
    public PrdAdaptor()
    {
    }

    /// <summary>
    /// データ読み出し
    /// </summary>
    /// <param name="code">機能コード</param>
    /// <returns>通信データ値</returns>
    public static UInt16 ReadFuncCode(Int16 kyoku, string code)
    {
        UInt16 val = 0;
        // Calls the three-argument overload with a throwaway local and returns only that
        // overload's return value.
        return ReadFuncCode(kyoku, code, ref val);
    }

    //機能コードから実際に用いるコードに変換
    public static UInt16 ConvertInverterKisyuCodeToApply(UInt16 format, UInt16 generation, UInt16 optional, UInt16 kisyuId)
    {
        return Module1.convertInverterKisyuCodeToApply(format, generation, optional, kisyuId);
    }

    public static UInt16 ConvertInverterKisyuCodeToApply(
        UInt16 kisyu, ref byte format, ref byte generation, UInt16 optionalCode, UInt16 kisyuIdCode)
    {
        // Format sits in bits 12-15 and generation in bits 8-11, so kisyu 0x2310 gives format 2
        // and generation 3; both are written back to the caller.
        format = (byte)((kisyu >> 12) & 0xF);
        generation = (byte)((kisyu >> 8) & 0xF);

        return Module1.convertInverterKisyuCodeToApply(format, generation, optionalCode, kisyuIdCode);
    }

    public static UInt16 ConvertInverterKisyuCodeToApply(
        UInt16 kisyu, UInt16 optionalCode, UInt16 kisyuIdCode)
    {

        // Same unpacking as the ref overload, but the parts are not reported back.
        return Module1.convertInverterKisyuCodeToApply(
                (UInt16)((kisyu >> 12) & 0xF), (UInt16)((kisyu >> 8) & 0xF), optionalCode, kisyuIdCode);
    }

    /// <summary>
    /// 機種と,データフォーマットから小数点の位置を特定する
    /// </summary>
    /// <param name="kisyu">機種</param>
    /// <param name="dataFormat">機能コードのデータフォーマット</param>
    /// <param name="maxFrequency">最大周波数</param>
    /// <returns></returns>
    public static int GetDecimalPoint(int kisyu, UInt16 dataFormat, double maxFrequency)
    {
        // DLLの定義と合わせているため
        return Module1.srvPrd_wDecimalPoint_XRd(dataFormat, maxFrequency);
    }

    /// <summary>
    /// 通信開始要求
    /// </summary>
    /// <param name="key">ポートロック用のキー。通信中に同じキーが入っていなければ通信を開始できない。国内的にはFrmKeyparaのポインタを渡してる。</param>
    /// <param name="nKyoku">局番</param>
    /// <returns>通信開始成功ならtrue失敗ならfalse</returns>
    static public bool StartCommunicationWithPortLock(object key, int nKyoku)
    {
        // No communication state is kept in this class; the lock and session state queried by
        // IsPortLocked and GetPortLockObject is whatever CustomizableLogicAdaptor holds.
        return CustomizableLogicAdaptor.StartCommunicationWithPortLock(key, nKyoku);
    }

    /// <summary>
    /// 通信開始要求（ポートロックなし）
    /// </summary>
    /// <param name="key">通信終了用キー。通信開始時の排他制御には影響しない。</param>
    /// <returns>通信開始成功ならtrue失敗ならfalse</returns>
    static public bool StartCommunicationWithoutPortLock(object key)
    {
        return CustomizableLogicAdaptor.StartCommunicationWithoutPortLock(key);
    }

    /// <summary>
    /// 通信中かどうか
    /// </summary>
    /// <returns>通信中ならtrue、通信していない場合はfalse</returns>
    static public bool IsCommunicating()
    {
        return CustomizableLogicAdaptor.IsCommunicating();
    }

    /// <summary>
    /// ポートロック中か
    /// </summary>
    /// <returns>ポートロック中ならtrue、してないならfalse</returns>
    static public bool IsPortLocked()
    {
        return CustomizableLogicAdaptor.IsPortLocked();
    }

    /// <summary>
    /// ポートロックしているキーを取得する
    /// </summary>
    /// <returns></returns>
    static public object GetPortLockObject()
    {
        return CustomizableLogicAdaptor.GetPortLockObject();
    }

    /// <summary>
    /// 通信終了
    /// </summary>
    /// <param name="key"></param>
    static public void EndCommunication(object key)
    {
        CustomizableLogicAdaptor.EndCommunication(key);
    }
}
