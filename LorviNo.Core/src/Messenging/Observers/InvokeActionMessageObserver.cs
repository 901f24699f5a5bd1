/*
 * Adapts a delegate into a message observer: each arriving TMessage is passed unchanged to the
 * action given to the constructor, so callers can react to one message type without writing a
 * dedicated observer class.
 */
using System;
using LorviNo.Core.Messenging.Observers.Base;
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Observers
{
    public class InvokeActionMessageObserver<TMessage> : MvxMessageObserver<TMessage> where TMessage : MvxMessage
    {
        private readonly Action<TMessage> _actionToInvoke;

        public InvokeActionMessageObserver() : base(false)
        {
        }

        public InvokeActionMessageObserver(Action<TMessage> actionToInvoke) : base(false)
        {
            _actionToInvoke = actionToInvoke;
        }

        protected override void OnMessageArrived(TMessage messageToHandle)
        {
            _actionToInvoke.Invoke(messageToHandle);
        }
    }
}
