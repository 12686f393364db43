/*
 * Drives one delivery through its whole life under an admin account and, after each stage, signs
 * four waiters in turn to assert which delivery buttons each of them sees enabled, visible or
 * checked. The admin opens the cafe session, creates and saves a delivery with one product, then
 * prints it, cooks it, sends it, sends it again from the closed-order view, marks it delivered and
 * finally closes it. Between stages every waiter reopens the same delivery by its saved number,
 * checks that the customer fields are read-only and compares the button state with a per-user
 * expectation. The list, edit and closed-order view references are captured once and reused across
 * sessions, and every user's turn ends with the lock button before the next login.
 */
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Delivery
{
    /// <summary>
    /// a single fixture with one test; each stage's expectations depend on the delivery state left
    /// by the admin steps before it, so blocks cannot be reordered or run alone without rebuilding
    /// that state.
    /// </summary>
    [TestFixture]
    public sealed class DeliveryActiveButtons_UserRights : AutotestBase
    {
        /// <summary>
        /// admin performs every state change on the delivery (create, print, cook, send, deliver,
        /// close); the waiters only open it and have their buttons checked.
        /// </summary>
        private readonly User admin = Users.Admin;
        /// <summary>
        /// the four waiter accounts are compared side by side: in the edit view waiter4 and waiter5
        /// expect the same flags at every stage, waiter3 never gets move delivery enabled, and
        /// waiter6 never gets create-new-paid-closed enabled.
        /// </summary>
        private readonly User waiter3 = Users.Waiter3;
        private readonly User waiter4 = Users.Waiter4;
        private readonly User waiter5 = Users.Waiter5;
        private readonly User waiter6 = Users.Waiter6;

        /// <summary>
        /// every stage repeats the same per-user block: log in, open the delivery by number, check
        /// read-only customer fields, assert buttons, press lock.
        /// </summary>
        [Test(Description = "Проверка активности доставочных кнопок для сотрудников с разными правами.")]
        public void DeliveryActiveButtonsDependingUserRights()
        {
            // предварительные подготовки
            CafeSession.OpenCafeSession(admin);
            // the only product put on the delivery; no other items are added anywhere in the test.
            NomenclatureItem item = NomenclatureItems.Borscht;
            // this list view reference is kept and reused much later, after the second send, after
            // delivery and after closing, to press lock and to open the closed delivery.
            var deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
            // unticked once here, under admin and before the delivery exists; no later session
            // touches it again.
            deliveryListView.chkKeyboard.IsChecked = false;

            // создание и сохранение доставки
            var deliveryEditView = deliveryListView.CreateDelivery();
            // the number is read from the new model before saving and is the only key used
            // afterwards; every session finds the delivery again through
            // OpenDelivery(deliveryNumber).
            var deliveryNumber = deliveryEditView.Model.Number;
            // products are added on the data tab, then the required customer properties get random
            // values, and only after both does SaveDelivery run.
            deliveryEditView.OpenDeliveryDataTab();
            deliveryEditView.AddProducts(new [] { item });
            deliveryEditView.SetRandomRequiredCustomerProperties();
            deliveryEditView.SaveDelivery();

            // back to the list and lock; WaitForNavigate<ILoginView> then blocks until the login
            // screen is up, which is where the first waiter session starts.
            ViewManager.ForceNavigateToDeliveriesListView().Delivery_btnLockClick();
            ViewManager.WaitForNavigate<ILoginView>();

            // the first round signs each waiter in with OpenPersonalSession and moves on straight
            // after lock; every later round uses LoginByCard and calls ForceNavigateToLoginView
            // between waiters.
            PersonalSession.OpenPersonalSession(waiter3);
            // the deliveryEditView from creation is reused instead of taking OpenDelivery's
            // result, so the checks below act on whichever edit view is open at the moment.
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // state right after saving, before any print: chkWasPaid is false for all four, print
            // is visible but disabled, move delivery is never visible; against waiter4, waiter3
            // differs only in createNewPaidClosedChecked, move enabled and close-without-open
            // visible, all false here.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: true,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: false,
                chkWasPaid: false,

                isMoveDeliveryButtonEnabled: false,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: false,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            // lock ends waiter3's turn; the next OpenPersonalSession starts from the screen lock
            // leaves, with no explicit navigation to login.
            deliveryEditView.Delivery_btnLockClick();

            PersonalSession.OpenPersonalSession(waiter4);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // waiter4 expects createNewPaidClosedChecked true, move delivery enabled though still
            // invisible, and close-without-open visible but disabled.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: true,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: true,
                chkWasPaid: false,

                isMoveDeliveryButtonEnabled: true,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: true,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();

            PersonalSession.OpenPersonalSession(waiter5);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // waiter5's expectations match waiter4's flag for flag.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: true,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: true,
                chkWasPaid: false,

                isMoveDeliveryButtonEnabled: true,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: true,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();

            PersonalSession.OpenPersonalSession(waiter6);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // waiter6 repeats waiter3's flags except that create-new-paid-closed is expected
            // disabled, so every enabled and checked flag is false for this user.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: false,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: false,
                chkWasPaid: false,

                isMoveDeliveryButtonEnabled: false,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: false,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();

            // под админом печатаем доставку
            UserLogin.LoginByCard(admin);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            // printing is the first change to the saved delivery; the waiter blocks after it show
            // which flags react to a printed delivery.
            deliveryEditView.PrintDelivery(1);
            // lock from the list, then force the login view so the next LoginByCard starts on it.
            ViewManager.ForceNavigateToDeliveriesListView().Delivery_btnLockClick();
            ViewManager.ForceNavigateToLoginView();

            UserLogin.LoginByCard(waiter3);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // waiter3's expectations after printing are identical to the first round.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: true,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: false,
                chkWasPaid: false,

                isMoveDeliveryButtonEnabled: false,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: false,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();
            ViewManager.ForceNavigateToLoginView();

            UserLogin.LoginByCard(waiter4);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // the only changes for waiter4 since the first round: chkWasPaid is now true and
            // createNewPaidClosedChecked is now false, after the admin's print.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: true,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: false,
                chkWasPaid: true,

                isMoveDeliveryButtonEnabled: true,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: true,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();
            ViewManager.ForceNavigateToLoginView();

            UserLogin.LoginByCard(waiter5);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // waiter5 again mirrors waiter4, chkWasPaid true included.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: true,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: false,
                chkWasPaid: true,

                isMoveDeliveryButtonEnabled: true,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: true,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();
            ViewManager.ForceNavigateToLoginView();

            UserLogin.LoginByCard(waiter6);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // waiter6 is unchanged by printing; chkWasPaid stays false for this user.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: false,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: false,
                chkWasPaid: false,

                isMoveDeliveryButtonEnabled: false,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: false,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();

            // под админом готовим доставку
            UserLogin.LoginByCard(admin);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            // cooking is the next admin step; the rounds that follow check whether the
            // printed-state flags survive it.
            deliveryEditView.CookedDelivery();
            ViewManager.ForceNavigateToDeliveriesListView().Delivery_btnLockClick();
            ViewManager.ForceNavigateToLoginView();

            UserLogin.LoginByCard(waiter3);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // waiter3 keeps the same expectations through created, printed and cooked stages.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: true,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: false,
                chkWasPaid: false,

                isMoveDeliveryButtonEnabled: false,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: false,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();
            ViewManager.ForceNavigateToLoginView();

            UserLogin.LoginByCard(waiter4);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // chkWasPaid is expected false again for waiter4 although it was true after printing,
            // and createNewPaidClosedChecked stays false.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: true,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: false,
                chkWasPaid: false,

                isMoveDeliveryButtonEnabled: true,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: true,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();
            ViewManager.ForceNavigateToLoginView();

            UserLogin.LoginByCard(waiter5);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // waiter5 once more matches waiter4 exactly.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: true,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: false,
                chkWasPaid: false,

                isMoveDeliveryButtonEnabled: true,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: true,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();
            ViewManager.ForceNavigateToLoginView();

            UserLogin.LoginByCard(waiter6);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryEditView.CheckDeliveryNotEditableCustomerFields();
            // waiter6's flags are the same in all three edit-view stages.
            deliveryEditView.DeliveryEditCheckButtons(
                isCreateNewPaidClosedButtonEnabled: false,
                isCreateNewPaidClosedButtonVisible: false,
                createNewPaidClosedChecked: false,
                chkWasPaid: false,

                isMoveDeliveryButtonEnabled: false,
                isPrintButtonEnabled: false,
                isCloseWithoutOpenButtonEnabled: false,

                isChoosePartialPaymentButtonVisible: true,
                isOpenWithoutCloseButtonVisible: true,
                isOpenAndCloseButtonVisible: true,
                isPrintButtonVisible: true,
                isMoveDeliveryButtonVisible: false,
                isCloseWithoutOpenButtonVisible: false,
                isChoosePartialPaymentButtonChecked: false,
                isPartialPaymentChangeButtonVisible: true);

            deliveryEditView.Delivery_btnLockClick();

            // под админом отправляем доставку
            UserLogin.LoginByCard(admin);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            // SendDelivery(true, false) moves the delivery on; from here opening it lands on the
            // closed-order view instead of the edit view.
            deliveryEditView.SendDelivery(true, false);
            ViewManager.ForceNavigateToDeliveriesListView().Delivery_btnLockClick();
            ViewManager.ForceNavigateToLoginView();

            UserLogin.LoginByCard(waiter3);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            // WaitForNavigate<IDeliveryOrderClosedView> both waits for that screen and yields the
            // view object the next three waiter sessions reuse.
            var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            // DeliveryClosedCheckButtons takes 18 positional flags in the order that extension
            // defines; positions 9 to 12 and 16 to 18 are true for all four waiters at this stage,
            // and for waiter3 nothing else is.
            deliveryClosedView.DeliveryClosedCheckButtons(
                false, false, false, false,
                false, false, false, false,
                true, true, true, true, false, false, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            // from here every waiter turn is preceded by an explicit ForceNavigateToLoginView
            // before the card login.
            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter4);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            // waiter4 adds positions 1, 4 and 14 to the shared set; waiter5 expects exactly the
            // same.
            deliveryClosedView.DeliveryClosedCheckButtons(
                true, false, false, true,
                false, false, false, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter5);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            deliveryClosedView.DeliveryClosedCheckButtons(
                true, false, false, true,
                false, false, false, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter6);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            // waiter6 repeats waiter3's 18 flags for this stage.
            deliveryClosedView.DeliveryClosedCheckButtons(
                false, false, false, false,
                false, false, false, false,
                true, true, true, true, false, false, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            UserLogin.LoginByCard(admin);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            // second send, from the closed view and with the two flags reversed; afterwards
            // position 14 is expected true for all four waiters.
            deliveryClosedView.SendDelivery(false, true);
            // the navigation result is dropped and lock is pressed through the list reference
            // captured at the start of the test.
            ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter3);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            // reassigned after the second send, and this reference serves every check to the end
            // of the test.
            deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            deliveryClosedView.DeliveryClosedCheckButtons(
                false, false, false, false,
                false, false, false, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter4);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            // against the first send, waiter4 loses position 4 and gains position 7, with 1 and 14
            // still set; waiter5 expects the same.
            deliveryClosedView.DeliveryClosedCheckButtons(
                true, false, false, false,
                false, false, true, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter5);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            deliveryClosedView.DeliveryClosedCheckButtons(
                true, false, false, false,
                false, false, true, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter6);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            // waiter6 also gains position 7 and keeps 14, but still lacks position 1.
            deliveryClosedView.DeliveryClosedCheckButtons(
                false, false, false, false,
                false, false, true, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            UserLogin.LoginByCard(admin);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            // DeliveredDelivery is called on the closed-order view under admin, then the list is
            // shown and locked.
            deliveryClosedView.DeliveredDelivery();
            ViewManager.ForceNavigateToDeliveriesListView();
            deliveryListView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter3);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            // the awaited view is used only for the field check; buttons are then checked on the
            // reference saved after the second send.
            ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CheckDeliveryNotEditableCustomerFields();
            deliveryClosedView.DeliveryClosedCheckButtons(
                false, false, false, false,
                false, false, false, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter4);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            // waiter4 is unchanged from the second-send stage: positions 1, 7 and 14 on top of the
            // shared set.
            deliveryClosedView.DeliveryClosedCheckButtons(
                true, false, false, false,
                false, false, true, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter5);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            // after delivery, waiter5 and waiter6 gain position 6 on top of their previous flags,
            // while waiter3 and waiter4 stay as they were.
            deliveryClosedView.DeliveryClosedCheckButtons(
                true, false, false, false,
                false, true, true, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter6);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            deliveryClosedView.DeliveryClosedCheckButtons(
                false, false, false, false,
                false, true, true, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            // под админом закрываем доставку
            UserLogin.LoginByCard(admin);
            ViewManager.ForceNavigateToDeliveriesListView().OpenDelivery(deliveryNumber);
            // closing returns to the list, awaited as IDeliveriesListView before lock.
            deliveryClosedView.CloseDelivery();
            ViewManager.WaitForNavigate<IDeliveriesListView>().Delivery_btnLockClick();
            ViewManager.ForceNavigateToLoginView();

            UserLogin.LoginByCard(waiter3);
            // each waiter ticks chkShowClosed again in their own session before OpenDelivery looks
            // the now closed delivery up by number.
            ViewManager.ForceNavigateToDeliveriesListView().chkShowClosed.IsChecked = true;

            // opens through the list reference from the start of the test, not through the value
            // just navigated to.
            deliveryListView.OpenDelivery(deliveryNumber);
            ViewManager.WaitForNavigate<IDeliveryOrderClosedView>().CheckDeliveryNotEditableCustomerFields();
            // after closing, position 7 is false for everyone; waiter3 keeps only the shared set
            // plus 14.
            deliveryClosedView.DeliveryClosedCheckButtons(
                false, false, false, false,
                false, false, false, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter4);
            ViewManager.ForceNavigateToDeliveriesListView().chkShowClosed.IsChecked = true;

            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            // waiter4 keeps position 1 as well as 14.
            deliveryClosedView.DeliveryClosedCheckButtons(
                true, false, false, false,
                false, false, false, false,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter5);
            ViewManager.ForceNavigateToDeliveriesListView().chkShowClosed.IsChecked = true;

            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            // waiter5 and waiter6 now expect position 8 true instead of 6 and 7; waiter5 also
            // keeps position 1.
            deliveryClosedView.DeliveryClosedCheckButtons(
                true, false, false, false,
                false, false, false, true,
                true, true, true, true, false, true, false, true, true, true);

            deliveryClosedView.Delivery_btnLockClick();

            ViewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(waiter6);
            ViewManager.ForceNavigateToDeliveriesListView().chkShowClosed.IsChecked = true;

            deliveryListView.OpenDelivery(deliveryNumber);
            deliveryClosedView.CheckDeliveryNotEditableCustomerFields();
            deliveryClosedView.DeliveryClosedCheckButtons(
                false, false, false, false,
                false, false, false, true,
                true, true, true, true, false, true, false, true, true, true);

            // the final lock ends the test with the delivery closed; nothing here reopens or
            // removes it.
            deliveryClosedView.Delivery_btnLockClick();
        }
    }
}
