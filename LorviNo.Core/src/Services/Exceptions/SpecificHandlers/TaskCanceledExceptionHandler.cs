/*
 * Treats any TaskCanceledException as a timeout: it publishes the timeout toast as a full-width
 * sidebar message and always reports the exception as handled.
 */
using System;
using System.Threading.Tasks;
using LorviNo.Core.Data.DataStructures;
using LorviNo.Core.Messenging.Messages.Main;
using LorviNo.Core.Resources;

namespace LorviNo.Core.Services.Exceptions.SpecificHandlers
{
    [ExceptionHandler(typeof(TaskCanceledExceptionHandler), typeof(TaskCanceledException))]
    public class TaskCanceledExceptionHandler : IExceptionHandler
    {
        public bool HandleException(Exception e)
        {
            ShowSidebarMvxMessage.Publish(this, null, UserInterface.Toast_Timeout, SidebarType.FullWidth);
            return true;
        }
    }
}
