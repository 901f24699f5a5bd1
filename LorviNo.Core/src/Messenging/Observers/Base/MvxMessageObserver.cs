using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Observers.Base
{
  /// <summary>
  /// Handles one message type on the main thread while started. Observers that observe in the
  /// background keep listening while their screen is paused.
  /// </summary>
  public abstract class MvxMessageObserver<TMessage> : IMvxMessageObserver where TMessage : MvxMessage
  {
    private MvxSubscriptionToken _token;

    protected MvxMessageObserver(bool observeInBackground = false)
    {
      ObserveInBackground = observeInBackground;
    }

    public bool IsObserving => _token != null;

    public virtual bool ObserveInBackground { get; }

    public void Start(IMvxMessenger messenger)
    {
      if (IsObserving)
      {
        return;
      }

      _token = messenger.SubscribeOnMainThread<TMessage>(OnMessageArrived, MvxReference.Strong);
    }

    public void Stop()
    {
      _token?.Dispose();
      _token = null;
    }

    protected abstract void OnMessageArrived(TMessage messageToHandle);
  }
}
