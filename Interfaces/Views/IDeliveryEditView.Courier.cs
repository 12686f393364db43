using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The order tab's apply and the courier's route sheet.</summary>
    public partial interface IDeliveryEditView
    {
        /// <summary>Saves, from the order tab.</summary>
        IButton btnApplyOpened { get; }

        /// <summary>Prints the courier's route sheet ("Маршрутный лист").</summary>
        IButton btnPrintRouteSheet { get; }
    }
}
