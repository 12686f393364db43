/*
 * End-to-end UI tests that drive a delivery through its whole lifecycle and check that manual
 * discounts, increases, automatic and category discounts, and discount cards change the order
 * total by the expected percentage. Each test opens a cafe session as the admin user and creates a
 * delivery from the deliveries list. It keeps the delivery's number and reopens the delivery by
 * that number after each save, print, send and close step, comparing the total against the same
 * formula every time. Expected totals take item prices and each discount or increase Value as a
 * percent of 100, and several percents are summed rather than compounded. Every test ends by
 * unchecking the show-closed filter it turned on to find the closed delivery.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Discounts;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.RestaurantGuest;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Delivery
{
    /// <summary>
    /// Each test creates its own delivery and, where needed, its own guest. The show-closed
    /// checkbox is the only list state the tests change, and each test resets it at the end.
    /// </summary>
    [TestFixture]
    public sealed class DeliveryWithDiscount : AutotestBase
    {
        /// <summary>
        /// Shared by every test to open the cafe session. It is readonly, so no test can swap the
        /// user for the tests that run after it.
        /// </summary>
        private readonly User admin = Users.Admin;

        /// <summary>
        /// 2643418 Оплата доставки с ручной скидкой
        /// </summary>
        [Test(Description = "Оплата доставки с ручной скидкой")]
        public void DeliverySimpleDiscount()
        {
            // Opened first in every test; all later navigation happens inside this session.
            CafeSession.OpenCafeSession(admin);

            var client = DeliveryClients.PetrSergeevich;

            var salad = NomenclatureItems.Salad;

            var buterbrod = NomenclatureItems.Buterbrod;

            var DiscountTen = Discounts.DiscountTen;

            // Forces the deliveries list into view whatever screen was showing before. The same
            // list reference is reused for every reopen in this test.
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            // Creates the delivery for the named client with both items already in the order. The
            // returned edit view is reused for every later check, including after the delivery is
            // reopened from the list.
            var deliveryEdit = deliveriesListView.CreateDelivery(client.Name, new List<NomenclatureItem>() { salad, buterbrod });

            // Read right after creation. This number is the only key used later to reopen this
            // delivery from the list.
            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.OpenDeliveryOrderTab();

            // First pass: choosing the discount brings up a permission popup. Cancelling it and
            // then confirming the discount popup must leave the total unchanged.
            deliveryEdit.btnDiscounts.Click();
            var discountPopup = ViewManager.WaitForNavigate<IDiscountsPopup>();
            // The discount is matched by name in the popup's list of available items.
            discountPopup.lstAvailableItems.Click(x => x.Name == DiscountTen.Name);
            var permissionPopup = ViewManager.WaitForNavigate<IPermissionPopup>();
            permissionPopup.btnCancel.Click();
            // OK is pressed on the discount popup even though permission was refused, so the check
            // below also covers confirming a popup with nothing granted.
            discountPopup.btnOK.Click();

            // The expected value is the plain sum of the two prices, so a discount applied despite
            // the cancelled permission makes this wait fail.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                salad.Price + buterbrod.Price,
                "Проверяем что скидка не применилась",
                testName: "DeliverySimpleDiscount");

            // Second pass: the helper applies the same discount properly. It takes named lists of
            // discounts and increases, and only discounts are passed here.
            deliveryEdit.AddDiscounts(discounts: new List<Discount> { DiscountTen });

            // The percent comes off the sum. For example, prices of 120 and 80 with a Value of 10
            // give 200 * 90 / 100 = 180.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (salad.Price + buterbrod.Price) * (100 - DiscountTen.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleDiscount");

            // Saving and then reopening by number checks that the discount was stored with the
            // delivery, not only shown on the unsaved screen.
            deliveryEdit.SaveDelivery(false);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (salad.Price + buterbrod.Price) * (100 - DiscountTen.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleDiscount");

            // Once the delivery is sent, reopening it brings up a closed-order view instead of the
            // edit view. From here on the checks read that view's model.
            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            deliveriesListView.OpenDelivery(deliveryN);

            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (salad.Price + buterbrod.Price) * (100 - DiscountTen.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleDiscount");

            // After closing, the test waits for the list before touching its checkbox. The closed
            // delivery can be opened again only once closed deliveries are shown.
            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            // The closed delivery is reached only with this filter on, so the last check depends
            // on setting it before the reopen.
            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (salad.Price + buterbrod.Price) * (100 - DiscountTen.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleDiscount");

            // Leaves the closed view without further changes to the order. The filter is switched
            // back off after that.
            deliveryOrderClosed.ExitFromDelivery();

            // The box is unchecked so it is not left checked for whatever runs next.
            deliveriesListView.chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// 2653889 Оплата доставки с ручной 100% скидкой
        /// </summary>
        [Test(Description = "Оплата доставки с ручной 100% скидкой")]
        public void DeliverySimpleDiscount100()
        {
            CafeSession.OpenCafeSession(admin);

            var client = DeliveryClients.PetrSergeevich;

            var salad = NomenclatureItems.Salad;

            var buterbrod = NomenclatureItems.Buterbrod;

            // If this discount's Value is 100, every expected total below is sum * 0 / 100 = 0, so
            // the delivery goes through print, send and close at zero.
            var discount = Discounts.DiscountOneHundred;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            // Same client and items as the first test, so the only difference in the checks is the
            // discount used.
            var deliveryEdit = deliveriesListView.CreateDelivery(client.Name, new List<NomenclatureItem>() { salad, buterbrod });

            int deliveryN = deliveryEdit.Model.Number;

            // The discount is applied directly through the helper, with no cancelled-permission
            // pass first.
            deliveryEdit.AddDiscounts(discounts: new List<Discount> { discount });

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (salad.Price + buterbrod.Price) * (100 - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleDiscount100");

            deliveryEdit.SaveDelivery(false);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (salad.Price + buterbrod.Price) * (100 - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleDiscount100");

            // Printing is followed by a reopen and a check, so the total must survive the print
            // step as well as the save.
            deliveryEdit.PrintDelivery(deliveryN);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (salad.Price + buterbrod.Price) * (100 - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleDiscount100");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            deliveriesListView.OpenDelivery(deliveryN);

            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (salad.Price + buterbrod.Price) * (100 - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleDiscount100");

            // Closing happens straight after the send check. Unlike the increase test, there is no
            // delivered step in between.
            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (salad.Price + buterbrod.Price) * (100 - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleDiscount100");

            deliveryOrderClosed.ExitFromDelivery();

            deliveriesListView.chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// 2655029 Оплата доставки с ручной надбавкой
        /// </summary>
        [Test(Description = "Оплата доставки с ручной надбавкой")]
        public void DeliverySimpleIncrease()
        {
            CafeSession.OpenCafeSession(admin);

            var potatoes = NomenclatureItems.MashedPotatoes;

            var shashlik = NomenclatureItems.Shashlik;

            var increase = Increases.IncreaseSixty;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            // Created with no client and no items. Products and the required customer fields are
            // filled in separately below.
            var deliveryEdit = deliveriesListView.CreateDelivery();

            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.AddProducts(new[] { potatoes, shashlik });

            // Random values for the required customer fields. The test never checks them.
            deliveryEdit.SetRandomRequiredCustomerProperties();

            // The discounts button is clicked only after switching to the order tab, the same
            // order of steps as in the first test.
            deliveryEdit.OpenDeliveryOrderTab();
            deliveryEdit.btnDiscounts.Click();

            var popup = ViewManager.WaitForNavigate<IDiscountsPopup>();
            // Increases are picked from the same available-items list as discounts, matched by
            // name.
            popup.lstAvailableItems.Click(x => x.Name == increase.Name);

            var permission = ViewManager.WaitForNavigate<IPermissionPopup>();
            permission.btnCancel.Click();
            popup.btnOK.Click();

            // After the cancelled permission, the total must still equal the plain sum of both
            // prices.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                shashlik.Price + potatoes.Price,
                "Проверяем что скидка не применилась",
                testName: "DeliverySimpleIncrease");

            // Passed through the increases parameter; the discounts list is left unset.
            deliveryEdit.AddDiscounts(increases: new List<Increase> { increase });

            // An increase adds its percent. For example, prices of 300 and 100 with a Value of 60
            // give 400 * 160 / 100 = 640.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 + increase.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleIncrease");

            deliveryEdit.SaveDelivery(false);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 + increase.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleIncrease");

            deliveryEdit.PrintDelivery(deliveryN);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 + increase.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleIncrease");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            // Reopening after the send shows the closed-order view, which is awaited before its
            // model is read.
            deliveriesListView.OpenDelivery(deliveryN);

            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 + increase.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleIncrease");

            // Only this test marks the delivery as delivered before closing it. It then checks the
            // total again after reopening from that state.
            deliveryOrderClosed.DeliveredDelivery();

            deliveriesListView.OpenDelivery(deliveryN);

            // The return value is not kept; the check below reads through the closed-view
            // reference obtained after sending.
            ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 + increase.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleIncrease");

            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 + increase.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySimpleIncrease");

            deliveryOrderClosed.ExitFromDelivery();

            deliveriesListView.chkShowClosed.IsChecked = false;
        }
            
        /// <summary>
        /// 2649498 Оплата доставки со скидкой и надбавкой- комбинирование разрешено
        /// </summary>
        [Test(Description = "Оплата доставки со скидкой и надбавкой- комбинирование разрешено")]
        public void DeliveryDiscountAndIncrease()
        {
            CafeSession.OpenCafeSession(admin);

            var potatoes = NomenclatureItems.MashedPotatoes;

            var shashlik = NomenclatureItems.Shashlik;

            var increase = Increases.IncreaseSixty;

            var discount = Discounts.DiscountTen;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            // Same setup as the increase test: an empty delivery, then products and random
            // customer fields.
            var deliveryEdit = deliveriesListView.CreateDelivery();

            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.AddProducts(new[] { potatoes, shashlik });

            deliveryEdit.SetRandomRequiredCustomerProperties();

            // Both lists go in one call, discounts first and increases second, matching the
            // parameter types the helper is called with elsewhere.
            deliveryEdit.AddDiscounts(new List<Discount> { discount }, new List<Increase> { increase });

            // The increase and discount percents are netted before they are applied. With Values
            // of 60 and 10 the total is base * 150 / 100, not base * 1.6 * 0.9 = base * 1.44.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 + increase.Value - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryDiscountAndIncrease");

            // There is no save step here. The delivery is printed and then reopened by number
            // straight away.
            deliveryEdit.PrintDelivery(deliveryN);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 + increase.Value - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryDiscountAndIncrease");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            deliveriesListView.OpenDelivery(deliveryN);

            // From here on the checks read the closed-order view rather than the edit view.
            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 + increase.Value - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryDiscountAndIncrease");

            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 + increase.Value - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryDiscountAndIncrease");

            deliveryOrderClosed.ExitFromDelivery();

            deliveriesListView.chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// 2649552 Оплата доставки с несколькими ручными скидками - комбинирование разрешено
        /// </summary>
        [Test(Description = "Оплата доставки с несколькими ручными скидками - комбинирование разрешено")]
        public void DeliveryCombinedDiscountYes()
        {
            CafeSession.OpenCafeSession(admin);

            var potatoes = NomenclatureItems.MashedPotatoes;

            var shashlik = NomenclatureItems.Shashlik;

            var discByRest = Discounts.DiscountTen;

            var discByPizza = Discounts.DiscountFifteen;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            // Created empty; the two products and the customer fields are added before any
            // discount.
            var deliveryEdit = deliveriesListView.CreateDelivery();

            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.AddProducts(new[] { potatoes, shashlik });

            deliveryEdit.SetRandomRequiredCustomerProperties();

            // Both discounts are passed in a single list, in one call.
            deliveryEdit.AddDiscounts(new List<Discount> { discByRest, discByPizza });

            // The two percents are added, not compounded. Values of 10 and 15 give 75 percent of
            // the base, while applying them one after the other would give 76.5 percent.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 - (discByRest.Value + discByPizza.Value)) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCombinedDiscountYes");

            deliveryEdit.PrintDelivery(deliveryN);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 - (discByRest.Value + discByPizza.Value)) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCombinedDiscountYes");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            deliveriesListView.OpenDelivery(deliveryN);

            // The same summed-percent formula is expected again after the send.
            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 - (discByRest.Value + discByPizza.Value)) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCombinedDiscountYes");

            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 - (discByRest.Value + discByPizza.Value)) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCombinedDiscountYes");

            deliveryOrderClosed.ExitFromDelivery();

            deliveriesListView.chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// 2653962 Оплата доставки с 3 ручными скидками: 2 НЕкомбинируемые + 1 комбинируемая
        /// </summary>
        [Test(Description = "Оплата доставки с 3 ручными скидками: 2 НЕкомбинируемые + 1 комбинируемая")]
        public void DeliveryCombinedDiscountNo()
        {
            CafeSession.OpenCafeSession(admin);

            var potatoes = NomenclatureItems.MashedPotatoes;

            var shashlik = NomenclatureItems.Shashlik;

            var discByRest = Discounts.DiscountTen;

            var discByPizza = Discounts.NonCombinableDiscountTwenty;

            var discByCafe = Discounts.NonCombinableDiscountTwentyTwo;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            var deliveryEdit = deliveriesListView.CreateDelivery();

            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.AddProducts(new[] { potatoes, shashlik });

            deliveryEdit.SetRandomRequiredCustomerProperties();

            // All three discounts are submitted together in one list.
            deliveryEdit.AddDiscounts(new List<Discount> { discByRest, discByPizza, discByCafe});

            // Only discByRest and discByCafe enter the expected total. discByPizza is submitted
            // but its Value appears nowhere in the formula, so the check passes only if its
            // percent is not part of the total.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 - (discByRest.Value + discByCafe.Value)) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCombinedDiscountNo");

            deliveryEdit.PrintDelivery(deliveryN);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 - (discByRest.Value + discByCafe.Value)) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCombinedDiscountNo");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            deliveriesListView.OpenDelivery(deliveryN);

            // The closed view must show the same reduced total, still without discByPizza's
            // percent.
            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 - (discByRest.Value + discByCafe.Value)) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCombinedDiscountNo");

            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (shashlik.Price + potatoes.Price) * (100 - (discByRest.Value + discByCafe.Value)) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCombinedDiscountNo");

            deliveryOrderClosed.ExitFromDelivery();

            deliveriesListView.chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// 2653981 Оплата доставки с категориальной скидкой
        /// </summary>
        [Test(Description = "Оплата доставки с категориальной скидкой")]
        public void DeliveryCategorialDiscount()
        {
            CafeSession.OpenCafeSession(admin);

            var bread = NomenclatureItems.Bread;

            var draniki = NomenclatureItems.Draniki;

            var PizzaDiscount = Discounts.PizzaDiscount;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            var deliveryEdit = deliveriesListView.CreateDelivery();

            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.SetRandomRequiredCustomerProperties();

            // Products are added after the customer fields here, the reverse of the order used in
            // the increase and combined-discount tests.
            deliveryEdit.AddProducts(new[] { bread, draniki });

            // A single discount is applied. The formula below shows it affects only part of the
            // order.
            deliveryEdit.AddDiscounts(new List<Discount> { PizzaDiscount });

            // Because of operator precedence, only the draniki price is reduced and bread is added
            // at full price. For example, bread at 50, draniki at 200 and a Value of 25 give 50 +
            // 200 * 75 / 100 = 200.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                bread.Price + draniki.Price * (100 - PizzaDiscount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCategorialDiscount");

            deliveryEdit.PrintDelivery(deliveryN);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                bread.Price + draniki.Price * (100 - PizzaDiscount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCategorialDiscount");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            deliveriesListView.OpenDelivery(deliveryN);

            // The partly discounted total must carry over unchanged into the closed-order view.
            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                bread.Price + draniki.Price * (100 - PizzaDiscount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCategorialDiscount");

            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                bread.Price + draniki.Price * (100 - PizzaDiscount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryCategorialDiscount");

            deliveryOrderClosed.ExitFromDelivery();

            deliveriesListView.chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// 2653982 Оплата доставки с автоматической скидкой для отделения
        /// </summary>
        [Test(Description = "Оплата доставки с автоматической скидкой для отделения")]
        public void DeliveryAutoBarDiscount()
        {
            CafeSession.OpenCafeSession(admin);

            var dishForBar = NomenclatureItems.DishForBar;

            var barDiscount = Discounts.BarDiscountFifteenPercents;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            var deliveryEdit = deliveriesListView.CreateDelivery();

            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.SetRandomRequiredCustomerProperties();

            // The test adds no discount itself, so the order total must already reflect
            // barDiscount once the item is in the order.
            deliveryEdit.AddProducts(new[] { dishForBar });

            // The expected value is the single item's price reduced by the discount percent. For
            // example, 300 with a Value of 15 gives 300 * 85 / 100 = 255.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                dishForBar.Price * (100 - barDiscount.Value) /100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryAutoBarDiscount");

            deliveryEdit.PrintDelivery(deliveryN);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                dishForBar.Price * (100 - barDiscount.Value)/ 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryAutoBarDiscount");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            deliveriesListView.OpenDelivery(deliveryN);

            // Even though no discount was added by hand, the closed order must keep the reduced
            // total.
            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                dishForBar.Price * (100 - barDiscount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryAutoBarDiscount");

            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                dishForBar.Price * (100 - barDiscount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliveryAutoBarDiscount");

            deliveryOrderClosed.ExitFromDelivery();

            deliveriesListView.chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// 2469329 Добавление скидки прокаткой карты
        /// </summary>
        [Test(Description = "Добавление скидки прокаткой карты")]
        public void DeliverySlideCard()
        {
            CafeSession.OpenCafeSession(admin);

            // The card is taken by index from the discount's own card list, so the card and the
            // expected percent come from the same data entry. The list must hold at least nine
            // cards.
            var card = Discounts.DiscountFifty.Cards[8];

            var discount = Discounts.DiscountFifty;

            // Two fixed items; their prices make up the base of the expected sum.
            var bors = NomenclatureItems.Borscht;

            var potatoes = NomenclatureItems.MashedPotatoes;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            var deliveryEdit = deliveriesListView.CreateDelivery();

            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.SetRandomRequiredCustomerProperties();

            deliveryEdit.AddProducts(new[] { bors, potatoes });
                        
            // Only the card number is passed, with no discount object, so the percent that gets
            // applied comes from the card.
            deliveryEdit.AddDiscounts(cardToSlide:card.Num);

            // Computed once and reused by all four checks, since none of its inputs change during
            // the test. For example, prices of 100 and 60 with a Value of 50 give 160 * 50 / 100 =
            // 80.
            decimal sum = (bors.Price + potatoes.Price) * (100 - discount.Value) / 100;

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                sum,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySlideCard");

            deliveryEdit.PrintDelivery(deliveryN);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                sum,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySlideCard");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            deliveriesListView.OpenDelivery(deliveryN);

            // Reading the closed view's model checks that the card discount survived the send.
            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                sum,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySlideCard");

            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                sum,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySlideCard");

            deliveryOrderClosed.ExitFromDelivery();

            deliveriesListView.chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// 2849383	Добавление скидки прокаткой карты на экране редактирования доставки
        /// </summary>
        [Test(Description = "Добавление скидки прокаткой карты на экране редактирования доставки")]
        public void DeliverySlideDiscountCard()
        {
            CafeSession.OpenCafeSession(admin);

            // Same card index as in the previous test, but the card is applied a different way.
            var card = Discounts.DiscountFifty.Cards[8];
            
            var discount = Discounts.DiscountFifty;

            var salad = NomenclatureItems.Salad;

            var potatoes = NomenclatureItems.MashedPotatoes;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            var deliveryEdit = deliveriesListView.CreateDelivery();

            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.SetRandomRequiredCustomerProperties();

            deliveryEdit.AddProducts( new[] {salad, potatoes});

            // The card is authorised through the card service while the edit screen is open,
            // instead of through the discounts helper.
            SlideCardService.Auth(card.Num);

            // Here the test waits on the equality with a state wait rather than WaitForEquals, so
            // it polls until the card discount shows in the total.
            WaitHelper.WaitForState(() => deliveryEdit.Model.Order.TotalSum == (salad.Price + potatoes.Price) * (100 - discount.Value) / 100,
                "Ждем применения скидки",
                "DeliverySlideDiscountCard");

            deliveryEdit.PrintDelivery(deliveryN);
            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                (salad.Price + potatoes.Price) * (100 - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySlideDiscountCard");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            deliveriesListView.OpenDelivery(deliveryN);

            // After the send, the closed view must keep the card-discounted total.
            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (salad.Price + potatoes.Price) * (100 - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySlideDiscountCard");

            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesListView.chkShowClosed.IsChecked = true;

            deliveriesListView.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                (salad.Price + potatoes.Price) * (100 - discount.Value) / 100,
                "Проверка суммы заказа с учетом скидки",
                testName: "DeliverySlideDiscountCard");

            deliveryOrderClosed.ExitFromDelivery();

            deliveriesListView.chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// 2852183 Скидка по карте клиента доставки и ручная скидка
        /// </summary>
        [Test(Description = "Скидка по карте клиента доставки и ручная скидка")]
        public void DeliveryAddClubDiscAndCustomerDisc()
        {
            CafeSession.OpenCafeSession(admin);

            // The additional-operations view is awaited right after the session opens. The guest
            // is created from it before any delivery exists.
            var addOpPopup = ViewManager.WaitForNavigate<IAdditionalOperationsView>();

            // A fresh Guid in the name keeps each run's guest distinct, so the later search by
            // name and phone matches only this guest.
            string customerName = $"Марина {Guid.NewGuid()}";

            // The phone comes from the same view and forms the second half of the search string.
            string phone = addOpPopup.GetRandomPhone();

            var bigTasty = NomenclatureItems.BigTasty;

            var discountFifty = Discounts.DiscountFifty;

            var discountTen = Discounts.DiscountTen;

            string restCardN = discountTen.Cards[5].Num;

            string customerCardN = discountFifty.Cards[8].Num;

            // Creating the guest leads to a customer search popup, which is cancelled before
            // moving on to the deliveries list.
            addOpPopup.TS_CreateNewGuest().TS_SetGuestProperties(customerName, phone: phone);

            var strSearchPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            strSearchPopup.btnCancel.Click();

            var deliveriesList = ViewManager.ForceNavigateToDeliveriesListView();

            // The client is looked up by name and phone joined with a space.
            var deliveryEdit = deliveriesList.CreateDelivery($"{customerName} {phone}");

            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.SetRandomAddress(false);

            // The card of discountTen is entered in the client info. The total checked next is
            // still the list price, so entering the card does not change the total before saving.
            deliveryEdit.FillDeliveryClientInfo(discountsCard: restCardN);

            deliveryEdit.AddProducts(new[] { bigTasty });

            // PriceInPriceList, not Price, is the expected base in every check of this test.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                bigTasty.PriceInPriceList,
                "Проверка суммы заказа",
                testName: "DeliveryAddClubDiscAndCustomerDisc");

            // The second card, belonging to discountFifty, is slid next. The total is not checked
            // again until after the save.
            SlideCardService.Auth(customerCardN);

            // The save is attempted only once the apply button becomes active after the card
            // slide.
            WaitHelper.WaitForState(() => deliveryEdit.btnApplyOpened.IsActive,
                "Ожидаем доступность кнопки Сохранить",
                "DeliveryAddClubDiscAndCustomerDisc");

            deliveryEdit.SaveDelivery(true);
            deliveriesList.OpenDelivery(deliveryN);

            // After the reopen, both card percents must be applied and summed. For example, a
            // price of 200 with Values of 50 and 10 gives 200 * 40 / 100 = 80.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                bigTasty.PriceInPriceList * (100 - (discountFifty.Value + discountTen.Value)) / 100,
                "Проверка суммы заказа",
                testName: "DeliveryAddClubDiscAndCustomerDisc");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            // Reopening after the send moves the checks to the closed-order view.
            deliveriesList.OpenDelivery(deliveryN);

            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                bigTasty.PriceInPriceList * (100 - (discountFifty.Value + discountTen.Value)) / 100,
                "Проверка суммы заказа",
                testName: "DeliveryAddClubDiscAndCustomerDisc");

            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesList.chkShowClosed.IsChecked = true;

            deliveriesList.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                bigTasty.PriceInPriceList * (100 - (discountFifty.Value + discountTen.Value)) / 100,
                "Проверка суммы заказа",
                testName: "DeliveryAddClubDiscAndCustomerDisc");

            deliveryOrderClosed.ExitFromDelivery();

            deliveriesList.chkShowClosed.IsChecked = false;
        }

        /// <summary>
        /// 2630013	Ввод дисконтной карты старому гостю
        /// </summary>
        [Test(Description = "Ввод дисконтной карты старому гостю")]
        public void DeliveryAddDiscOldCustomer()
        {
            CafeSession.OpenCafeSession(admin);

            var addOpPopup = ViewManager.WaitForNavigate<IAdditionalOperationsView>();

            string customerName = $"ОЛьга {Guid.NewGuid()}";

            string phone = addOpPopup.GetRandomPhone();

            var shashlik = NomenclatureItems.Shashlik;

            var discountTen = Discounts.DiscountTen;
            // Card index 6, which differs from the indices used by the other card tests in this
            // class.
            string cardN = discountTen.Cards[6].Num;

            addOpPopup.TS_CreateNewGuest().TS_SetGuestProperties(customerName, phone: phone);

            var strSearchPopup = ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            strSearchPopup.btnCancel.Click();

            var deliveriesList = ViewManager.ForceNavigateToDeliveriesListView();

            // The new guest is found by name and phone, the same way as in the previous test.
            var deliveryEdit = deliveriesList.CreateDelivery($"{customerName} {phone}");

            int deliveryN = deliveryEdit.Model.Number;

            deliveryEdit.SetRandomAddress(false);

            // The card is entered in the new guest's client info. This test slides no card.
            deliveryEdit.FillDeliveryClientInfo(discountsCard: cardN);

            deliveryEdit.AddProducts(new[] { shashlik});

            // Before saving, the total must still be the undiscounted price.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                shashlik.Price,
                "Проверка суммы заказа",
                testName: "DeliveryAddDiscOldCustomer");

            // Saved with true, as in the previous test, and then reopened by number.
            deliveryEdit.SaveDelivery(true);
            deliveriesList.OpenDelivery(deliveryN);

            // After the save and reopen, the stored total must include the card's discount; it is
            // polled like the other checks, since the reopened view may not have refreshed yet.
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.TotalSum,
                shashlik.Price * (100 - discountTen.Value) / 100,
                "Проверка суммы заказа",
                testName: "DeliveryAddDiscOldCustomer");

            deliveryEdit.SendDelivery(confirmPrint: true, confirmPrintPopup: true);
            deliveriesList.OpenDelivery(deliveryN);

            // The closed view must show the card discount that was stored on save.
            var deliveryOrderClosed = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                shashlik.Price * (100 - discountTen.Value) / 100,
                "Проверка суммы заказа с учетом скидок",
                testName: "DeliveryAddDiscOldCustomer");

            deliveryOrderClosed.CloseDelivery();

            ViewManager.WaitForNavigate<IDeliveriesListView>();

            deliveriesList.chkShowClosed.IsChecked = true;

            deliveriesList.OpenDelivery(deliveryN);

            WaitHelper.WaitForEquals(() => deliveryOrderClosed.Model.TotalSum,
                shashlik.Price * (100 - discountTen.Value) / 100,
                "Проверка суммы заказа с учетом скидок",
                testName: "DeliveryAddDiscOldCustomer");

            deliveryOrderClosed.ExitFromDelivery();

            // The filter is cleared last, as in every other test in this class.
            deliveriesList.chkShowClosed.IsChecked = false;
        }
    }
}
