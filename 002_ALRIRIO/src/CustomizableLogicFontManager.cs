/*
 * Holds an optional font name and size and applies them to an existing font; an empty name, or a
 * size of zero or less, means the original's value is kept. ChangeFont returns the same Font
 * object when neither is set. Otherwise it builds a new Font with the original's style and
 * disposes the original through DeleteFont, so callers must stop using the font they passed in.
 */
using System.Drawing;

namespace ALRIRIO
{
    /// <summary>
    /// フォント管理
    /// </summary>
    public class CustomizableLogicFontManager
    {
        /// <summary>
        /// フォントサイズの設定なしの値
        /// </summary>
        private const float FONT_SIZE_ZERO = 0.0F;
        /// <summary>
        /// フォントファミリー:フォント名
        /// </summary>
        private string m_strFontName = string.Empty;

        /// <summary>
        /// フォントサイズ
        /// </summary>
        private float m_fFontSize = 0.0F;

        /// <summary>
        /// フォントファミリー:フォント名（プロパティ）
        /// </summary>
        public string FontName
        {
            get
            {
                return m_strFontName;
            }
            set
            {
                m_strFontName = value;
            }
        }

        /// <summary>
        /// フォントサイズ（プロパティ）
        /// </summary>
        public float FontSize
        {
            get
            {
                return m_fFontSize;
            }
            set
            {
                m_fFontSize = value;
            }
        }

        /// <summary>
        /// フォント変更
        /// </summary>
        /// <param name="original">元のフォント</param>
        /// <returns>新規フォント</returns>
        public Font ChangeFont(Font original)
        {
            Font newFont = original;
            // For example, an empty name with size 0 gives false and the original comes back
            // unchanged, while the name "Arial" with size 0 gives true.
            bool bChanged = !string.IsNullOrEmpty(m_strFontName) || m_fFontSize > FONT_SIZE_ZERO;

            if (bChanged)
            {
                string nameFont = !string.IsNullOrEmpty(m_strFontName) ? m_strFontName : original.Name;
                // Worked example: an empty name with size 12, applied to a 9pt "MS UI Gothic"
                // original, gives a 12pt MS UI Gothic font in the same style.
                float sizeFont = m_fFontSize > FONT_SIZE_ZERO ? m_fFontSize : original.Size;

                newFont = new Font(nameFont, sizeFont, original.Style);

                // The original is disposed only after its name, size and style have been read
                // above.
                DeleteFont(original);
            }

            return newFont;
        }

        /// <summary>
        /// フォントの削除
        /// </summary>
        /// <param name="font">削除するフォント</param>
        public static void DeleteFont(Font font)
        {
            bool isNotNull = font != null;
            // Null is ignored, and fonts reporting IsSystemFont are left undisposed.
            bool isNotDefaultFont = isNotNull && !font.IsSystemFont;

            if (isNotDefaultFont)
            {
                font.Dispose();
            }
        }
    }
}
