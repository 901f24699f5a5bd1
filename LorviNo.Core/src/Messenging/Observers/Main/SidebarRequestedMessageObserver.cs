/*
 * Opens the sidebar by navigating to SidebarViewModel through the navigating object supplied at
 * construction, passing the message's presentation data unchanged.
 */
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.ViewModels.Base;
using LorviNo.Core.ViewModels.Sidebar;

namespace LorviNo.Core.Messenging.Observers.Main
{
    public class SidebarRequestedMessageObserver : MvxMessageObserver<ShowSidebarMvxMessage>
    {
        private readonly INavigatingObject _navigatingObject;

        public SidebarRequestedMessageObserver(INavigatingObject navigatingObject) : base(observeInBackground: false)
        {
            _navigatingObject = navigatingObject;
        }

        /// <summary>
        /// Because the handler is async void, the messenger does not wait for navigation to finish.
        /// </summary>
        protected override async void OnMessageArrived(ShowSidebarMvxMessage messageToHandle)
        {
            await _navigatingObject.NavigateTo<SidebarViewModel, SidebarPresentationData>(messageToHandle.SidebarPresentationData);
        }
    }
}
