using System.Collections.Generic;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Common;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Delivery
{
    /// <summary>
    /// UI tests for pickup deliveries; each test opens the cafe session as admin first, so they do
    /// not depend on run order for that.
    /// </summary>
    [TestFixture]
    public sealed class DeliverySelfService : AutotestBase
    {
        private readonly User admin = Users.Admin;

        [Test(Description = "Самовывозная доставка на нового клиента. Проверка активности полей и кнопок.")]
        public void DeliverySelfServiceActiveButtonsAndFields()
        {
            CafeSession.OpenCafeSession(admin);

            // Параметры
            var nomenclature = NomenclatureItems.Salad;
            var orderType = OrderTypes.DeliverySelfService;

            // Открываем операционную страницу с модулем доставки
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //Деактивируем виртуальную клавиатуру для ускорения работы теста
            deliveriesListView.chkKeyboard.IsChecked = false;

            //  Переходим в создание новой доставки
            var deliveryEditView = deliveriesListView.CreatePickupDelivery(null);
            // The number is captured now because the edit view is reopened from the list by it.
            var deliveryNumber = deliveryEditView.Model.Number;

            //Проверка недоступности доставки
            deliveryEditView.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditView.Model.Status, DeliveryStatus.New, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryEditView.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");
            // Before any product or customer data is added, the delivery fields are expected to be
            // inactive.
            deliveryEditView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.INaCTIVE);

            //Добавление позиций в заказ
            deliveryEditView.AddProducts(new[] { nomenclature });
            // The sum is captured once the product is added: the payment must match this amount.
            var deliveryAmount = deliveryEditView.Model.Order.Sum;

            // Required customer fields must be filled for the delivery fields to become active in
            // the next check.
            deliveryEditView.SetRandomRequiredCustomerProperties();

            //Проверка доступности доставки
            deliveryEditView.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditView.Model.Status, DeliveryStatus.New, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryEditView.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");
            deliveryEditView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.ACTIVE);

            // Сохраняем доставку (без закрытия и печати)
            deliveryEditView.SaveDelivery(false);
            // Saving leaves the edit view, so the delivery is reopened by number before its state
            // is read.
            deliveriesListView.OpenDelivery(deliveryNumber);

            // Проверяем, что после сохранения заказа на сервере кнопка "Сохранить заказ" недоступна (расписка не печаталась).
            Assert.AreEqual(deliveryEditView.Model.Status, DeliveryStatus.New, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryEditView.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");
            // After saving, the status is still New and the Save button is expected to be
            // unavailable until a receipt is printed.
            deliveryEditView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.SAVE);
            
            // Жмем "Печать" (без закрытия и сохранения)
            deliveryEditView.PrintDelivery(1);
            // Printing also leaves the edit view, so the delivery is reopened again.
            deliveriesListView.OpenDelivery(deliveryNumber);

            // Проверяем, перешли на нужный экран, и после печати кнопка "Печать недоступна"
            deliveryEditView.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditView.Model.Status, DeliveryStatus.New, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryEditView.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");
            deliveryEditView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.PRINT);

            // Marking the delivery as cooked leaves the status at New; only the set of available
            // buttons changes.
            deliveryEditView.CookedDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Проверяем, перешли на нужный экран, и после приготовления кнопка "Приготовлено" недоступна
            deliveryEditView.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryEditView.Model.Status, DeliveryStatus.New, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryEditView.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");
            deliveryEditView.CheckDeliveryActiveFields(DeliveryCommon.NewDeliveryState.COOK);
            
            // Закрываем доставку (Оплата).
            deliveryEditView.CloseDelivery();
            // The full captured sum is paid, so the order can close and move to the closed list.
            ViewManager.WaitForNavigate<IPaymentView>().PayOrderFast(true, deliveryAmount, 0, 0);

            // переход к списку доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();

            // Включаем отображение закрытых
            deliveriesListView.chkShowClosed.IsChecked = true;

            // Выбираем нашу доставку для проверки экрана закрытой доставки
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Closed deliveries appear in the list only with the closed filter on, and they open
            // in a separate read-only view.
            var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            // Проверяем экран закрытой доставки.
            deliveryOrderClosedView.OpenDeliveryDataTab();
            Assert.AreEqual(deliveryOrderClosedView.Model.Status, DeliveryStatus.Closed, "Проверка статуса доставки");
            Assert.AreEqual(orderType.Name, deliveryOrderClosedView.Model.OrderType.Name, "Проверка: тип заказ = самовывоз.");
            deliveryOrderClosedView.DelCheckActiveFieldsClosed(DeliveryStatus.Closed);
            // Leaving the closed view returns the terminal to a neutral screen for the next test.
            deliveryOrderClosedView.ExitFromDelivery(false);
        }

        /// <summary>
        /// Same flow for an existing customer, driven through list status changes instead of
        /// edit-view buttons.
        /// </summary>
        [Test(Description = "Создание доставки на существующего клиента. Самовывоз")]
        public void SimplePickupDelivery()
        {
            // Открываем кафе
            CafeSession.OpenCafeSession(admin);

            // Параметры
            var client = DeliveryClients.PetrSergeevich;
            var nomenclature = NomenclatureItems.Salad;
            var orderType = OrderTypes.DeliverySelfService;

            // Получаем необходимые представления
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            // Сохраняем доставку и индекс доставки
            var deliveryEdit = deliveriesListView.CreateDelivery(client.Name, new List<NomenclatureItem> { nomenclature });
            var index = deliveryEdit.Model.Number;
            var deliveryAmount = deliveryEdit.Model.Order.Sum;

            // Wait for data loading
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.Guests[0].Name, deliveryEdit.GetClientFullName(client), "Проверка полного имени клиента");
            WaitHelper.WaitForEquals(() => deliveryEdit.Model.Order.Items[0].Name, nomenclature.Name, "Проверка имени блюда");

            // Выбор типа доставки
            deliveryEdit.ChoiceDeliveryType(orderType);
            deliveryEdit.SaveDelivery(false);

            // Проводим доставку по статусам перед закрытием
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // The status steps are applied in this order; the last step leads to the payment
            // screen awaited next.
            deliveriesListView.ChangeDeliveryStatus(new[] { DeliveryStatus.New, DeliveryStatus.Ready }, index, orderType);
            ViewManager.WaitForNavigate<IPaymentView>().PayOrderFast(true, deliveryAmount, 0, 0);

            // Переходим в "Дополнительные операции" для установки фильтра на "Показать закрытые" в дальнейших тестах при следующем переходе в представление доставки
            ViewManager.ForceNavigateToAdditionalOperationsView();
        }
    }
}
