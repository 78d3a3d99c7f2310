/*
 * A combo box that offers grid-line intervals in whole multiples of the configured GridLength,
 * from one up to the maximum scale. SelectedInterval returns the chosen value and falls back to
 * GridLength when nothing is selected.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// カスタマイズロジック表示のグリッドラインの間隔設定用コンボボックスです。
    /// </summary>
    class CustomizableLogicGridLineIntervalComboBox : ComboBox
    {
        /// <summary>
        /// グリッドラインの間隔(px)を取得します。
        /// </summary>
        public int SelectedInterval
        {
            get
            {
                // Also covers the state before SetItem has bound any items.
                if (SelectedValue == null)
                {
                    return CustomizableLogicIni.LAYOUT.GridLength;
                }

                return (int)SelectedValue;
            }
        }

        /// <summary>
        /// コントロールにアイテムを設定します。
        /// </summary>
        /// <param name="nMaxScale">スケール上限値</param>
        public void SetItem(int nMaxScale)
        {
            ListControlDataSource<int> listControlDataSource = new ListControlDataSource<int>();

            int nGridLineIntervall = 0;
            // The bound is raised to 1, so at least one item is always added; e.g. GridLength 10
            // with nMaxScale 3 gives 10, 20 and 30.
            for (int i = 1; i <= Math.Max(nMaxScale, 1); i++)
            {
                nGridLineIntervall = CustomizableLogicIni.LAYOUT.GridLength * i;
                listControlDataSource.Add(string.Format(CustomizableLogicResources.GridLineInterval_Pixel, nGridLineIntervall),
                                            nGridLineIntervall);
            }

            listControlDataSource.SetDataSource(this);
        }
    }
}
