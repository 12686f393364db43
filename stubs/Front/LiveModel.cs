// Stand-in for the Front application: the model a view gives out, which always shows what the
// view shows now.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Stub
{
    /// <summary>
    /// The model of a view of one delivery, bound to the view rather than to one delivery: read later,
    /// after the view has shown another delivery, it reads that one. So is its <see cref="IDeliveryViewModel.Delivery"/>.
    /// </summary>
    internal class LiveModel : DispatchProxy
    {
        private Func<Delivery> shown;

        /// <summary>The model of the delivery the view shows at each reading.</summary>
        public static IDeliveryViewModel Of(Func<Delivery> shown)
        {
            var model = Create<IDeliveryViewModel, LiveModel>();
            ((LiveModel)model).shown = shown;
            return model;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            if (targetMethod.DeclaringType == typeof(IDeliveryViewModel) && targetMethod.Name == "get_Delivery")
                return this;
            try
            {
                return targetMethod.Invoke(shown(), args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
