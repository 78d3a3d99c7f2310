/*
 * Builds numbered default names for new child nodes. A counter moves forward to the next number
 * whose name no existing child already uses. The number it held before the last move is kept, so
 * one step can be undone.
 */
using System.Windows.Forms;

using CommonParts;

namespace ALRIRIO
{
    /// <summary>
    /// 既定名で子ノードを作成できるノード
    /// </summary>
    public abstract class CustomizableLogicChildCreatableNode<TTreeNode> : CustomizableLogicTreeNode
        where TTreeNode : CustomizableLogicTreeNode
    {
        private int m_nChildNo = 0;
        private int m_nBeforeChildNo = 0;

        protected abstract string GetDefaultChildName(int nChildNo);

        public string DefaultChildName
        {
            get { return GetDefaultChildName(m_nChildNo); }
        }

        public void ResetChildNo()
        {
            m_nChildNo = 0;
            m_nBeforeChildNo = m_nChildNo;
        }

        public void UndoChildNo()
        {
            m_nChildNo = m_nBeforeChildNo;
        }

        /// <summary>
        /// Saves the current number, then skips every number whose name is taken. For example, from
        /// 0 with names for 1 and 2 already used, it tests 1, then 2, and stops at 3. If no name is
        /// free, it stops at int.MaxValue.
        /// </summary>
        public void MoveNextChildNo()
        {
            m_nBeforeChildNo = m_nChildNo;
            while (m_nChildNo < int.MaxValue)
            {
                m_nChildNo++;
                if (IsUsable(GetDefaultChildName(m_nChildNo)))
                {
                    break;
                }
            }
        }

        public TTreeNode FindChildNode(string strChildName, TTreeNode bypass)
        {
            return ControlFunc.FindNodeByText<TTreeNode>(this, strChildName, 0, bypass);
        }

        /// <summary>
        /// A name is usable when FindChildNode, with no node bypassed, finds no child with that
        /// text.
        /// </summary>
        protected virtual bool IsUsable(string strChildName)
        {
            return FindChildNode(strChildName, null) == null;
        }
    }
}
