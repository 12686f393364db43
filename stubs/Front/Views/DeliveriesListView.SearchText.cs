// Stand-in for the Front application: the list's search text, which a new delivery takes over.
namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveriesListView
    {
        /// <summary>Hands the search text to the customer search of a new delivery and empties the box.</summary>
        public string TakeSearchText()
        {
            var text = search;
            search = string.Empty;
            return text;
        }
    }
}
