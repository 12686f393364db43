/*
 * UI tests checking that a delivery's problem flag (HasProblem) and problem comment
 * (ProblemComment) survive status changes and cancellation, for both courier and pickup
 * deliveries. Each test opens a cafe session as the admin user and creates a fresh delivery from
 * the deliveries list. It sets or edits the problem in the edit view, then moves the delivery
 * through statuses or cancels it. After each step the delivery is reopened by its number and the
 * two values are asserted, on the edit view while the order is still editable and on the
 * closed-order view after it is sent, closed or cancelled. Closed and cancelled deliveries are
 * reopened only after the list's show-closed or show-cancelled box is ticked.
 */
using NUnit.Framework;
using Brarovo.Front.Automation.Interfaces.Models;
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
	/// Each test builds its own delivery and keeps its number locally, so the tests share only the
	/// admin user field and the list filter state left on the deliveries list view.
	/// </summary>
	[TestFixture]
	public class DeliveryProblem : AutotestBase
	{
		/// <summary>
		/// User for the cafe session that every test opens as its first step.
		/// </summary>
		private readonly User admin = Users.Admin;

		/// <summary>
		/// Courier delivery with the problem set before the first save. The delivery is walked
		/// through print, cook, send, on-the-way, delivered and close. After each step it is
		/// reopened, and the test asserts that the flag stays true, the comment is unchanged and
		/// CheckProblemFields(true) passes.
		/// </summary>
		[Test(Description = "Проверка флага проблемы в разных статусах. Курьерская доставка")]
		public void							DeliveryCreateProblemCustomerScreen()
		{
			#region Подготовка данных

			// Opened before any view is touched; every later navigation and delivery action in the
			// test runs inside this session.
			CafeSession.OpenCafeSession(admin);

			var nomenclature = NomenclatureItems.Buterbrod;
			// Compared with AreEqual after every reload, so any trimming or rewording of the
			// stored text by the application fails the test.
			var comment = "Приехал вовремя по адресу, указанный в доставке. Дома никого не оказалось, никто дверь не открыл. До клиента дозвониться не удалось.";

			#endregion

			#region Подготовка доставки

			// Kept for the whole test: OpenDelivery and the show-closed and show-cancelled filters
			// are all used through this list view.
			IDeliveriesListView deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

			IDeliveryEditView createTakeawayEditView = deliveriesListView.CreateDelivery();

			createTakeawayEditView.SetRandomRequiredCustomerProperties();
			createTakeawayEditView.AddProducts(nomenclature);

			// Set before the first save, so the flag and comment are stored with the creation
			// itself rather than with a later edit.
			createTakeawayEditView.SetDeliveryProblem(true, comment);

			// Read from the model before saving; this number is the only key used afterwards to
			// find and reopen the delivery in the list.
			int deliveryNum = createTakeawayEditView.Model.Number;

			createTakeawayEditView.SaveDelivery(false);
			// Reopening after the save makes the following assertions read the delivery as it is
			// loaded again from the list.
			deliveriesListView.OpenDelivery(deliveryNum);

			// The same createTakeawayEditView reference is asserted after reopening, so the test
			// relies on that instance showing the reopened delivery.
			Assert.IsTrue(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(comment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");
			// Besides the two model values, the view's own problem-field check is run with true,
			// matching the flag set above.
			createTakeawayEditView.CheckProblemFields(true);

			#endregion

			#region Доставка в статусе Ждет приготовления

			// Per the region heading, printing moves the delivery to waiting for cooking;
			// reopening afterwards checks the problem survived that transition.
			createTakeawayEditView.PrintDelivery();
			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(comment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");
			createTakeawayEditView.CheckProblemFields(true);

			#endregion

			#region Доставка в статусе Пора готовить

			// Per the region heading, marking it cooked moves the delivery to the time-to-cook
			// status.
			createTakeawayEditView.CookedDelivery();
			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(comment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");
			createTakeawayEditView.CheckProblemFields(true);

			#endregion

			#region Доставка в статусе Ждет отправки

			// From this point the reopened delivery shows in the closed-order view rather than the
			// edit view, so the test waits for that view and asserts against it.
			createTakeawayEditView.SendDelivery(true);
			deliveriesListView.OpenDelivery(deliveryNum);

			// This view reference is reused for all later statuses; later WaitForNavigate calls
			// only wait and discard their result.
			IDeliveryOrderClosedView orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			orderClosedView.CheckProblemFields(true);

			#endregion

			#region Доставка в статусе В пути

			// Sent again from the closed-order view with (false, true); the region heading names
			// the resulting status as on the way.
			orderClosedView.SendDelivery(false, true);
			deliveriesListView.OpenDelivery(deliveryNum);

			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			orderClosedView.CheckProblemFields(true);

			#endregion

			#region Доставка в статусе Доставлена

			// Marked delivered; the problem must still be readable on the closed-order view in
			// that status.
			orderClosedView.DeliveredDelivery();
			deliveriesListView.OpenDelivery(deliveryNum);

			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			orderClosedView.CheckProblemFields(true);

			#endregion

			#region Доставка в статусе Закрыта

			// Once closed, the delivery is reopened only after the show-closed filter is ticked,
			// so it can still be listed and opened by number.
			orderClosedView.CloseDelivery();
			deliveriesListView.chkShowClosed.IsChecked = true;

			deliveriesListView.OpenDelivery(deliveryNum);

			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			orderClosedView.CheckProblemFields(true);

			// Leaves the closed-order view so the test ends outside the delivery.
			orderClosedView.ExitFromDelivery();

			#endregion
		}

		/// <summary>
		/// Courier delivery first saved without a problem. The flag is then set on the saved
		/// delivery with a short comment, the comment is replaced by a long one, and the flag is
		/// cleared. Through every later status the flag must stay false while the last comment is
		/// still returned.
		/// </summary>
		[Test(Description = "Редактирование проблемы, снятие флага проблемы доставки")]
		public void							DeliveryEditProblem()
		{
			CafeSession.OpenCafeSession(admin);

			// Two different texts are used so the second save proves the stored comment is
			// replaced, not kept.
			var nomenclature = NomenclatureItems.Shashlik;
			var comment = "Не открывают";
			var finalComment =
				"Приехал вовремя по адресу, указанный в доставке. Дома никого не оказалось, никто дверь не открыл. До клиента дозвониться не удалось.";

			#region Подготовка доставки

			IDeliveriesListView deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

			IDeliveryEditView createTakeawayEditView = deliveriesListView.CreateDelivery();

			createTakeawayEditView.SetRandomRequiredCustomerProperties();
			createTakeawayEditView.AddProducts(nomenclature);
			int deliveryNum = createTakeawayEditView.Model.Number;

			createTakeawayEditView.SaveDelivery(false);
			deliveriesListView.OpenDelivery(deliveryNum);

			// The problem is added on the reopened, already saved delivery, so this path covers
			// editing rather than creation.
			createTakeawayEditView.SetDeliveryProblem(true, comment);
			createTakeawayEditView.SaveDelivery(false);

			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(comment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");

			// The flag stays true while only the text changes; the reload below must return
			// finalComment.
			createTakeawayEditView.SetDeliveryProblem(true, finalComment);
			createTakeawayEditView.SaveDelivery(false);

			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(finalComment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");

			// The flag is cleared with a null comment; the assertion below expects ProblemComment
			// to remain finalComment, so clearing the flag must not erase the stored text.
			createTakeawayEditView.SetDeliveryProblem(false, null);

			createTakeawayEditView.SaveDelivery(false);

			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsFalse(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(finalComment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");
			#endregion

			#region Доставка в статусе Ждет приготовления

			// From here the test repeats the courier status walk, checking at each status that the
			// cleared flag is not set again and the comment is unchanged.
			createTakeawayEditView.PrintDelivery();
			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsFalse(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(finalComment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");

			#endregion

			#region Доставка в статусе Пора готовить

			createTakeawayEditView.CookedDelivery();
			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsFalse(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(finalComment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");

			#endregion

			#region Доставка в статусе Ждет отправки

			// After sending, the delivery reopens in the closed-order view, as in the first test.
			createTakeawayEditView.SendDelivery(true);
			deliveriesListView.OpenDelivery(deliveryNum);

			IDeliveryOrderClosedView orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsFalse(orderClosedView.Model.HasProblem);
			Assert.AreEqual(finalComment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			orderClosedView.CheckProblemFields(true);

			#endregion

			#region Доставка в статусе В пути

			// On-the-way status per the region heading, reached with the same (false, true)
			// arguments as in the first test.
			orderClosedView.SendDelivery(false, true);
			deliveriesListView.OpenDelivery(deliveryNum);

			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsFalse(orderClosedView.Model.HasProblem);
			Assert.AreEqual(finalComment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");

			#endregion

			#region Доставка в статусе Доставлена

			orderClosedView.DeliveredDelivery();
			deliveriesListView.OpenDelivery(deliveryNum);

			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsFalse(orderClosedView.Model.HasProblem);
			Assert.AreEqual(finalComment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");

			#endregion

			#region Доставка в статусе Закрыта

			// The show-closed filter is ticked so the closed delivery is still listed for
			// reopening.
			orderClosedView.CloseDelivery();
			deliveriesListView.chkShowClosed.IsChecked = true;
			deliveriesListView.OpenDelivery(deliveryNum);

			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsFalse(orderClosedView.Model.HasProblem);
			Assert.AreEqual(finalComment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");

			#endregion

			orderClosedView.ExitFromDelivery();
		}

		/// <summary>
		/// Courier delivery created with a problem and a long comment, then cancelled with
		/// ReturnNotPrintedOrder before it is printed. The cancelled delivery must still carry the
		/// flag and the full text.
		/// </summary>
		[Test(Description = "Проставление флага проблемы и отмена доставки из статуса Пора готовить")]
		public void							DeliveryProblem_Cancel_TimeToCook()
		{
			#region Подготовка данных

			CafeSession.OpenCafeSession(admin);

			var nomenclature = NomenclatureItems.Buterbrod;
			// Long, multi-sentence text; the exact-match assertions check that it is stored and
			// returned whole.
			var comment ="На краю дороги стоял дуб. Вероятно, в десять раз старше берез, составлявших лес, он был в десять раз толще и в два раза выше каждой березы. Это был огромный в два обхвата дуб с обломанными, давно видно, суками и с обломанной корой, заросшей старыми болячками. С огромными своими неуклюжими, несимметрично-растопыренными  корявыми руками и пальцами, он старым, сердитым и презрительным уродом стоял между улыбающимися березами. Только он один не хотел подчиняться обаянию весны и не хотел СИМВОЛОВ 500";
			#endregion

			#region Подготовка доставки

			IDeliveriesListView deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

			IDeliveryEditView createTakeawayEditView = deliveriesListView.CreateDelivery();

			createTakeawayEditView.SetRandomRequiredCustomerProperties();
			createTakeawayEditView.AddProducts(nomenclature);

			createTakeawayEditView.SetDeliveryProblem(true, comment);

			int deliveryNum = createTakeawayEditView.Model.Number;

			createTakeawayEditView.SaveDelivery(false);
			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(comment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");

			// Cancels the unprinted delivery; the test waits for the list view to return before
			// changing its filter.
			createTakeawayEditView.ReturnNotPrintedOrder();
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			// The cancelled delivery is opened only after show-cancelled is ticked; the filter is
			// unticked at the end of the test.
			deliveriesListView.chkShowCancelled.IsChecked = true;
			deliveriesListView.OpenDelivery(deliveryNum);

			IDeliveryOrderClosedView orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			orderClosedView.CheckProblemFields(true);

			orderClosedView.ExitFromDelivery();

			deliveriesListView.chkShowCancelled.IsChecked = false;
			#endregion
		}

		/// <summary>
		/// Courier delivery printed first with no problem. The flag is added after printing, and
		/// the delivery is then cancelled with ReturnPrintedOrder(true), the test's path for the
		/// cooking-started status.
		/// </summary>
		[Test(Description = "Проставление флага проблемы и отмена доставки из статуса Готовится")]
		public void							DeliveryProblem_Cancel_CookingStarted()
		{
			#region Подготовка данных

			CafeSession.OpenCafeSession(admin);
			var nomenclature = NomenclatureItems.Buterbrod;
			var comment =
				"Приехал вовремя по адресу, указанный в доставке. Дома никого не оказалось, никто дверь не открыл. До клиента дозвониться не удалось.";
			#endregion

			#region Подготовка доставки

			IDeliveriesListView deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
			IDeliveryEditView createTakeawayEditView = deliveriesListView.CreateDelivery();

			createTakeawayEditView.SetRandomRequiredCustomerProperties();
			createTakeawayEditView.AddProducts(nomenclature);

			int deliveryNum = createTakeawayEditView.Model.Number;

			// Printed straight from creation without a separate SaveDelivery call; reopening by
			// number afterwards relies on the print having stored the delivery.
			createTakeawayEditView.PrintDelivery();
			deliveriesListView.OpenDelivery(deliveryNum);

			// The problem is set on the printed delivery, so the flag is added after the status
			// has already moved on.
			createTakeawayEditView.SetDeliveryProblem(true, comment);
			createTakeawayEditView.SaveDelivery(false);

			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(comment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");

			// Cancellation for an already printed order; the list view must come back before its
			// filter is changed.
			createTakeawayEditView.ReturnPrintedOrder(true);
			ViewManager.WaitForNavigate<IDeliveriesListView>();


			deliveriesListView.chkShowCancelled.IsChecked = true;
			deliveriesListView.OpenDelivery(deliveryNum);

			IDeliveryOrderClosedView orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			orderClosedView.CheckProblemFields(true);

			orderClosedView.ExitFromDelivery();

			deliveriesListView.chkShowCancelled.IsChecked = false;
			#endregion
		}

		/// <summary>
		/// The problem is set at creation and the delivery goes straight to the waiting-to-send
		/// status with SendDelivery(true). No SaveDelivery is called, so the send action itself
		/// must store the flag. The delivery is then cancelled from the closed-order view.
		/// </summary>
		[Test(Description = "Проставление флага проблемы и отмена доставки из статуса Ждет отправки")]
		public void							DeliveryProblem_Cancel_Waiting()
		{
			#region Подготовка данных

			CafeSession.OpenCafeSession(admin);
			var nomenclature = NomenclatureItems.Buterbrod;
			// Digits, punctuation and the numero sign check that special characters come back
			// unchanged.
			var comment =
				"1234567890!№;%:?(())9870146 странный текст проблемы 89098902893478 23987 9*?*(";

			#endregion

			#region Подготовка доставки

			IDeliveriesListView deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
			IDeliveryEditView createTakeawayEditView = deliveriesListView.CreateDelivery();

			createTakeawayEditView.SetRandomRequiredCustomerProperties();
			createTakeawayEditView.AddProducts(nomenclature);

			int deliveryNum = createTakeawayEditView.Model.Number;

			createTakeawayEditView.SetDeliveryProblem(true, comment);
			createTakeawayEditView.SendDelivery(true);
			deliveriesListView.OpenDelivery(deliveryNum);

			IDeliveryOrderClosedView orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");

			// Cancellation here goes through the closed-order view, since a sent delivery no
			// longer opens in the edit view.
			orderClosedView.CancelDelivery();
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			deliveriesListView.chkShowCancelled.IsChecked = true;
			deliveriesListView.OpenDelivery(deliveryNum);
			// The waited view is not stored; the assertions below keep using the orderClosedView
			// reference taken before cancelling.
			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			orderClosedView.CheckProblemFields(true);

			orderClosedView.ExitFromDelivery();

			deliveriesListView.chkShowCancelled.IsChecked = false;
			#endregion
		}

		/// <summary>
		/// Same flow as the waiting-to-send test, except that SendDelivery gets a second true
		/// argument. The test description names the resulting status as on the way.
		/// </summary>
		[Test(Description = "Проставление флага проблемы и отмена доставки из статуса В пути")]
		public void							DeliveryProblem_Cancel_OnWay()
		{
			#region Подготовка данных

			CafeSession.OpenCafeSession(admin);
			var nomenclature = NomenclatureItems.Buterbrod;
			var comment =
				"1234567890!№;%:?(())9870146 странный текст проблемы 89098902893478 23987 9*?*(";
			#endregion

			#region Подготовка доставки

			IDeliveriesListView deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
			IDeliveryEditView createTakeawayEditView = deliveriesListView.CreateDelivery();

			createTakeawayEditView.SetRandomRequiredCustomerProperties();
			createTakeawayEditView.AddProducts(nomenclature);

			int deliveryNum = createTakeawayEditView.Model.Number;

			createTakeawayEditView.SetDeliveryProblem(true, comment);
			// Sending with (true, true) on the edit view is the only step that differs from the
			// waiting-to-send test.
			createTakeawayEditView.SendDelivery(true,true);
			deliveriesListView.OpenDelivery(deliveryNum);

			IDeliveryOrderClosedView orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");

			orderClosedView.CancelDelivery();
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			deliveriesListView.chkShowCancelled.IsChecked = true;
			deliveriesListView.OpenDelivery(deliveryNum);
			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			orderClosedView.CheckProblemFields(true);

			orderClosedView.ExitFromDelivery();
			deliveriesListView.chkShowCancelled.IsChecked = false;
			#endregion
		}

		/// <summary>
		/// Courier delivery sent with the problem set, then closed from the closed-order view. It
		/// is reopened through show-closed, cancelled from the closed status, and reopened through
		/// show-cancelled. The flag and comment are checked after each of those steps.
		/// </summary>
		[Test(Description = "Проставление флага проблемы доставки и отмена доставки из статуса Закрыта")]
		public void							DeliveryProblem_Cancel_Closed()
		{
			#region Подготовка данных

			CafeSession.OpenCafeSession(admin);
			var nomenclature = NomenclatureItems.Salad;
			var comment =
				 "На краю дороги стоял дуб. Вероятно, в десять раз старше берез, составлявших лес, он был в десять раз толще и в два раза выше каждой березы. Это был огромный в два обхвата дуб с обломанными, давно видно, суками и с обломанной корой, заросшей старыми болячками. С огромными своими неуклюжими, несимметрично-растопыренными  корявыми руками и пальцами, он старым, сердитым и презрительным уродом стоял между улыбающимися березами. Только он один не хотел подчиняться обаянию весны и не хотел СИМВОЛОВ 500";

			#endregion

			#region Подготовка доставки

			IDeliveriesListView deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
			IDeliveryEditView createTakeawayEditView = deliveriesListView.CreateDelivery();
			
			// The number is read right after creation, before products and customer data are
			// added, and it is still valid for reopening after the send.
			int deliveryNum = createTakeawayEditView.Model.Number;

			createTakeawayEditView.AddProducts(nomenclature);
			createTakeawayEditView.SetRandomRequiredCustomerProperties();

			createTakeawayEditView.SetDeliveryProblem(true, comment);

			createTakeawayEditView.SendDelivery(true, true);
			deliveriesListView.OpenDelivery(deliveryNum);

			IDeliveryOrderClosedView orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");

			// Closing from the closed-order view returns to the list; no payment step is awaited
			// in this courier flow.
			orderClosedView.CloseDelivery();
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			// Needed before OpenDelivery so the closed delivery appears in the list.
			deliveriesListView.chkShowClosed.IsChecked = true;

			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");

			// Cancels a delivery that is already closed, the case named in the test description.
			orderClosedView.CancelDelivery();
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			// Show-closed stays ticked here as well; both filters are reset once the test
			// finishes.
			deliveriesListView.chkShowCancelled.IsChecked = true;

			deliveriesListView.OpenDelivery(deliveryNum);
			ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			orderClosedView.CheckProblemFields(true);

			orderClosedView.ExitFromDelivery();
			deliveriesListView.chkShowCancelled.IsChecked = false;
			deliveriesListView.chkShowClosed.IsChecked = false;

			#endregion
		}

		/// <summary>
		/// Pickup delivery created with CreatePickupDelivery. The problem is added after the first
		/// save, then the delivery is walked through print and cook. It is closed through the
		/// payment screen and finally cancelled from the closed status, with the flag and comment
		/// checked at each step.
		/// </summary>
		[Test(Description = "Проверка флага проблемы в разных статусах. Самовывозная доставка. Отмена со статусе Закрыт.")]
		public void							DeliverySS_SetProblem_CancelClosed()
		{
			#region Подготовка данных

			CafeSession.OpenCafeSession(admin);
			var nomenclature = NomenclatureItems.Salad;
			#endregion

			#region Подготовка доставки

			IDeliveriesListView deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
			
			var comment =
				"Приехал вовремя по адресу, указанный в доставке. Дома никого не оказалось, никто дверь не открыл. До клиента дозвониться не удалось.";


			IDeliveryEditView createTakeawayEditView =
				deliveriesListView.CreatePickupDelivery();


			int deliveryNum = createTakeawayEditView.Model.Number;

			createTakeawayEditView.AddProducts(nomenclature);
			// Order sum captured right after adding products; it is the amount later passed to the
			// payment screen when the delivery is closed.
			var sum = createTakeawayEditView.Model.Order.Sum;
			createTakeawayEditView.SetRandomRequiredCustomerProperties();

			createTakeawayEditView.SaveDelivery(false);
			deliveriesListView.OpenDelivery(deliveryNum);

			// As in the courier edit test, the problem is added to an already saved delivery.
			createTakeawayEditView.SetDeliveryProblem(true, comment);
			createTakeawayEditView.SaveDelivery(false);

			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(comment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");
			createTakeawayEditView.CheckProblemFields(true);

			#endregion

			#region Доставка в статусе Ждет приготовления

			createTakeawayEditView.PrintDelivery();
			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(comment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");
			createTakeawayEditView.CheckProblemFields(true);

			#endregion

			#region Доставка в статусе Пора готовить

			createTakeawayEditView.CookedDelivery();
			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(createTakeawayEditView.Model.HasProblem);
			Assert.AreEqual(comment, createTakeawayEditView.Model.ProblemComment, "Проверка текста проблемы");
			createTakeawayEditView.CheckProblemFields(true);

			#endregion

			#region Доставка в статусе Закрыта

			// For this pickup delivery, closing from the edit view leads to the payment view,
			// which the test waits for before paying.
			createTakeawayEditView.CloseDelivery();
			IPaymentView paymentView = ViewManager.WaitForNavigate<IPaymentView>();
			// Pays with the first argument true, the captured sum, and zero for the other two
			// amounts; afterwards the list view must come back before the filter is ticked.
			paymentView.PayOrderFast(true, sum, 0, 0);
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			deliveriesListView.chkShowClosed.IsChecked = true;
			deliveriesListView.OpenDelivery(deliveryNum);

			// First time this test sees the closed-order view; before closing, all checks ran on
			// the edit view.
			IDeliveryOrderClosedView orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");

			orderClosedView.CheckProblemFields(true);
			#endregion

			#region Отмена со статуса Закрыта.

			orderClosedView.CancelDelivery();
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			deliveriesListView.chkShowCancelled.IsChecked = true;
			deliveriesListView.OpenDelivery(deliveryNum);

			// The waited view is reassigned here, unlike the courier tests, which keep the earlier
			// reference after cancelling.
			orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");

			orderClosedView.CheckProblemFields(true);

			orderClosedView.ExitFromDelivery();
			#endregion

			deliveriesListView.chkShowCancelled.IsChecked = false;
		}

		/// <summary>
		/// Pickup delivery created with the problem and special-character text. After saving, the
		/// flag is cleared while a new comment is passed. The assertions then expect the flag to be
		/// false and the comment to be the new text, at the print step and after closing with
		/// payment.
		/// </summary>
		[Test(Description = "Редактирование проблемы (снятие флага проблемности). Самовывозная доставка.")]
		public void							DeliverySS_EditProblem()
		{
			CafeSession.OpenCafeSession(admin);
			var nomenclature = NomenclatureItems.Salad;
			string comment =
				"1234567890!№;%:?(())9870146 странный текст проблемы 89098902893478 23987 9*?*(";
			// Differs from the first comment, so the reload proves the text was updated in the
			// same save that cleared the flag.
			var finalComment =
				"Не открывают";

			IDeliveriesListView deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();

			IDeliveryEditView takeawayEditView =	deliveriesListView.CreatePickupDelivery();
			int deliveryNum = takeawayEditView.Model.Number;

			takeawayEditView.AddProducts(nomenclature);
			// Sum read after products are added and before customer data is set; it is passed
			// unchanged to the payment screen.
			var sum = takeawayEditView.Model.Order.Sum;
			takeawayEditView.SetRandomRequiredCustomerProperties();

			takeawayEditView.SetDeliveryProblem(true, comment);

			takeawayEditView.SaveDelivery(false);
			deliveriesListView.OpenDelivery(deliveryNum);

			#region Проверка снятия флага проблемы.

			// Unlike the courier edit test, the flag is cleared while a new comment is supplied;
			// the reload must return that new comment with the flag off.
			takeawayEditView.SetDeliveryProblem(false, finalComment);
			takeawayEditView.SaveDelivery(false);

			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsFalse(takeawayEditView.Model.HasProblem);
			Assert.AreEqual(finalComment,takeawayEditView.Model.ProblemComment,"Проверка текста проблемы");

			#endregion

			#region статус: готовится

			// Per the region heading, printing moves this pickup delivery to cooking; the cleared
			// flag must stay false.
			takeawayEditView.PrintDelivery();
			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsFalse(takeawayEditView.Model.HasProblem);
			Assert.AreEqual(finalComment, takeawayEditView.Model.ProblemComment, "Проверка текста проблемы");
			#endregion

			#region статус: закрыт

			// Closes straight after printing, without the CookedDelivery step used in the other
			// pickup test, and goes through the payment view.
			takeawayEditView.CloseDelivery();

			IPaymentView paymentView = ViewManager.WaitForNavigate<IPaymentView>();

			paymentView.PayOrderFast(true, sum, 0, 0);
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			deliveriesListView.chkShowClosed.IsChecked = true;

			deliveriesListView.OpenDelivery(deliveryNum);

			IDeliveryOrderClosedView orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsFalse(orderClosedView.Model.HasProblem);
			Assert.AreEqual(finalComment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");
			// The closed-order check is run with true even though the flag was cleared earlier in
			// this test.
			orderClosedView.CheckProblemFields(true);

			orderClosedView.ExitFromDelivery();
			// Show-closed is unticked after leaving the delivery.
			deliveriesListView.chkShowClosed.IsChecked = false;

			#endregion
		}

		/// <summary>
		/// Pickup delivery created with a problem and a long comment. It is cancelled with
		/// ReturnNotPrintedOrder before printing. Then it is reopened from the cancelled list,
		/// where the flag and full text must still be present.
		/// </summary>
		[Test(Description = "Отмена проблемной самовывозной доставки из статуса Пора готовить.")]
		public void							DeliverySS_Problem_CancelTimeToCook()
		{
			#region Подготовка данных

			CafeSession.OpenCafeSession(admin);
			var nomenclature = NomenclatureItems.Salad;
			var comment =
				"На краю дороги стоял дуб. Вероятно, в десять раз старше берез, составлявших лес, он был в десять раз толще и в два раза выше каждой березы. Это был огромный в два обхвата дуб с обломанными, давно видно, суками и с обломанной корой, заросшей старыми болячками. С огромными своими неуклюжими, несимметрично-растопыренными  корявыми руками и пальцами, он старым, сердитым и презрительным уродом стоял между улыбающимися березами. Только он один не хотел подчиняться обаянию весны и не хотел СИМВОЛОВ 500";

			#endregion

			#region Подготовка доставки

			IDeliveriesListView deliveriesListView = ViewManager.ForceNavigateToDeliveriesListView();
			
			IDeliveryEditView takeawayEditView = deliveriesListView.CreatePickupDelivery();

			int deliveryNum = takeawayEditView.Model.Number;

			takeawayEditView.AddProducts(nomenclature);
			takeawayEditView.SetRandomRequiredCustomerProperties();
			// Set before the first save, so the flag and comment go in with the creation itself.
			takeawayEditView.SetDeliveryProblem(true, comment);

			takeawayEditView.SaveDelivery(false);
			deliveriesListView.OpenDelivery(deliveryNum);

			Assert.IsTrue(takeawayEditView.Model.HasProblem);
			Assert.AreEqual(comment, takeawayEditView.Model.ProblemComment, "Проверка текста проблемы");
			takeawayEditView.CheckProblemFields(true);

			// Cancels before printing, as in the courier time-to-cook test, and waits for the list
			// view before ticking the show-cancelled filter.
			takeawayEditView.ReturnNotPrintedOrder();
			ViewManager.WaitForNavigate<IDeliveriesListView>();

			deliveriesListView.chkShowCancelled.IsChecked = true;
			deliveriesListView.OpenDelivery(deliveryNum);

			IDeliveryOrderClosedView orderClosedView = ViewManager.WaitForNavigate<IDeliveryOrderClosedView>();

			Assert.IsTrue(orderClosedView.Model.HasProblem);
			Assert.AreEqual(comment, orderClosedView.Model.ProblemComment, "Проверка текста проблемы");

			orderClosedView.CheckProblemFields(true);

			orderClosedView.ExitFromDelivery();
			// Resets the filter ticked above after leaving the delivery.
			deliveriesListView.chkShowCancelled.IsChecked = false;
			#endregion
		}
	}
}
