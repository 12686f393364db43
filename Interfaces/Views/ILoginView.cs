namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The login screen; a card swiped here logs its user in.</summary>
    public interface ILoginView
    {
    }
}
