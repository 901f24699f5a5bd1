/*
 * Observer that starts on a given MvvmCross messenger, can stop, and reports whether it observes
 * in background.
 */
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Observers.Base
{
  public interface IMvxMessageObserver
  {
    bool IsObserving { get; }

    bool ObserveInBackground { get; }

    void Start(IMvxMessenger messenger);

    void Stop();
  }
}
