/*
 * Binds a grid row to one function code record and copies the record's fields into that row's
 * cells. Update fills every column. Flag values of 1 show "*" or "Yes" and any other value leaves
 * the cell blank, while the error message cell is always emptied. FuncCodeRowCollection shows or
 * hides its rows by comparing a Secret's decode level with each record's secret value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ALRIRIO.Class;

namespace ALRIRIO
{
    public class FuncCodeRow
    {
        private DataGridViewRow view;
        private WrapFuncCode data;

        /// <summary>
        /// Members serve as cell indexes, so their order must match the grid's column order.
        /// </summary>
        private enum Column
        {
            Change,
            No,
            Name,
            Value,
            ComparisonValue,
            ErrorMessage,
            Range,
            InitValue,
            MinValue,
            MaxValue,
            Step,
            Unit,
            ChangableWhileDriving,
            ReadOnly,
            CapacityAndVoltage,
            Cancel,
            DataFormat,
            Hex,
        }

        public DataGridViewRow View
        {
            get
            {
                return this.view;
            }
        }

        /// <summary>
        /// Replacing the record does not touch the cells; call Update to show the new values.
        /// </summary>
        public WrapFuncCode Data
        {
            set
            {
                this.data = value;
            }
        }

        // v219↓
        public bool Visible
        {
            get
            {
                return this.view.Visible;
            }
            set
            {
                this.view.Visible = value;
            }
        }
        // v219↑

        private FuncCodeRow()
        {
            // 何でもいい
        }

        /// <summary>
        /// The row and the record are both held by reference, and no cell is written until Update
        /// runs.
        /// </summary>
        public FuncCodeRow(DataGridViewRow view, WrapFuncCode data)
        {
            this.view = view;
            this.data = data;
        }

        /// <summary>
        /// Each step writes one cell from the current record, whether or not the row is visible.
        /// </summary>
        public void Update()
        {
            this.UpdateChange();
            this.UpdateNo();
            this.UpdateName();
            this.UpdateValue();
            this.UpdateComparisonValue();
            this.UpdateErrorMessage();
            this.UpdateRange();
            this.UpdateInitValue();
            this.UpdateMinValue();
            this.UpdateMaxValue();
            this.UpdateStep();
            this.UpdateUnit();
            this.UpdateChangableWhileDriving();
            this.UpdateReadOnly();
            this.UpdateCapacityAndVoltage();
            this.UpdateCancel();
            this.UpdateDataFormat();
            this.UpdateHex();
        }
        private void UpdateChange()
        {
            this.view.Cells[(int)Column.Change].Value = (this.data.getChangeFlg() == 1 ? "*" : "");
        }
        private void UpdateNo()
        {
            this.view.Cells[(int)Column.No].Value = this.data.getCode();
        }
        private void UpdateName()
        {
            this.view.Cells[(int)Column.Name].Value = this.data.getName();
        }
        private void UpdateValue()
        {
            this.view.Cells[(int)Column.Value].Value = this.data.getValue();
        }
        private void UpdateComparisonValue()
        {
            this.view.Cells[(int)Column.ComparisonValue].Value = this.data.getComparisonValue();
        }
        private void UpdateErrorMessage()
        {
            // Error text is cleared rather than read from the record.
            this.view.Cells[(int)Column.ErrorMessage].Value = "";
        }
        private void UpdateRange()
        {
            this.view.Cells[(int)Column.Range].Value = this.data.getInfomation();
        }
        private void UpdateInitValue()
        {
            this.view.Cells[(int)Column.InitValue].Value = this.data.getDefaltValue();
        }
        private void UpdateMinValue()
        {
            this.view.Cells[(int)Column.MinValue].Value = this.data.getMinValue();
        }
        private void UpdateMaxValue()
        {
            this.view.Cells[(int)Column.MaxValue].Value = this.data.getMaxValue();
        }
        private void UpdateStep()
        {
            this.view.Cells[(int)Column.Step].Value = this.data.getStep();
        }
        private void UpdateUnit()
        {
            this.view.Cells[(int)Column.Unit].Value = this.data.getUnit();
        }
        private void UpdateChangableWhileDriving()
        {
            this.view.Cells[(int)Column.ChangableWhileDriving].Value = (this.data.getNoChangableWhileDrivingFlg() == 1 ? "Yes" : "");
        }
        private void UpdateReadOnly()
        {
            this.view.Cells[(int)Column.ReadOnly].Value = (this.data.getReadOnlyFlg() == 1 ? "Yes" : "");
        }
        private void UpdateCapacityAndVoltage()
        {
            this.view.Cells[(int)Column.CapacityAndVoltage].Value = this.data.getDataCopy();
        }
        private void UpdateCancel()
        {
            this.view.Cells[(int)Column.Cancel].Value = (this.data.getCancelBitArray() == 1 ? "Yes" : "");
        }
        private void UpdateDataFormat()
        {
            this.view.Cells[(int)Column.DataFormat].Value = this.data.getDataFormat();
        }
        private void UpdateHex()
        {
            this.view.Cells[(int)Column.Hex].Value = (this.data.getHexFlg() == 1 ? "Yes" : "");
        }

        // v219↓
        public short GetSecret()
        {
            // Exposes the record's secret level so FuncCodeRowCollection can decide the row's
            // visibility.
            return this.data.getSecret();
        }
    }

    // v219はクラス名を変更
    public class FuncCodeRowCollection
    // v219↓
    {
        Secret secret;

        public void UpdateVisible()
        {
            foreach(var row in this.rows)
            {
                // A row becomes visible exactly when the shared Secret accepts that row's secret
                // level.
                row.Visible = this.secret.IsDecode(row.GetSecret());
            }
        }

        List<FuncCodeRow> rows;

        public FuncCodeRowCollection()
        {
        }
    }

    public class Secret
    {
        public enum State
        {
            No,
            _1,
            _2,
        }

        /// <summary>
        /// IsDecode reads this on every call, so a change takes effect at the next UpdateVisible.
        /// </summary>
        public State decode;

        /// <summary>
        /// Higher decode states reveal more. No shows only level 0, _1 shows every level except 2,
        /// and _2 shows all. A row with level 1 is hidden under No and shown under _1.
        /// </summary>
        public bool IsDecode(short state)
        {
            if(this.decode == Secret.State.No)
            {
                return state == 0;
            }
            else if(this.decode == Secret.State._1)
            {
                return state != 2;
            }
            else if(this.decode == Secret.State._2)
            {
                return true;
            }

            // A decode value outside the three named states hides every row.
            return false;
        }
    }
    // v219↑
}
