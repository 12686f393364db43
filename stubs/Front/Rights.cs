// Stand-in for the Front application: the rights a user may hold, and what the Front does when the
// current user lacks the right an action needs.
using System;
using System.Collections.Generic;

namespace Brarovo.Front.Stub
{
    /// <summary>A right that a user may hold; the permission popup asks for it by its name.</summary>
    internal sealed class Right
    {
        public Right(string code, string name, bool confirmedByCard = false)
        {
            Code = code;
            Name = name;
            ConfirmedByCard = confirmedByCard;
        }

        /// <summary>The key under which the right is granted.</summary>
        public string Code { get; }

        /// <summary>The name the permission popup shows.</summary>
        public string Name { get; }

        /// <summary>Whether every use asks for a card, even from a user who holds the right.</summary>
        public bool ConfirmedByCard { get; }

        public override string ToString() => Name;
    }

    /// <summary>The rights the Front checks.</summary>
    internal static class Rights
    {
        /// <summary>Giving manual discounts and increases; every one is confirmed by card.</summary>
        public static readonly Right ManualDiscounts = new Right("Brarovo.Discounts.Manual", "Ручные скидки и надбавки", confirmedByCard: true);

        /// <summary>Every right, as the administrator holds them.</summary>
        public static IReadOnlyList<Right> All => new[] { ManualDiscounts };
    }

    /// <summary>Who is logged in and what they may do.</summary>
    public sealed partial class FrontApplication
    {
        private PermissionPopup permission;

        internal PermissionPopup Permission => permission ??= new PermissionPopup(this);

        /// <summary>Whether the current user holds the right.</summary>
        internal bool Allows(Right right) => CurrentUser != null && CurrentUser.Rights.Contains(right);

        /// <summary>
        /// Runs the action when the current user holds the right; otherwise asks for the card of a
        /// user who does, and runs it once such a card is swiped.
        /// </summary>
        internal void Authorize(Right right, Action action)
        {
            if (Allows(right) && !right.ConfirmedByCard)
                action();
            else
                Permission.Ask(right, action);
        }
    }
}
