/*
 * UI tests for how new delivery streets carry a city. Each test logs in as the admin, opens the
 * deliveries list and creates a delivery order, then creates a new street either with a chosen
 * city or without one. The first two tests check that the street search popup shows the street as
 * "name (city)" and that the city stays in the order's address before and after sending. The third
 * test puts the same street name under two cities and checks that searching the deliveries list by
 * city name keeps only the matching order.
 */
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Delivery
{
  /// <summary>
  /// Every test here starts with its own cafe session and leaves the orders it sends closed.
  /// </summary>
  public class DeliveryCity : AutotestBase
  {
    /// <summary>
    /// The one account used by all three tests.
    /// </summary>
    private readonly User admin = Users.Admin;

    [Test(Description = "Создание новой улицы с выбором города")]
    public void CreateStreetWithAnotherCity()
    {
      CafeSession.OpenCafeSession(admin);

      // Random(50) yields 0 to 49, so street names and house numbers differ only slightly from run
      // to run.
      var random = new System.Random();
      string customerName = "Вероника";
      var city = Cities.Kazan;
      var streetName = $"Подберезовикова-Бельского {random.Next(50)}";
      // Expected display name: if random.Next(50) returned 7, this is "Подберезовикова-Бельского 7
      // (" + city.Name + ")".
      string streetWithCity = streetName + $" ({city.Name})";

      var nomenclatureItem = NomenclatureItems.Salad;
      var nomenclatureItemCombo = NomenclatureItems.Buterbrod;

      IDeliveriesListView deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
      IDeliveryEditView deliveryEditView = deliveryListView.CreateDelivery();

      // The city name is passed explicitly here, unlike CreateStreetWithDefaultCity, which omits
      // it.
      deliveryEditView.CreateNewStreet(streetName, city.Name);
      deliveryEditView.FillDeliveryClientInfo(customerName: customerName, phone: deliveryEditView.GetRandomPhone());
      deliveryEditView.btnCustomerAddressSelect.Click();

      var stringSearch = ViewManager.WaitForNavigate<IStringSearchStreetPopup>();
      stringSearch.txtSearchString.Text = streetName;
      // Waits until the search narrows to exactly one street, so reading Items[0] on the next line
      // is only done on a single, unambiguous match.
      WaitHelper.WaitForState(() => stringSearch.lstItems.Items.Count == 1, "Проверяем, что нашлась 1 улица", nameof(CreateStreetWithAnotherCity));
      Assert.AreEqual(streetWithCity, stringSearch.lstItems.Items[0].DisplayName, "Проверяем что в отображении улицы есть город");
      // The popup only serves to check the display name; it is cancelled without picking an item.
      stringSearch.btnCancel.Click();

      // A "1" is appended to the random number, so 23 becomes "231" and 0 becomes "01", and the
      // house number is never empty.
      deliveryEditView.FillDeliveryAddressInfo(houseNumber: $"{random.Next(50)}1");
      deliveryEditView.AddProducts(nomenclatureItem, nomenclatureItemCombo);
      // The number is read before sending so the order can be found and reopened in the list
      // afterwards.
      int number = deliveryEditView.Model.Number;

      StringAssert.Contains(streetName, deliveryEditView.Model.Address.ToString(), "Проверка адреса доставки");
      StringAssert.Contains(city.Name, deliveryEditView.Model.Address.ToString(), "Проверка адреса доставки");

      // After sending, opening the order shows the closed-order view rather than the edit view.
      deliveryEditView.SendDelivery();

      // Проверка данных после отправки заказа
      deliveryListView.OpenDelivery(number);
      // The address is checked again here to confirm the street and city were stored with the sent
      // order, not just shown in the editor.
      var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
      StringAssert.Contains(streetName, deliveryOrderClosedView.Model.Address.ToString(), "Проверка адреса доставки");
      StringAssert.Contains(city.Name, deliveryOrderClosedView.Model.Address.ToString(), "Проверка адреса доставки");

      // Closes the sent order so it does not stay open for later tests.
      deliveryOrderClosedView.CloseDelivery();
    }

    [Test(Description = "Создание новой улицы с городом по умолчанию")]
    public void CreateStreetWithDefaultCity()
    {
      CafeSession.OpenCafeSession(admin);

      var random = new System.Random();
      string customerName = "Евгений Миронов";
      var defaultCity = Cities.Moscow;
      var streetName = $"Гончарова{random.Next(50)}";
      // The expected city comes from Cities.Moscow, because no city is passed to CreateNewStreet
      // below.
      string streetWithDefaultCity = streetName + $" ({defaultCity.Name})";

      var nomenclatureItem = NomenclatureItems.Buterbrod;

      IDeliveriesListView deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
      IDeliveryEditView deliveryEditView = deliveryListView.CreateDelivery();

      // Without a city argument the test expects the street to get the default city, as the next
      // assertions require.
      deliveryEditView.CreateNewStreet(streetName);
      deliveryEditView.FillDeliveryClientInfo(customerName: customerName, phone: deliveryEditView.GetRandomPhone());
      deliveryEditView.btnCustomerAddressSelect.Click();

      var stringSearch = ViewManager.WaitForNavigate<IStringSearchStreetPopup>();
      stringSearch.txtSearchString.Text = streetName;
      WaitHelper.WaitForState(() => stringSearch.lstItems.Items.Count == 1, "Проверяем, что нашлась 1 улица", nameof(CreateStreetWithDefaultCity));
      Assert.AreEqual(streetWithDefaultCity, stringSearch.lstItems.Items[0].DisplayName, "Проверяем что в отображении улицы есть город");
      stringSearch.btnCancel.Click();

      deliveryEditView.FillDeliveryAddressInfo(houseNumber: $"{random.Next(50)}1");
      deliveryEditView.AddProducts(nomenclatureItem);
      int number = deliveryEditView.Model.Number;

      StringAssert.Contains(streetName, deliveryEditView.Model.Address.ToString(), "Проверка улицы в адресе доставки");
      StringAssert.Contains(defaultCity.Name, deliveryEditView.Model.Address.ToString(), "Проверка города в адресе доставки");

      deliveryEditView.SendDelivery();

      // Проверка данных после отправки заказа
      deliveryListView.OpenDelivery(number);
      var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
      StringAssert.Contains(streetName, deliveryOrderClosedView.Model.Address.ToString(), "Проверка улицы в адресе доставки");
      StringAssert.Contains(defaultCity.Name, deliveryOrderClosedView.Model.Address.ToString(), "Проверка города в адресе доставки");

      deliveryOrderClosedView.CloseDelivery();
    }

    [Test(Description = "Поиск по списку доставок по названию города в адресе доставок.")]
    public void StreetSearch()
    {
      CafeSession.OpenCafeSession(admin);

      var random = new System.Random();
      City firstStreetCity = Cities.Kazan;
      // Both orders use this same street name; only the first is tied to firstStreetCity, so the
      // city alone tells them apart in the search.
      string secondStreetName = $"Кирпичникова{random.Next(50)}";

      var nomenclatureItem = NomenclatureItems.Buterbrod;

      //Создание заказа доставки
      IDeliveriesListView deliveryListView = ViewManager.ForceNavigateToDeliveriesListView();
      IDeliveryEditView deliveryEditView = deliveryListView.CreateDelivery();

      deliveryEditView.FillDeliveryClientInfo(customerName: "Маргарита", phone: deliveryEditView.GetRandomPhone());

      deliveryEditView.CreateNewStreet(secondStreetName, firstStreetCity.Name);
      deliveryEditView.FillDeliveryAddressInfo(houseNumber: $"{random.Next(50)}1");
      deliveryEditView.AddProducts(nomenclatureItem);
      int deliveryNumber1 = deliveryEditView.Model.Number;

      // The order is saved but not sent, so it stays editable and appears in the list for the
      // search check.
      deliveryEditView.SaveDelivery();

      //Создание второго заказа
      ViewManager.ForceNavigateToDeliveriesListView();
      // The list reference from the first order is reused for the second one.
      deliveryEditView = deliveryListView.CreateDelivery();

      deliveryEditView.FillDeliveryClientInfo(customerName: "Виктор", phone: deliveryEditView.GetRandomPhone());

      // Same street name as the first order but without a city, so this street gets the default
      // city.
      deliveryEditView.CreateNewStreet(secondStreetName);
      deliveryEditView.FillDeliveryAddressInfo(houseNumber: $"{random.Next(50)}1");
      deliveryEditView.AddProducts(nomenclatureItem);
      int deliveryNumber2 = deliveryEditView.Model.Number;
      deliveryEditView.SaveDelivery();
      ViewManager.WaitForNavigate<IDeliveriesListView>();

      // Before filtering, both orders must be in the list; otherwise the filter checks below would
      // prove nothing.
      Assert.IsTrue(deliveryListView.lstDeliveries.Items.Any(d => d.Number == deliveryNumber1));
      Assert.IsTrue(deliveryListView.lstDeliveries.Items.Any(d => d.Number == deliveryNumber2));

      //2. При поиске доставок по названию города в поле адреса из выпадающего списка выбирается город, доставки которого все еще будут отображены
      deliveryListView.txtSearchString.Text = firstStreetCity.Name;

      Assert.IsTrue(deliveryListView.lstDeliveries.Items.Any(d => d.Number == deliveryNumber1));
      // The second order shares the street name but not the city, so it must drop out of the list.
      Assert.IsFalse(deliveryListView.lstDeliveries.Items.Any(d => d.Number == deliveryNumber2));

      // Clearing the search must bring both orders back.
      deliveryListView.btnClearSearchString.Click();

      Assert.IsTrue(deliveryListView.lstDeliveries.Items.Any(d => d.Number == deliveryNumber1));
      Assert.IsTrue(deliveryListView.lstDeliveries.Items.Any(d => d.Number == deliveryNumber2));

      deliveryListView.OpenDelivery(deliveryNumber1);
      // Sends through the edit view reference kept from the second order's creation.
      deliveryEditView.SendDelivery();
      // Reopening a sent order leads to the closed-order view, which must be closed before the
      // list can be used again.
      deliveryListView.OpenDelivery(deliveryNumber1);
      var deliveryOrderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
      deliveryOrderClosedView.CloseDelivery();
      ViewManager.WaitForNavigate<IDeliveriesListView>();

      deliveryListView.OpenDelivery(deliveryNumber2);
      deliveryEditView.SendDelivery();
      deliveryListView.OpenDelivery(deliveryNumber2);
      ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();
      // Closes the second order through the closed-view reference obtained for the first order.
      deliveryOrderClosedView.CloseDelivery();
    }
  }
}
