// Stand-in for the Front application: the problem mark of a sent or finished delivery.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryOrderClosedView
    {
        private Button problemButton;

        /// <summary>A problem can be marked at any stage; here it is stored at once.</summary>
        public IButton btnProblem => problemButton ??= new Button("Проблема", null,
            () => app.Problem.Show(draft, (isProblem, comment) =>
            {
                foreach (var delivery in new[] { draft, app.Store.Find(draft.Number) })
                {
                    delivery.HasProblem = isProblem;
                    delivery.ProblemComment = comment;
                }
            }));

        public ILabel lblProblemComment => new Label(() => draft.ProblemComment);
    }
}
