/*
 * Keeps a bounded history of earlier function code values for undo. UndoFuncCodeRow holds one
 * snapshot: the row, the old text and numeric value, change and write flags, the click position
 * and temporary copies. UndoFuncCodeRowCollection stores snapshots in a fixed array with a moving
 * index. Save builds a snapshot and Push stores it, dropping the oldest once the array is full.
 */
using System;
using System.Windows.Forms;
using ALRIRIO.Class;

namespace ALRIRIO
{
    public class UndoFuncCodeRow
    {
        /// <summary>
        /// 前回クリックした行
        /// </summary>
        public int ClickRow;

        /// <summary>
        /// 前回クリックした列
        /// </summary>
        public int ClickColumn;

        /// <summary>
        /// 選択した行
        /// </summary>
        public int Row;

        /// <summary>
        /// 旧値
        /// </summary>
        public string stroldCodeVal;
        public double droldCodeVal;

        public int oldRowNoTmp;
        public string stroldCodeValTmp;
        public double droldCodeValTmp;

        /// <summary>
        /// Undo可否
        /// </summary>
        public bool undoFlg;

        public bool undoFlgTmp;

        public bool undoinit;

        // 強調表記用
        public int noldChg_Flg;

        public byte byoldInvWriteflg;

        public UndoFuncCodeRow()
        {
            this.ClickRow = 0;
            this.ClickColumn = 0;
            this.Row = 0;
            this.stroldCodeVal = "";
            this.droldCodeVal = 0;
            this.oldRowNoTmp = 0;
            this.stroldCodeValTmp = "";
            this.droldCodeValTmp = 0;
            this.undoFlg = false;
            this.noldChg_Flg = 0;
            this.byoldInvWriteflg = 0;
            this.undoFlgTmp = false;
            this.undoinit = false;
        }





    }

    public class UndoFuncCodeRowCollection
    {
        public int index;

        public UndoFuncCodeRow[] undoMember;

        public UndoFuncCodeRow CurrentUndo
        {
            get
            {
                // Returns the entry at the current index; right after construction this is the
                // empty snapshot in slot 0.
                return this.undoMember[this.index];
            }
        }

        public UndoFuncCodeRowCollection(int indexValue)
        {
            this.index = 0;
            this.undoMember = new UndoFuncCodeRow[indexValue];
            for (int i = 0; i < indexValue; ++i )
            {
                this.undoMember[i] = new UndoFuncCodeRow();
            } 
        }

        public bool IsMaxIndex()
        {
            // True once the index reaches the last slot.
            return (this.undoMember.Length - 1 <= this.index);
        }

        public void Push(UndoFuncCodeRow undo)
        {
            // index更新
            if (false == this.IsMaxIndex())
            {
                this.index++;
                this.undoMember[this.index] = undo;
            }
            else
            {
                // With a full array every entry moves down one slot, discarding slot 0, and the
                // new entry takes the last slot while the index stays put. With 3 slots, pushing
                // A, B and C gives [A, B, C] at index 2, and pushing D then gives [B, C, D].
                int length = this.undoMember.Length;
                for (int i = 1; i < length; i++)
                {
                    this.undoMember[i - 1] = this.undoMember[i];
                }
                this.undoMember[length - 1] = undo;
            }
        }

        public void Save(int rowNo, string codeVal, double drcodeval, int chg_flg, Byte Inv_flg)
        {
            // An empty old value is not recorded, so nothing is pushed.
            if(codeVal== "")
            {
                return ;
            }

            UndoFuncCodeRow member = new UndoFuncCodeRow();
            member.Row = rowNo;
            member.stroldCodeVal = codeVal;
            member.droldCodeVal = drcodeval;
            member.noldChg_Flg = chg_flg;
            member.byoldInvWriteflg = Inv_flg;
            // New snapshots are marked both undoable and initialised.
            member.undoFlg = true;
            member.undoinit = true;
            Push(member);

        }
    }
}
