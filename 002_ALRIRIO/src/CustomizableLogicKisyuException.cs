/*
 * Exception that carries information about a model, held in its own copy.
 */
using System;

namespace ALRIRIO
{
    /// <summary>
    /// 機種例外クラス
    /// </summary>
    public class CustomizableLogicKisyuException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="kisyuInfo">機種情報</param>
        public CustomizableLogicKisyuException(CustomizableLogicKisyuInfo kisyuInfo)
        {
            // The info is copied into a new object, so later changes to the caller's instance do
            // not alter what the exception reports.
            this.Kisyu = new CustomizableLogicKisyuInfo();
            this.Kisyu.CopyFrom(kisyuInfo);
        }

        /// <summary>
        /// 情報を取得する.
        /// </summary>
        public CustomizableLogicKisyuInfo Kisyu { get; private set; }
    }
}
