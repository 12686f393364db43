// Stand-in for the Front application: the rights a user may hold, and what the Front does when the
// current user lacks the right an action needs.
using System;
using System.Collections.Generic;

namespace Brarovo.Front.Stub
{
    /// <summary>A right that a user may hold; the permission popup asks for it by its name.</summary>
    internal sealed class Right
    {
        public Right(string name, bool confirmedByCard = false)
        {
            Name = name;
            ConfirmedByCard = confirmedByCard;
        }

        /// <summary>The name the permission popup shows.</summary>
        public string Name { get; }

        /// <summary>Whether every use asks for a card, even from a user who holds the right.</summary>
        public bool ConfirmedByCard { get; }

        public override string ToString() => Name;
    }

    /// <summary>The rights the Front checks.</summary>
    internal static class Rights
    {
        /// <summary>Working on an active delivery: filing its customer, but not changing the customer's data.</summary>
        public static readonly Right EditDelivery = new Right("Редактирование доставки");

        /// <summary>Managing deliveries (D_MD): the kitchen's progress, sending, and a sent delivery's data.</summary>
        public static readonly Right ManageDelivery = new Right("Управление доставкой");

        /// <summary>Closing deliveries (D_CD), and taking back a delivered or closed one.</summary>
        public static readonly Right CloseDelivery = new Right("Закрытие доставки");

        /// <summary>Taking the guest's money.</summary>
        public static readonly Right AcceptPayments = new Right("Принимать платежи");

        /// <summary>Printing a delivery: the order for the kitchen and its first bill.</summary>
        public static readonly Right Print = new Right("Печать доставки");

        /// <summary>Dispatching couriers: the route sheet, the cash memo, marking a delivery delivered.</summary>
        public static readonly Right Dispatch = new Right("Диспетчеризация доставки");

        /// <summary>Changing the customer's data of a delivery.</summary>
        public static readonly Right EditCustomer = new Right("Изменение данных клиента");

        /// <summary>Giving manual discounts and increases; every one is confirmed by card.</summary>
        public static readonly Right ManualDiscounts = new Right("Ручные скидки и надбавки", confirmedByCard: true);

        /// <summary>Taking dishes the kitchen has off an order without writing them off; every time confirmed by card.</summary>
        public static readonly Right RemoveWithoutWriteOff =
            new Right("Удаление без списания", confirmedByCard: true);

        /// <summary>Every right, as the administrator holds them.</summary>
        public static IReadOnlyList<Right> All =>
            new[]
            {
                EditDelivery, ManageDelivery, CloseDelivery, AcceptPayments, Print, Dispatch, EditCustomer, ManualDiscounts,
                RemoveWithoutWriteOff
            };
    }

    /// <summary>Who is logged in, what they may do, and their personal sessions.</summary>
    public sealed partial class FrontApplication
    {
        private readonly HashSet<StaffUser> personalSessions = new HashSet<StaffUser>();
        private PermissionPopup permission;

        internal PermissionPopup Permission => permission ??= new PermissionPopup(this);

        /// <summary>Whether the current user holds the right.</summary>
        internal bool Allows(Right right) => CurrentUser != null && CurrentUser.Rights.Contains(right);

        /// <summary>Whether the current user may start closing: with the right, or to ask for a card that has it.</summary>
        internal bool MayClose => Allows(Rights.CloseDelivery) || Allows(Rights.ManageDelivery);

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

        /// <summary>Whether the current user's personal session is open.</summary>
        internal bool PersonalSessionOpen => CurrentUser != null && personalSessions.Contains(CurrentUser);

        /// <summary>Opens the current user's personal session.</summary>
        internal void OpenPersonalSession() => personalSessions.Add(CurrentUser);

        /// <summary>Locks the Front: the user is logged out and the login screen is shown.</summary>
        internal void Lock()
        {
            CurrentUser = null;
            Show(Login);
        }
    }
}
