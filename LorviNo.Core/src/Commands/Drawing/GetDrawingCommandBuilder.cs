/*
 * Gives navigation to the drawing screen a result. Running the command subscribes to
 * DrawingCompleteMessage, creates a fresh completion source and navigates to DrawingViewModel. It
 * then waits until a message completes that source and passes the received file to the injected
 * IDrawingReceiver. Finally it clears the source and disposes the subscription token.
 */
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using LorviNo.Core.Commands.Base;
using LorviNo.Core.Interfaces;
using LorviNo.Core.Messenging.Messages.Drawing;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.Services;
using LorviNo.Core.ViewModels.Drawing;

namespace LorviNo.Core.Commands.Drawing
{

    public class GetDrawingCommandBuilder : AsyncGuardedCommandBuilder
    {
        private readonly IMvxNavigationService _navigatingService;
        private readonly IDrawingReceiver _drawingReceiver;

        
        /// <summary>
        /// Kept so the subscription stays alive while waiting for the drawing; it is disposed once
        /// the result arrives.
        /// </summary>
        private MvxSubscriptionToken _token;
        private TaskCompletionSource<File> _drawingTaskCompletionSource;

        public GetDrawingCommandBuilder(IDrawingReceiver drawingReceiver)
        {
            _navigatingService = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            _drawingReceiver = drawingReceiver;
        }

        protected override async Task ExecuteCommandAction()
        {
            // Subscribing before navigating means a completion message published during navigation
            // is not missed.
            _token = ServicesLocation.Messenger.Subscribe<DrawingCompleteMessage>(OnDrawingComplete);
            _drawingTaskCompletionSource = new TaskCompletionSource<File>();

            // Navigate to drawing view model
            await _navigatingService.Navigate<DrawingViewModel>();
            // This completes only when OnDrawingComplete sets a result; the navigation await alone
            // does not yield the file.
            var result = await _drawingTaskCompletionSource.Task;
            _drawingReceiver.SetDrawing(result);

            _drawingTaskCompletionSource = null;
            _token.Dispose();
        }

        private void OnDrawingComplete(DrawingCompleteMessage obj)
        {
            // TrySetResult ignores any further message once the source has completed, and the null
            // check skips messages that arrive after the field is cleared.
            _drawingTaskCompletionSource?.TrySetResult(obj.ImageFile);
        }
    }
}
