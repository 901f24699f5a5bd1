/*
 * Stores the navigation parameter as the Url a web view binds to.
 */
using LorviNo.Core.ViewModels.Base;

namespace LorviNo.Core.ViewModels.Extras
{
    public class WebViewViewModel : BaseApplicationMvxViewModel<string>
    {
        public string Url { get; set; }

        public override void Prepare(string parameter)
        {
            base.Prepare(parameter);

            Url = parameter;
        }
    }
}
