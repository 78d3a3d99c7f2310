/*
 * Abstract base for workers that talk to the inverter. It adds to CustomizableLogicWorker the
 * Kyoku to address, the choice between plurality and serial function-code access, and the group
 * sizes of 10 and 40 used for each mode.
 */
namespace ALRIRIO {
    
    /// <summary>
    /// カスタマイズ用通信ワーカーです。
    /// </summary>
    public abstract class CustomizableLogicOnlineWorker : CustomizableLogicWorker {

        //パブリックメンバ
        /// <summary>
        /// モニタ機能コードアクセス用分割機能コード個数です。
        /// </summary>
        protected int m_nPluralityFuncCodeNum = 10;
        /// <summary>
        /// モニタ機能コードアクセス用連続機能コード個数です。
        /// </summary>
        protected int m_nSerialFuncCodeNum = 40;
        /// <summary>
        /// モニタコードの確認のためインバータの轄を保持するメンバー変数です。
        /// </summary>
        protected short m_sKyoku;
        /// <summary>
        /// 複数アクセスを行うかどうかを示すメンバー変数です。
        /// </summary>
        protected bool m_bPluralityAccess;

        /// <summary>
        /// Kyoku starts at 0 and PluralityAccess at false. The monitor read worker takes Kyoku once
        /// when its work starts and checks PluralityAccess on every pass.
        /// </summary>
        protected CustomizableLogicOnlineWorker(ICustomizableLogicLogger logger)
            : base(logger) {
        }

        /// <summary>
        /// 轄を保持するプロパティです。
        /// </summary>
        public short Kyoku {
            get {
                return m_sKyoku;
            }
            set {
                m_sKyoku = value;
            }
        }

        /// <summary>
        /// 複数アクセスを行うかどうかを示すプロパティです。
        /// </summary>
        public bool PluralityAccess {
            get {
                return m_bPluralityAccess;
            }
            set {
                m_bPluralityAccess = value;
            }
        }
    }
}
