// Stand-in for the Front application: an in-memory, synchronous Front that shows one live object
// per view and popup type and computes what they show from its state.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>A view or popup that takes a swiped card.</summary>
    internal interface ICardReader
    {
        void CardSwiped(string cardNumber);
    }

    /// <summary>The stand-in Front: its state, its screens and its card reader.</summary>
    public sealed partial class FrontApplication : IFrontApplication, IViewManager
    {
        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(2);
        private readonly List<object> popups = new List<object>();
        private object view;

        private FrontApplication()
        {
            SeedData.Fill(Store);
            Login = new LoginView(this);
            Operations = new AdditionalOperationsView(this);
            List = new DeliveriesListView(this);
            Edit = new DeliveryEditView(this);
            Closed = new DeliveryOrderClosedView(this);
            Payment = new PaymentView(this);
            CustomerSearch = new StringSearchCustomerPopup(this);
            StreetSearch = new StringSearchStreetPopup(this);
            Message = new MessagePopup(this);
            Discounts = new DiscountsPopup(this);
            GuestEdit = new RestaurantGuestEditView(this);
            RemovalTypeChoice = new ChooseRemovalTypePopup(this);
            CancelCauseChoice = new ChooseCancelCauseTypePopup(this);
            DateTimeChoice = new DateTimePopup(this);
            Problem = new DeliveryProblemPopup(this);
            TextBox.OpenKeyboard = (text, onOk) => Keyboard.Show(text, onOk);
            view = Login;
        }

        /// <summary>Starts a fresh Front on its login screen.</summary>
        public static FrontApplication Start() => new FrontApplication();

        internal Store Store { get; } = new Store();
        internal StaffUser CurrentUser { get; set; }
        internal bool CafeSessionOpen { get; set; }

        internal LoginView Login { get; }
        internal AdditionalOperationsView Operations { get; }
        internal DeliveriesListView List { get; }
        internal DeliveryEditView Edit { get; }
        internal DeliveryOrderClosedView Closed { get; }
        internal PaymentView Payment { get; }
        internal StringSearchCustomerPopup CustomerSearch { get; }
        internal StringSearchStreetPopup StreetSearch { get; }
        internal MessagePopup Message { get; }
        internal DiscountsPopup Discounts { get; }
        internal RestaurantGuestEditView GuestEdit { get; }
        internal ChooseRemovalTypePopup RemovalTypeChoice { get; }
        internal ChooseCancelCauseTypePopup CancelCauseChoice { get; }
        internal DateTimePopup DateTimeChoice { get; }
        internal DeliveryProblemPopup Problem { get; }

        public IViewManager ViewManager => this;

        public object ActiveView => popups.Count > 0 ? popups[popups.Count - 1] : view;

        public void SlideCard(string cardNumber)
        {
            if (ActiveView is ICardReader reader)
                reader.CardSwiped(cardNumber);
        }

        public T WaitForNavigate<T>(TimeSpan? timeout = null) where T : class
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                if (ActiveView is T found)
                    return found;
                if (watch.Elapsed > (timeout ?? DefaultTimeout))
                    throw new TimeoutException($"Не открылось {typeof(T).Name}: открыто {ActiveView.GetType().Name}");
                Thread.Sleep(10);
            }
        }

        public T NavigateTo<T>() where T : class
        {
            popups.Clear();
            if (typeof(T) == typeof(ILoginView))
                CurrentUser = null;
            var target = new object[] { Login, Operations, List }.OfType<T>().FirstOrDefault()
                ?? throw new InvalidOperationException($"{typeof(T).Name} не открывается из меню");
            Show(CurrentUser == null ? Login : target);
            return target;
        }

        /// <summary>Shows a view in place of the current one and closes the popups.</summary>
        internal void Show(object next)
        {
            popups.Clear();
            view = next;
        }

        internal void ShowPopup(object popup)
        {
            popups.Remove(popup);
            popups.Add(popup);
        }

        internal void ClosePopup(object popup) => popups.Remove(popup);

        public void Dispose()
        {
            popups.Clear();
            view = null;
        }
    }
}
