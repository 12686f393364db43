// Stand-in for the Front application: the lines chosen in the order of the edit view.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Stub
{
    /// <summary>Several lines can be chosen at once; a dish goes with the comment lines under it.</summary>
    internal sealed partial class DeliveryEditView
    {
        private ListBox<IOrderItem> OrderLines => (ListBox<IOrderItem>)lstOrderItems;

        /// <summary>The lines chosen in the order, each dish with the comment lines under it.</summary>
        private List<OrderLine> ChosenLines
        {
            get
            {
                var chosen = new List<OrderLine>();
                foreach (var line in draft.Order.Lines)
                {
                    if (OrderLines.SelectedItems.Contains(line) || (line.IsComment && chosen.Count > 0 && IsUnder(line, chosen[chosen.Count - 1])))
                        chosen.Add(line);
                }
                return chosen;
            }
        }

        /// <summary>Whether the comment line stands under the line, with only comments between them.</summary>
        private bool IsUnder(OrderLine comment, OrderLine line)
        {
            var lines = draft.Order.Lines;
            return lines.Skip(lines.IndexOf(line) + 1).TakeWhile(l => l.IsComment).Contains(comment);
        }
    }
}
