// Stand-in for the Front application: removing lines from the order in the edit view.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Stub
{
    /// <summary>
    /// Lines not yet sent to the kitchen go at once. Lines of a locked order or printed ones ask how
    /// they are removed, without a write-off only on a card's confirmation, and then for a yes; a
    /// locked order left with no dish is cancelled for a cause.
    /// </summary>
    internal sealed partial class DeliveryEditView
    {
        private IButton delete;

        public IButton btnDelete => delete ??= new Button("Удалить", () => ChosenLines.Any(), DeleteChosen);

        private ListBox<IOrderItem> OrderLines => (ListBox<IOrderItem>)lstOrderItems;

        /// <summary>The lines chosen in the order, each dish with the comment lines under it.</summary>
        private List<OrderLine> ChosenLines
        {
            get
            {
                var chosen = new List<OrderLine>();
                foreach (var line in draft.Order.Lines)
                {
                    if (OrderLines.SelectedItems.Contains(line) || (line.IsComment && chosen.Count > 0 && IsAbove(chosen[chosen.Count - 1], line)))
                        chosen.Add(line);
                }
                return chosen;
            }
        }

        /// <summary>Whether the comment line stands under the dish, with only comments between them.</summary>
        private bool IsAbove(OrderLine dish, OrderLine comment)
        {
            var lines = draft.Order.Lines;
            return lines.Skip(lines.IndexOf(dish) + 1).TakeWhile(l => l.IsComment).Contains(comment);
        }

        private void DeleteChosen()
        {
            var lines = ChosenLines;
            if (!draft.IsLocked && !lines.Any(l => l.IsPrinted))
            {
                Remove(lines);
                return;
            }
            app.RemovalType.Show(type =>
            {
                void Confirm() => app.Message.Show("Удалить выбранные блюда?", onYes: () => Remove(lines), onNo: () => { });
                if (type == ChooseRemovalTypePopup.WithoutWriteOff)
                    app.Authorize(Rights.RemoveWithoutWriteOff, Confirm);
                else
                    Confirm();
            });
        }

        private void Remove(List<OrderLine> lines)
        {
            Edit(() => draft.Order.Lines.RemoveAll(lines.Contains));
            OrderLines.Clear();
            if (draft.IsLocked && !draft.Order.Lines.Any(l => !l.IsComment))
                app.CancelCause.Show(() =>
                {
                    draft.Status = DeliveryStatus.Cancelled;
                    StoreAndLeave();
                });
        }
    }
}
