using System;
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Delivery
{
    /// <summary>
    /// Кнопка (НАКЛАДНАЯ/КОПИЯ НАКЛАДНОЙ ) в активной доставке
    /// </summary>
    [TestFixture]
    public sealed class DeliveryActiveButtonPrintDeliveryBill : AutotestBase
    {
        readonly User admin = Users.Admin;

        /// <summary>
        /// Кнопка (НАКЛАДНАЯ) для курьерской доставки.
        /// </summary>
        [Test(Description="Курьерская доставка. Проверка кнопки НАКЛАДНАЯ.")]
        public void CourierDelivery_DeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem salad = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            // Unchecked before the first delivery is created. SSDelivery_DeliveryBillButton does
            // not touch this checkbox.
            deliveriesListView.chkKeyboard.IsChecked = false;

            //Создаю доставку
            var deliveryView = deliveriesListView.CreateDelivery();
            // Kept so that the same delivery can be reopened by number, because SaveDelivery,
            // PrintDelivery, CookedDelivery and SendDelivery are each followed by OpenDelivery in
            // this test.
            var deliveryNumber = deliveryView.Model.Number;

            //После создания доставки кнопка (НАКЛАДНАЯ) недоступна
            deliveryView.CheckDeliveryBillButton(false);

            //После заполнения обязательных полей покупателя, доставка по-прежнему остается неактивной
            deliveryView.SetRandomRequiredCustomerProperties();
            // Filling the customer fields alone does not make the bill button available for a
            // courier delivery; the product added next does.
            deliveryView.CheckDeliveryBillButton(false);

            //После добавления товара в доставку кнопка НАКЛАДНАЯ становится доступной (доставка была отредактирована в рамках текущей сессии)
            deliveryView.AddProducts(salad);
            // At this point the delivery has a product and the required customer fields, and it
            // has been edited in this session.
            deliveryView.CheckDeliveryBillButton(true);

            //После сохранения доставки всё по-прежнему.
            deliveryView.SaveDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            // The same state is expected after reopening, which shows that it does not depend on
            // the unsaved session.
            deliveryView.CheckDeliveryBillButton(true);

            //При смене на видимые телефон и ФИО доставка становится неактивной, но кнопка НАКЛАДНАЯ все еще доступна
            deliveryView.OpenDeliveryDataTab();
            // The name is cleared to put the delivery back into an incomplete state; the print
            // button must follow it.
            deliveryView.txtCustomerName.Text = "";
            // An empty required name is expected to block the bill button.
            deliveryView.CheckDeliveryBillButton(false);
            // The data tab is opened again before the next assignment, as before every write to
            // txtCustomerName in this file.
            deliveryView.OpenDeliveryDataTab();
            // Only the first occurrence of this rule is written out; every later "Test " +
            // Guid.NewGuid() assignment in this file relies on the same need for a value that
            // differs from the current one.
            deliveryView.txtCustomerName.Text = "Test " + Guid.NewGuid(); //в тестовом имени всегда используется уникальное значение, так как иначе присваивание ТО ЖЕ ЗНАЧЕНИЕ ФАМИЛИИ не вызовет ChangedEvent и доставка не отредактируется
            deliveryView.CheckDeliveryBillButton(true);

            //При удалении товаров кнопка пропадает, но доставка меняет статус и может быть успешно закрыта, при этом накладная не печатается так как пустая
            deliveryView.DeleteNotPrintedDishes();
            // With no products the bill button is expected to be unavailable, whatever the
            // customer data.
            deliveryView.CheckDeliveryBillButton(false);
            deliveryView.AddProducts(salad); //заново добавляем товар
            deliveryView.CheckDeliveryBillButton(true);
            // After this print the form is left, so the delivery is reopened by number on the next
            // line.
            deliveryView.PrintDelivery(); //печатаем накладную
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.CheckDeliveryBillButton(true);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = ""; 
            deliveryView.CheckDeliveryBillButton(false);
            deliveryView.OpenDeliveryDataTab();
            // The unique value makes the assignment register as an edit, as explained at the first
            // occurrence.
            deliveryView.txtCustomerName.Text = "Test " + Guid.NewGuid(); 
            deliveryView.CheckDeliveryBillButton(true);
            deliveryView.SaveDelivery(); //сохраняем

            //При пересохранении доставки чистится накладная и кнопка НАКЛАДНАЯ становится доступной
            deliveriesListView.OpenDelivery(deliveryNumber);
            // ReturnPrintedOrder takes the printed items off the delivery, so the bill button is
            // expected to be unavailable until a product is added again.
            deliveryView.ReturnPrintedOrder();
            deliveryView.CheckDeliveryBillButton(false);
            deliveryView.AddProducts(salad);
            deliveryView.CheckDeliveryBillButton(true);
      
            //При печати накладной кнопка НАКЛАДНАЯ становится неактивной, но становится доступной копия накладной
            deliveryView.PrintDelivery();
            
            //Открываем доставку повторно
            deliveriesListView.OpenDelivery(deliveryNumber);
           
            //Помечаем доставку как "Приготовлена"
            deliveryView.CookedDelivery();
            // Reopened after CookedDelivery, because the status change leaves the form.
            deliveriesListView.OpenDelivery(deliveryNumber);
           
            //При смене на видимые телефон и ФИО кнопка НАКЛАДНАЯ становится неактивной, но все еще доступна КОПИЯ НАКЛАДНОЙ
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "";
            deliveryView.CheckDeliveryBillButton(false);
            deliveryView.OpenDeliveryDataTab();
            // Same name edit as before, now in the Cooked status.
            deliveryView.txtCustomerName.Text = "Test " + Guid.NewGuid(); //в тестовом имени всегда используется уникальное значение
            deliveryView.CheckDeliveryBillButton(true);
            deliveryView.SaveDelivery(); //сохраняем

            //При пересохранении доставки чистится накладная и кнопка НАКЛАДНАЯ становится доступной
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Same return-and-re-add cycle as above, now starting from the Cooked status.
            deliveryView.ReturnPrintedOrder();
            deliveryView.CheckDeliveryBillButton(false);
            
            //Добавляю товар
            deliveryView.AddProducts(salad);
            // Adding a product makes the bill button available again before the send.
            deliveryView.CheckDeliveryBillButton(true);

            //Помечаю доставку как "Ждет Отправки"
            deliveryView.SendDelivery(true);

            //Кнопка НАКЛАДНАЯ активна
            deliveriesListView.OpenDelivery(deliveryNumber);
            // After SendDelivery(true), reopening the delivery brings up the closed-delivery form
            // instead of the editable one, so the test waits for IDeliveryOrderClosedView. From
            // here on the buttons are checked on deliveryClosedView, not deliveryView.
            var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 
            // The bill button is expected to be available in the closed form after sending, with a
            // product added after the last return.
            deliveryClosedView.CheckDeliveryBillButton(true);

            //Подготавливаем НАКЛАДНУЮ
            deliveryClosedView.SendDelivery(false, true);
            
            //Открываем уже подготовленную накладную
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопки НАКЛАДНАЯ и КОПИЯ НАКЛАДНОЙ активны
            deliveryClosedView.CheckDeliveryBillButton(true, true);
            
            //Помечаем доставку как "Доставлена"
            deliveryClosedView.DeliveredDelivery();
           
            //Открываем доставку со статусом "Доставлено"
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопки НАКЛАДНАЯ и КОПИЯ НАКЛАДНОЙ активны
            deliveryClosedView.CheckDeliveryBillButton(true, true);
            
            //Закрываем доставку
            deliveryClosedView.CloseDelivery(); 
            // CloseDelivery leaves the form. The list must be shown again before its checkbox is
            // touched, so this wait has to come before chkShowClosed is set.
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // A closed delivery is not listed until this filter is on, and OpenDelivery looks it
            // up by number in the list.
            deliveriesListView.chkShowClosed.IsChecked = true;

            //Открываем закрытую накладную 
            deliveriesListView.OpenDelivery(deliveryNumber);
            
            //Кнопки НАКЛАДНАЯ и КОПИЯ НАКЛАДНОЙ активны
            deliveryClosedView.CheckDeliveryBillButton(true, true);
            
            //Закрываем окно накладной
            deliveryClosedView.ExitFromDelivery(); 
        }

        /// <summary>
        /// Кнопка (КОПИЯ НАКЛАДНОЙ) для курьерской доставки.
        /// </summary>
        [Test(Description="Курьерская доставка. Проверка кнопки КОПИЯ НАКЛАДНОЙ.")]
        public void CourierDelivery_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem product = NomenclatureItems.BigTasty;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            // Same keyboard setting as in the first courier test.
            deliveriesListView.chkKeyboard.IsChecked = false;

            //Создаю доставку
            var deliveryView = deliveriesListView.CreateDelivery();
            // Kept so that the delivery can be reopened after each step that leaves the form.
            var deliveryNumber = deliveryView.Model.Number;

            //Заполняю обязательные поля информации о покупателе
            deliveryView.SetRandomRequiredCustomerProperties();

            //Добавляю товар
            deliveryView.AddProducts(product);

            //Кнопка (НАКЛАДНАЯ) становиться доступной, так как доставка отредактирована в рамках текущей сессии
            deliveryView.CheckDeliveryBillButton(true);

            //Сохраняю доставку
            deliveryView.SaveDelivery();

            //Открываю сохраненную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопка НАКЛАДНАЯ все еще доступна
            deliveryView.CheckDeliveryBillButton(true);

            //Распечатываю накладную
            deliveryView.PrintDeliveryBill();

            //После печати становится доступной КОПИЯ НАКЛАДНОЙ
            deliveryView.CheckDeliveryBillButton(true, true);
                      
            //При смене телефона и ФИО на вводимые кнопка КОПИЯ НАКЛАДНОЙ недоступна
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "";                                             
            // With the name empty, only the bill button is expected to become unavailable; the
            // copy button, available since the first print, stays available.
            deliveryView.CheckDeliveryBillButton(false, true);                                  
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "Test " + Guid.NewGuid();
            // A unique new name restores both buttons.
            deliveryView.CheckDeliveryBillButton(true, true);
            deliveryView.SaveDelivery();
                                                 
            //При перетаскивании доставки кнопка КОПИЯ НАКЛАДНОЙ продолжает быть доступной (так как товары не менялись)
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Both buttons are expected to be unavailable after the return, even though a bill was
            // printed before it.
            deliveryView.ReturnPrintedOrder();
            //После возврата товаров делается пересохранение доставки - накладный билл чистится и кнопка НАКЛАДНАЯ становится снова доступной
            deliveryView.CheckDeliveryBillButton(false, false);

            //Добавляем товар
            deliveryView.AddProducts(product);
            // After a product is re-added, only the bill button is checked, before the next print.
            deliveryView.CheckDeliveryBillButton(true);
            //Распечатываем накладную
            deliveryView.PrintDeliveryBill();
            //Кнопка (КОПИЯ НАКЛАДНОЙ) доступна
            deliveryView.CheckDeliveryBillButton(true, true);
                       
            //Распечатать накладную вторично
            deliveryView.PrintDeliveryBill();
            //Обе кнопки доступны для печати
            deliveryView.CheckDeliveryBillButton(true, true);

            //Пометить доставку как "Приготовлена"
            deliveryView.CookedDelivery();
            
            //Открываем повторно готовую доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Cooking does not change either button; both stay available after reopening.
            deliveryView.CheckDeliveryBillButton(true, true);

            //Добавляем товар
            deliveryView.AddProducts(product);
            // A product added in the Cooked status is followed by a check of the bill button
            // before printing again.
            deliveryView.CheckDeliveryBillButton(true);

            //Распечатываем накладную
            deliveryView.PrintDeliveryBill();
            deliveryView.CheckDeliveryBillButton(true, true);
            
            //Распечатать накладную вторично
            deliveryView.PrintDeliveryBill();
            // A second print leaves both buttons available, so repeated printing is allowed.
            deliveryView.CheckDeliveryBillButton(true, true);
            
            //Пометить доставку как "Ждет отправки"
            deliveryView.SendDelivery(true);

            //Текущая доставка становится закрытой, но мы все еще видим кнопки т.к. одна НАКЛАДНАЯ, вторая КОПИЯ НАКЛАДНОЙ
            deliveriesListView.OpenDelivery(deliveryNumber);
            // After SendDelivery(true) the delivery is reopened in the closed form; later prints
            // and checks use that form.
            var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 
            deliveryClosedView.CheckDeliveryBillButton(true, true);

            //Распечатываем накладную
            deliveryClosedView.PrintDeliveryBill();
            
            //Подготавливаем НАКЛАДНУЮ
            deliveryClosedView.SendDelivery(false, true);

            //Открываем только что подготовленную НАКЛАДНУЮ
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Распечатываем накладную вторично, кнопки все еще доступны
            deliveryClosedView.PrintDeliveryBill();
            // Printing again after SendDelivery(false, true) keeps both buttons available.
            deliveryClosedView.CheckDeliveryBillButton(true, true);
            
            //Помечаем доставку как "ДОСТАВЛЕНА"
            deliveryClosedView.DeliveredDelivery();

            //Заново открываем только что помеченую доставку
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Распечатываем накладную вторично, кнопки все еще доступны
            deliveryClosedView.PrintDeliveryBill();
            // The Delivered status keeps both buttons available after another print.
            deliveryClosedView.CheckDeliveryBillButton(true, true);
            
            //Закрываем доставку
            deliveryClosedView.CloseDelivery(); 
            // The list must be back before chkShowClosed is changed.
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            //Включаем показ закрытых доставок
            deliveriesListView.chkShowClosed.IsChecked = true;
 
            //Открываем закрытую доставку
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Распечатываем накладную вторично, кнопки все еще доступны
            deliveryClosedView.PrintDeliveryBill();
            // A reprint from a closed delivery is still allowed.
            deliveryClosedView.CheckDeliveryBillButton(true, true);

            //Закрываем окно накладной
            deliveryClosedView.ExitFromDelivery(); 
        }

        /// <summary>
        /// Кнопка (НАКЛАДНАЯ) для самовывозной доставки.
        /// </summary>
        [Test(Description="Самовывозная доставка. Проверка кнопки НАКЛАДНАЯ.")]
        public void SSDelivery_DeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem salad = NomenclatureItems.Salad;

            // The keyboard checkbox is left unchanged in this test.
            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //------------- создание доставки ---------
            var deliveryView = deliveriesListView.CreatePickupDelivery();
            // Kept for reopening by number.
            var deliveryNumber = deliveryView.Model.Number;

            //После создания доставки кнопка НАКЛАДНАЯ недоступна
            deliveryView.CheckDeliveryBillButton(false);

            //После добавления товара доставка активна
            deliveryView.AddProducts(salad);
            // Unlike the courier case, a product alone is not enough for a pickup delivery; the
            // customer data below is also required.
            deliveryView.CheckDeliveryBillButton(false);

            //После добавления телефона и одной из видимых информации о покупателе доставка становится активной
            deliveryView.SetRandomRequiredCustomerProperties();
            // A pickup delivery is expected to become printable only once both products and
            // customer data are present.
            deliveryView.CheckDeliveryBillButton(true);

            //После сохранения доставки все еще активно
            deliveryView.SaveDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.CheckDeliveryBillButton(true);

            //При удалении всей видимой информации о покупателе кнопка НАКЛАДНАЯ становится неактивной
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "";
            deliveryView.CheckDeliveryBillButton(false);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "Test " + Guid.NewGuid(); //в тестовом имени всегда используется уникальное значение, так как иначе присваивание ТО ЖЕ ЗНАЧЕНИЕ ФАМИЛИИ не вызовет ChangedEvent и доставка не отредактируется
            deliveryView.CheckDeliveryBillButton(true);

            //При удалении всех товаров кнопка становится неактивной, доставка из-за этого не может быть закрыта
            deliveryView.DeleteNotPrintedDishes();
            // Removing all products makes the bill button unavailable for pickup deliveries as
            // well.
            deliveryView.CheckDeliveryBillButton(false);
            deliveryView.AddProducts(salad);
            deliveryView.CheckDeliveryBillButton(true);
            deliveryView.PrintDelivery();//печатаем накладную
            // Printing leaves the form, so the delivery is reopened before checking.
            deliveriesListView.OpenDelivery(deliveryNumber);//открываем заново 

            //Изменяем значение "имя кастомера"
            deliveryView.CheckDeliveryBillButton(true);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "";
            deliveryView.CheckDeliveryBillButton(false);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "Test " + Guid.NewGuid(); //в тестовом имени всегда используется уникальное значение 
            deliveryView.CheckDeliveryBillButton(true);
            deliveryView.SaveDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Reopened after the save so that the return runs on the stored delivery.
            deliveryView.ReturnPrintedOrder(); //перетаскиваем товары в выбор, сохраняем доставку
            // Checks only the bill button, right after ReturnPrintedOrder.
            deliveryView.CheckDeliveryBillButton(false); //кнопка НАКЛАДНАЯ становится доступной а КОПИЯ НАКЛАДНОЙ принимает значение null при подготовке накладной к печати (AutomationExtension\TestExtension\AddorUpdateOperation.cs)
            deliveryView.AddProducts(salad);
            deliveryView.CheckDeliveryBillButton(true);

            // Read at this point and passed later as the amount to PayOrderFast after
            // CloseDelivery.
            var totalSum = deliveryView.Model.Order.Sum;
            deliveryView.PrintDelivery();//печатаем накладную
            deliveriesListView.OpenDelivery(deliveryNumber);//открываем заново 
            deliveryView.CookedDelivery();//пометить доставку как "Приготовлен"
            deliveriesListView.OpenDelivery(deliveryNumber);//открываем заново 
            // The Cooked status on its own does not take the bill button away.
            deliveryView.CheckDeliveryBillButton(true);//проверяем что кнопка НАКЛАДНАЯ доступна после смены статуса на "ПРИГОТОВЛЕН"

            //Изменяем значение "имя кастомера"
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "";
            deliveryView.CheckDeliveryBillButton(false);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "Test " + Guid.NewGuid();
            deliveryView.CheckDeliveryBillButton(true);
            deliveryView.SaveDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Same return cycle, now in the Cooked status.
            deliveryView.ReturnPrintedOrder();
            deliveryView.CheckDeliveryBillButton(false);

            //Изменяем список продуктов в доставке
            deliveryView.AddProducts(salad);
            // CloseDelivery follows without a print, with a product added after the last return.
            deliveryView.CheckDeliveryBillButton(true);
            
            //Закрываем доставку
            deliveryView.CloseDelivery();

            //Оплачиваем
            ViewManager.WaitForNavigate<IPaymentView>().PayOrderFast(isPrintChecks: true, sum: totalSum);
            // Payment returns to the deliveries list; waiting here keeps the filter change below
            // from running while the payment view is still open.
            ViewManager.WaitForNavigate<IDeliveriesListView>();

            //Включаем показ закрытых доставок
            deliveriesListView.chkShowClosed.IsChecked = true;

            //Открываем закрытую доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            // A paid pickup delivery opens in the closed-delivery form, where both buttons are
            // expected to be available.
            var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 
            // The closed pickup delivery is expected to show both buttons, as in the courier
            // tests.
            deliveryClosedView.CheckDeliveryBillButton(true, true);
            
            //Закрываем окно накладной
            deliveryClosedView.ExitFromDelivery(); 
        }

        /// <summary>
        /// Кнопка (КОПИЯ НАКЛАДНОЙ) для самовывозной доставки.
        /// </summary>
        [Test(Description="Самовывозная доставка. Проверка кнопки КОПИЯ НАКЛАДНОЙ.")]
        public void SSDelivery_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem salad = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
            // Same keyboard setting as in the courier tests.
            deliveriesListView.chkKeyboard.IsChecked = false;

            //Создаю доставку
            var deliveryView = deliveriesListView.CreatePickupDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Открываю карточку доставки, кнопка неактивна, так как нет товаров
            deliveryView.CheckDeliveryBillButton(false);

            //Добавляю товар и заполняю обязательную информацию о покупателе
            deliveryView.AddProducts(salad);
            deliveryView.SetRandomRequiredCustomerProperties();
            // The bill button becomes available once the product and the customer fields are both
            // set.
            deliveryView.CheckDeliveryBillButton(true);

            //Печатаю накладную, кнопка печати накладной (НАКЛАДНАЯ) становится неактивной, а КОПИЯ НАКЛАДНОЙ активной
            deliveryView.PrintDeliveryBill();
            // Printing makes the copy button available while the bill button stays available.
            deliveryView.CheckDeliveryBillButton(true, true);

            //Меняю телефон или имя на вводимые, кнопка печати накладной становится неактивной, копии накладной активной
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "";
            // An empty name takes away only the bill button; the copy button stays available.
            deliveryView.CheckDeliveryBillButton(false, true);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "Test " + Guid.NewGuid();
            deliveryView.CheckDeliveryBillButton(true, true);
            deliveryView.SaveDelivery();
            //Перетаскиваю с доставки товары, кнопка печати накладной становится активной, копии накладной все еще активна
            deliveriesListView.OpenDelivery(deliveryNumber);
            // The return is done on the reopened, saved delivery.
            deliveryView.ReturnPrintedOrder();
            //После возврата товаров делается пересохранение доставки - накладный билл чистится и кнопка НАКЛАДНАЯ становится снова доступной
            deliveryView.CheckDeliveryBillButton(false);

            //Добавляю товар
            deliveryView.AddProducts(salad);
            deliveryView.CheckDeliveryBillButton(true);

            //Печатаю накладную
            deliveryView.PrintDeliveryBill();
            deliveryView.CheckDeliveryBillButton(true, true);

            //Закрываю форму доставки и открываю заново
            deliveryView.ExitFromDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Leaving and reopening the form does not reset either button.
            deliveryView.CheckDeliveryBillButton(true, true);

            //Помечаю доставку как "Приготовлена", открываю заново и печатаю накладную повторно
            deliveryView.CookedDelivery();
            deliveriesListView.OpenDelivery(deliveryNumber);
            // A print is made right after the Cooked reopen, before the buttons are checked.
            deliveryView.PrintDeliveryBill();
            deliveryView.CheckDeliveryBillButton(true, true);

            //Меняю имя покупателя
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "";
            deliveryView.CheckDeliveryBillButton(false, true);
            deliveryView.OpenDeliveryDataTab();
            deliveryView.txtCustomerName.Text = "Test " + Guid.NewGuid();
            deliveryView.CheckDeliveryBillButton(true, true);
            deliveryView.SaveDelivery();

            //Перетаскиваю с доставки товары
            deliveriesListView.OpenDelivery(deliveryNumber);
            deliveryView.ReturnPrintedOrder();
            // Only the bill button is checked after this return.
            deliveryView.CheckDeliveryBillButton(false);

            //Добавляю товар
            deliveryView.AddProducts(salad);
            // Read after the product is added and passed as the payment amount further down.
            var totalSum = deliveryView.Model.Order.Sum;
            deliveryView.CheckDeliveryBillButton(true);

            //Печатаю накладную, кнопка печати (НАКЛАДНАЯ) становится неактивной, КОПИИ НАКЛАДНОЙ все еще активна
            deliveryView.PrintDeliveryBill();
            deliveryView.CheckDeliveryBillButton(true, true);

            //Закрываем
            deliveryView.CloseDelivery();

            //Оплачиваем
            ViewManager.WaitForNavigate<IPaymentView>().PayOrderFast(isPrintChecks: true, sum: totalSum);
            // Payment returns to the list, which has to be shown before the filter changes.
            ViewManager.WaitForNavigate<IDeliveriesListView>();

            //Включаем показ закрытых доставок
            deliveriesListView.chkShowClosed.IsChecked = true;

            //Открываем закрытую доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Closed pickup deliveries open in the closed-delivery form.
            var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Печатаем накладную повторно из формы закрытой
            deliveryClosedView.PrintDeliveryBill();
            // A reprint from the closed form keeps both buttons available.
            deliveryClosedView.CheckDeliveryBillButton(true, true);

            //Закрываем окно накладной
            deliveryClosedView.ExitFromDelivery(); 
        }

        /// <summary>
        /// Отмена самовывозной доставки из состояния Закрыт.
        /// </summary>
        [Test(Description="Отмена самовывозной доставки из статуса Закрыт. Проверка кнопки КОПИЯ НАКЛАДНОЙ")]
        public void SSDelivery_CancelClosed_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem salad = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //СОЗДАЕМ САМОВЫВОЗНУЮ ДОСТАВКУ
            var deliveryView = deliveriesListView.CreatePickupDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляем товар, заполняем обязательные поля
            deliveryView.AddProducts(salad);
            // Read once the product is added and passed later to PayOrderFast.
            var totalSum = deliveryView.Model.Order.Sum;
            deliveryView.SetRandomRequiredCustomerProperties();

            //Печатаем накладную, кнопка печати (НАКЛАДНАЯ) становится неактивной, а КОПИИ НАКЛАДНОЙ все еще активна
            deliveryView.PrintDeliveryBill();

            //Закрываем
            deliveryView.CloseDelivery();

            //Оплачиваем
            ViewManager.WaitForNavigate<IPaymentView>().PayOrderFast(isPrintChecks: true, sum: totalSum);
            // The list has to be back before chkShowClosed is set.
            ViewManager.WaitForNavigate<IDeliveriesListView>();

            //Включаем показ закрытых доставок
            deliveriesListView.chkShowClosed.IsChecked = true;

            //Открываем закрытую доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            // The closed delivery is printed once more before it is cancelled.
            var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Печатаем накладную повторно
            deliveryClosedView.PrintDeliveryBill();

            //Отменяем доставку
            deliveryClosedView.CancelDelivery();

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // Cancelled deliveries are listed only with this filter on; CancelDelivery returns to
            // the list first.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            // A new variable for the cancelled form, taken from a fresh navigation wait.
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, true);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Reset after the form is left, so the cancelled filter does not stay on in the list.
            deliveriesListView.chkShowCancelled.IsChecked = false;           
        }

        /// <summary>
        /// Отмена самовывозной доставки из состояния Приготовлен.
        /// </summary>
        [Test(Description="Отмена самовывозной доставки из статуса Приготовлен. Проверка кнопки КОПИЯ НАКЛАДНОЙ")]
        public void SSDelivery_CancelPrepared_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem salad = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //СОЗДАЕМ САМОВЫВОЗНУЮ ДОСТАВКУ
            var deliveryView = deliveriesListView.CreatePickupDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляем товар, заполняем обязательные поля
            deliveryView.AddProducts(salad);
            deliveryView.SetRandomRequiredCustomerProperties();

            //Печатаем накладную, кнопка печати (НАКЛАДНАЯ) становится неактивной, а КОПИИ НАКЛАДНОЙ все еще активна
            deliveryView.PrintDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Помечаем доставку как "Приготовлена"
            deliveryView.CookedDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Печатаем накладную повторно
            deliveryView.PrintDeliveryBill();

            //Закрываем форму доставки
            deliveryView.ExitFromDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопки (НАКЛАДНАЯ) и (КОПИЯ НАКЛАДНОЙ) доступны
            deliveryView.CheckDeliveryBillButton(true, true);
                        
            //Перетаскиваю с доставки товары
            deliveryView.ReturnPrintedOrder(isChecksDeleted: true);

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // ReturnPrintedOrder with isChecksDeleted returns to the list, and the delivery is
            // then found only with the cancelled filter on.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            // The cancelled delivery opens in the closed-delivery form.
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, true);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Filter reset after the cancelled form is left.
            deliveriesListView.chkShowCancelled.IsChecked = false;           
        }

        /// <summary>
        /// Отмена самовывозной доставки из состояния Готовится.
        /// </summary>
        [Test(Description="Отмена самовывозной доставки из статуса Готовится. Проверка кнопки КОПИЯ НАКЛАДНОЙ")]
        public void SSDelivery_CancelCookingStarted_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem salad = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //СОЗДАЕМ САМОВЫВОЗНУЮ ДОСТАВКУ
            var deliveryView = deliveriesListView.CreatePickupDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляем товар, заполняем обязательные поля
            deliveryView.AddProducts(salad);
            deliveryView.SetRandomRequiredCustomerProperties();

            //Печатаем накладную, кнопка печати (НАКЛАДНАЯ) становится неактивной, а КОПИИ НАКЛАДНОЙ все еще активна
            deliveryView.PrintDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);            

            //Печатаем накладную повторно
            deliveryView.PrintDeliveryBill();

            //Закрываем форму доставки
            deliveryView.ExitFromDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопки (НАКЛАДНАЯ) и (КОПИЯ НАКЛАДНОЙ) доступны
            deliveryView.CheckDeliveryBillButton(true, true);
                        
            //Перетаскиваю с доставки товары
            deliveryView.ReturnPrintedOrder(isChecksDeleted: true);

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // Same cancellation through ReturnPrintedOrder(isChecksDeleted: true) as in the Cooked
            // case, here without CookedDelivery.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, true);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Filter reset after the cancelled form is left.
            deliveriesListView.chkShowCancelled.IsChecked = false;           
        }

        /// <summary>
        /// Печать накладной в статусе ПГ для самовывозной + Отмена доставки.
        /// </summary>
        [Test(Description="Проверка кнопки КОПИЯ НАКЛАДНОЙ. Печать накладной в статусе П.г. для самовывозной доставки + Отмена доставки.")]
        public void SSDelivery_CancelTimeToCook_CopyDeliveryBillButton()
        {
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem salad = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //СОЗДАЕМ САМОВЫВОЗНУЮ ДОСТАВКУ
            var deliveryView = deliveriesListView.CreatePickupDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляем товар, заполняем обязательные поля
            deliveryView.AddProducts(salad);
            deliveryView.SetRandomRequiredCustomerProperties();

            //Печатаю накладную
            deliveryView.PrintDeliveryBill();

            //Проверяем что доставка перешла в состояние ПГ.
            Assert.AreEqual(deliveryView.Model.Status, DeliveryStatus.Cooking, "Проверка статуса доставки");
            // Both the delivery status and the order state are checked, because the cancellation
            // below starts from this state.
            Assert.AreEqual(deliveryView.Model.Delivery.Order.State, TableServiceState.ReadyToPay);

            //Закрываем форму доставки
            deliveryView.ExitFromDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Перетаскиваю с доставки товары
            deliveryView.ReturnPrintedOrder(isChecksDeleted: true);

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // The delivery is expected in the cancelled list after the return with deleted checks.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, true);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Filter reset after the cancelled form is left.
            deliveriesListView.chkShowCancelled.IsChecked = false;                       
        }

        /// <summary>
        /// Кнопка печати накладной в статусе ПГ для курьерской доставки + Отмена доставки
        /// </summary>
        [Test(Description="Проверка кнопки КОПИЯ НАКЛАДНОЙ.Печать накладной в статусе П.г.для курьерской доставки + Отмена доставки.")]
        public void DeliveryCourier_CancelTimeToCook_CopyDeliveryBillButton()
        {
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem product = NomenclatureItems.BigTasty;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //Создаю доставку
            var deliveryView = deliveriesListView.CreateDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляю товар, заполняю обязательные поля
            deliveryView.AddProducts(product);
            deliveryView.SetRandomRequiredCustomerProperties();
      
            //Распечатываю накладную, переводит доставку в состояние ПГ
            deliveryView.PrintDeliveryBill();

            // Printing a new courier delivery is expected to move it to Cooking, just as for
            // pickup.
            Assert.AreEqual(deliveryView.Model.Status, DeliveryStatus.Cooking, "Проверка статуса доставки");
            Assert.AreEqual(deliveryView.Model.Delivery.Order.State, TableServiceState.ReadyToPay);

            //Закрываем форму доставки
            deliveryView.ExitFromDelivery();
            
            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Перетаскиваю товары
            deliveryView.ReturnPrintedOrder(isChecksDeleted: true);

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // The cancelled filter is needed to find the delivery again.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, true);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Filter reset after the cancelled form is left.
            deliveriesListView.chkShowCancelled.IsChecked = false;  
        }

        /// <summary>
        /// Курьерская доставка в состоянии ГОТОВИТСЯ + Отмена доставки
        /// </summary>
        [Test(Description="Отмена курьерской доставки из статуса Готовится. Проверка кнопки КОПИЯ НАКЛАДНОЙ.")]
        public void DeliveryCourier_CancelCookingStarted_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem salad = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //Создаю доставку
            var deliveryView = deliveriesListView.CreateDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляю товар, заполняю обязательные поля
            deliveryView.AddProducts(salad);
            deliveryView.SetRandomRequiredCustomerProperties();

            //Распечатываю накладную, переводит доставку в состояние ПГ
            deliveryView.PrintDelivery();
            
            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);            
            
            //Печатаем накладную повторно
            deliveryView.PrintDeliveryBill();

            //Закрываем форму доставки
            deliveryView.ExitFromDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопки (НАКЛАДНАЯ) и (КОПИЯ НАКЛАДНОЙ) доступны
            deliveryView.CheckDeliveryBillButton(true, true);
                        
            //Перетаскиваю с доставки товары
            deliveryView.ReturnPrintedOrder(isChecksDeleted: true);

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // The cancelled filter is needed to find the delivery again.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, true);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Filter reset after the cancelled form is left.
            deliveriesListView.chkShowCancelled.IsChecked = false;  
        }

        /// <summary>
        /// Курьерская доставка в состоянии ПРИГОТОВЛЕН + Отмена доставки
        /// </summary>
        [Test(Description="Отмена курьерской доставки из статуса Приготовлен. Проверка кнопки КОПИЯ НАКЛАДНОЙ.")]
        public void DeliveryCourier_CancelPrepared_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem salad = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //Создаю доставку
            var deliveryView = deliveriesListView.CreateDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляю товар, заполняю обязательные поля
            deliveryView.AddProducts(salad);
            deliveryView.SetRandomRequiredCustomerProperties();

            //Распечатываю накладную, переводит доставку в состояние ПГ
            deliveryView.PrintDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Помечаем доставку как "Приготовлена"
            deliveryView.CookedDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Печатаем накладную повторно
            deliveryView.PrintDeliveryBill();

            //Закрываем форму доставки
            deliveryView.ExitFromDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопки (НАКЛАДНАЯ) и (КОПИЯ НАКЛАДНОЙ) доступны
            deliveryView.CheckDeliveryBillButton(true, true);
                        
            //Перетаскиваю с доставки товары
            deliveryView.ReturnPrintedOrder(isChecksDeleted: true);

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // The cancelled filter is needed to find the delivery again.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, true);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Filter reset after the cancelled form is left.
            deliveriesListView.chkShowCancelled.IsChecked = false;   
        }

        /// <summary>
        /// Отмена курьерской доставки в состянии ЖДЕТ ОТПРАВКИ
        /// </summary>
        [Test(Description="Отмена курьерской доставки из статуса Ждет отправки.Проверка кнопки КОПИЯ НАКЛАДНОЙ")]
        public void DeliveryCourier_CancelWaiting_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem product = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //Создаю доставку
            var deliveryView = deliveriesListView.CreateDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляю товар, заполняю обязательные поля
            deliveryView.AddProducts(product);
            deliveryView.SetRandomRequiredCustomerProperties();

            //Пометить доставку как "Ждет отправки" без печати
            deliveryView.SendDelivery(true);

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Текущая доставка становится закрытой, но мы все еще видим кнопки 
            var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            //Кнопка (НАКЛАДНАЯ) доступна, так как при пометке доставятки как "Ждет отправки" происходит сброс подготовленной накладной
            deliveryClosedView.CheckDeliveryBillButton(true, false);

            //Распечатываем накладную
            deliveryClosedView.PrintDeliveryBill();

            //Кнопки (НАКЛАДНАЯ) и (КОПИЯ НАКЛАДНОЙ) доступны
            deliveryClosedView.CheckDeliveryBillButton(true, true);

            //Закрываем форму доставки
            deliveryClosedView.ExitFromDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопки (НАКЛАДНАЯ) и (КОПИЯ НАКЛАДНОЙ) доступны
            deliveryClosedView.CheckDeliveryBillButton(true, true);

            //Отменяем доставку
            deliveryClosedView.CancelDelivery();

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            // Unlike the other cancel tests, both buttons are expected to be unavailable here,
            // even though a bill was printed before CancelDelivery.
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, false);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Filter reset after the cancelled form is left.
            deliveriesListView.chkShowCancelled.IsChecked = false;   
        }

        /// <summary>
        /// Отмена курьерской доставки в состянии В ПУТИ.
        /// </summary>
        [Test(Description="Отмена курьерской доставки из статуса В пути. Проверка кнопки КОПИЯ НАКЛАДНОЙ")]
        public void DeliveryCourier_CancelOnWay_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem product = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //Создаю доставку
            var deliveryView = deliveriesListView.CreateDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляю товар, заполняю обязательные поля
            deliveryView.AddProducts(product);
            deliveryView.SetRandomRequiredCustomerProperties();

            //Печататаю накладную, кнопка переходит из формы НАКЛАДНАЯ в копию КОПИЯ НАКЛАДНОЙ
            deliveryView.PrintDeliveryBill();
            // The bill is printed before the send, so both buttons are already available.
            deliveryView.CheckDeliveryBillButton(true, true);

            //Пометить доставку как "Курьер в пути" с принудительной (повторной) печатью накладной
            deliveryView.SendDelivery(true, true);

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Текущая доставка становится закрытой, но мы все еще видим кнопки 
            var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            //Обе кнопки доступны для печати
            deliveryClosedView.CheckDeliveryBillButton(true, true);

            //Отменяем доставку из открытой
            deliveryClosedView.CancelDelivery();

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // Cancelling from the closed form returns to the list; the filter is set after that.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, true);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Filter reset after the cancelled form is left.
            deliveriesListView.chkShowCancelled.IsChecked = false;                     
        }

        /// <summary>
        /// Отмена курьерской доставки в состояния ДОСТАВЛЕН.
        /// </summary>
        [Test(Description="Отмена курьерской доставки из статуса Доставлен. Проверка кнопки КОПИЯ НАКЛАДНОЙ")]
        public void DeliveryCourier_CancelDelivered_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem product = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //Создаю доставку
            var deliveryView = deliveriesListView.CreateDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляю товар, заполняю обязательные поля
            deliveryView.AddProducts(product);
            deliveryView.SetRandomRequiredCustomerProperties();

            //Печататю накладную, переводит доставку в состояние ПГ.
            deliveryView.PrintDelivery();

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопка (НАКЛАДНАЯ) доступна для печати накладной
            deliveryView.CheckDeliveryBillButton(true, false);

            //Печатаем накладную, кнопка переходит из формы НАКЛАДНАЯ в копию КОПИЯ НАКЛАДНОЙ
            deliveryView.PrintDeliveryBill();

            //Теперь кнопки обе доступны для печати
            deliveryView.CheckDeliveryBillButton(true, true);

            //Помечаем доставку как "Курьер в пути" с принудительной печатью накладной
            deliveryView.SendDelivery(true, true);

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Текущая доставка становится закрытой, но мы все еще видим кнопки 
            var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            //Обе кнопки доступны для печати
            deliveryClosedView.CheckDeliveryBillButton(true, true);

            //Пометить доставку как "Доставлена"
            deliveryClosedView.DeliveredDelivery();           
            
            //Открываем только что "Доставленную" доставку
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопки обе доступны для печати
            deliveryClosedView.CheckDeliveryBillButton(true, true);

            //Отменяем доставку
            deliveryClosedView.CancelDelivery();

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // The cancelled filter is needed to find the delivery again.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, true);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Filter reset after the cancelled form is left.
            deliveriesListView.chkShowCancelled.IsChecked = false;   
        }

        /// <summary>
        /// Отмена курьерской доставки в состянии ЗАКРЫТ.
        /// </summary>
        [Test(Description="Отмена курьерской доставки из статуса Закрыт.Проверка кнопки КОПИЯ НАКЛАДНОЙ")]
        public void DeliveryCourier_CancelClosed_CopyDeliveryBillButton()
        {            
            CafeSession.OpenCafeSession(admin);

            NomenclatureItem product = NomenclatureItems.Salad;

            var deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

            //Создаю доставку
            var deliveryView = deliveriesListView.CreateDelivery();
            var deliveryNumber = deliveryView.Model.Number;

            //Добавляю товар, заполняю обязательные поля
            deliveryView.AddProducts(product);
            deliveryView.SetRandomRequiredCustomerProperties();

            //Печататю накладную, кнопка переходит из формы НАКЛАДНАЯ в копию КОПИЯ НАКЛАДНОЙ
            deliveryView.PrintDeliveryBill();

            //Обе кнопки доступны для печати
            deliveryView.CheckDeliveryBillButton(true, true);

            //Пометить доставку как "Курьер в пути" с принудительной печатью накладной
            deliveryView.SendDelivery(true, true);

            //Открываем доставку заново.
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Текущая доставка становится закрытой, но мы все еще видим кнопки 
            var deliveryClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

            //Обе кнопки доступны для печати
            deliveryClosedView.CheckDeliveryBillButton(true, true);

            //Закрываем доставку
            deliveryClosedView.CloseDelivery();       
            // The list must be back before chkShowClosed is changed.
            ViewManager.WaitForNavigate<IDeliveriesListView>();

            //Включаем показ закрытых доставок
            deliveriesListView.chkShowClosed.IsChecked = true;

            //Открываем только что "Закрытую" доставку
            deliveriesListView.OpenDelivery(deliveryNumber);

            //Кнопки обе доступны для печати
            deliveryClosedView.CheckDeliveryBillButton(true, true);

            //Отменяем доставку
            deliveryClosedView.CancelDelivery();

            //Включаем показ отмененных доставок
            ViewManager.WaitForNavigate<IDeliveriesListView>();
            // After the cancel, the delivery is listed only under the cancelled filter.
            deliveriesListView.chkShowCancelled.IsChecked = true;

            //Открываем отмененную доставку
            deliveriesListView.OpenDelivery(deliveryNumber);
            var deliveryClosedView_Cancelled = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>(); 

            //Кнопка (НАКЛАДНАЯ) неактивна. Так как не была распечатана накладная при текущем статусе доставки.
            deliveryClosedView_Cancelled.CheckDeliveryBillButton(false, true);

            //Закрываю окно закрытой доставки
            deliveryClosedView_Cancelled.ExitFromDelivery(); 
            // Filter reset after the cancelled form is left.
            deliveriesListView.chkShowCancelled.IsChecked = false;                     
        } 
    }
}
