/*
 * Wraps multi-select moves of draggable controls. Drawing on the parent is suspended before the
 * move and resumed after it. In between, each line whose connector took part in the move is
 * straightened again.
 */
namespace ALRIRIO
{
    using ControlDesigner;
    using System;
    using System.Collections.Generic;

    public class CustomizableLogicDraggableControlGroup : DraggableControlGroup
    {
        protected override void AfterMulipleMove(List<DraggableControl> multipleMoveList)
        {
            base.AfterMulipleMove(multipleMoveList);
            // Tracks lines already refreshed, so a line with both of its connectors in the
            // selection is refreshed once.
            List<CustomizableLogicLine> refreshedLineList = new List<CustomizableLogicLine>();
            using (List<DraggableControl>.Enumerator enumerator = multipleMoveList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    DraggableControl current = enumerator.Current;
                    if (current is CustomizableLogicDraggableLineConnector)
                    {
                        this.StraightlineRefresh(refreshedLineList, current as CustomizableLogicDraggableLineConnector);
                    }
                }
            }
            if (this.DraggableParent != null)
            {
                // Pairs with BeginUpdate in BeforeMulipleMove; both sit behind the same null
                // check, so the calls stay balanced.
                CommonParts.ControlFunc.EndUpdate(this.DraggableParent);
            }
        }

        protected override void BeforeMulipleMove(List<DraggableControl> multipleMoveList, ref int nMoveX, ref int nMoveY)
        {
            // The move offsets are passed by ref but are left unchanged here.
            if (this.DraggableParent != null)
            {
                CommonParts.ControlFunc.BeginUpdate(this.DraggableParent);
            }
        }

        private void StraightlineRefresh(List<CustomizableLogicLine> refreshedLineList, CustomizableLogicDraggableLineConnector connector)
        {
            CustomizableLogicLine parentLine = connector.Control.ParentLine;
            if ((parentLine != null) && !refreshedLineList.Contains(parentLine))
            {
                parentLine.StraightlineRefresh(true);
                refreshedLineList.Add(parentLine);
            }
        }
    }
}
