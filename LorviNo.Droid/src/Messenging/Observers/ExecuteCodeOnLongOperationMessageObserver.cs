/*
 * Turns long-operation messages into two callbacks. A message reporting a start runs the start
 * action, and a message reporting a finish runs the finish action.
 */
using System;
using LorviNo.Core.Messenging.Messages.Base;
using LorviNo.Core.Messenging.Observers.Base;

namespace LorviNo.Droid.Messenging.Observers
{
    /// <summary>
    /// Runs one action when a long operation starts and another when it finishes.
    /// </summary>
    public class ExecuteCodeOnLongOperationMessageObserver : MvxMessageObserver<LongRunningAsyncOperationMvxMessage>
    {
        private readonly Action _onStarted;
        private readonly Action _onFinished;

        public ExecuteCodeOnLongOperationMessageObserver(Action onStarted, Action onFinished) : base(false)
        {
            _onStarted = onStarted;
            _onFinished = onFinished;
        }

        protected override void OnMessageArrived(LongRunningAsyncOperationMvxMessage messageToHandle)
        {
            // HasStarted is checked first, so a message with both flags runs only the start
            // action. A message with neither flag runs nothing, and a null action is skipped.
            if (messageToHandle.HasStarted)
            {
                _onStarted?.Invoke();
            }
            else if (messageToHandle.HasFinished)
            {
                _onFinished?.Invoke();
            }
        }
    }
}
