using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The courier's route sheet.</summary>
    public partial interface IDeliveryEditView
    {
        /// <summary>Prints the courier's route sheet ("Маршрутный лист").</summary>
        IButton btnPrintRouteSheet { get; }
    }
}
