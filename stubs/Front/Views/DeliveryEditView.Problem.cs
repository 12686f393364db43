// Stand-in for the Front application: the problem mark of the delivery being edited.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryEditView
    {
        private Button problemButton;

        /// <summary>The mark and the comment go with the delivery when it is next stored.</summary>
        public IButton btnProblem => problemButton ??= new Button("Проблема", null,
            () => app.Problem.Show(draft, (isProblem, comment) => Edit(() =>
            {
                draft.HasProblem = isProblem;
                draft.ProblemComment = comment;
            })));

        public ILabel lblProblemComment => new Label(() => draft.ProblemComment);
    }
}
