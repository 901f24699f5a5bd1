using System;
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;

namespace LorviNo.Core.Messenging.Observers.Base
{
  /// <summary>
  /// Starts and stops a screen's observers together. Stopping leaves the observers that observe
  /// in the background running; disposing stops them all.
  /// </summary>
  public class MvxMessageObserversController : IDisposable
  {
    private readonly IMvxMessenger _messenger;
    private readonly List<IMvxMessageObserver> _observers = new List<IMvxMessageObserver>();
    /// <summary>
    /// While true, observers added later start at once.
    /// </summary>
    private bool _isObserving;

    public MvxMessageObserversController(IMvxMessenger messenger)
    {
      _messenger = messenger;
    }

    public MvxMessageObserversController AddObservers(params IMvxMessageObserver[] observers)
    {
      return AddObservers((IEnumerable<IMvxMessageObserver>) observers);
    }

    public MvxMessageObserversController AddObservers(IEnumerable<IMvxMessageObserver> observers)
    {
      foreach (var observer in observers)
      {
        _observers.Add(observer);
        // Otherwise the observer waits for StartObserving.
        if (_isObserving)
        {
          observer.Start(_messenger);
        }
      }

      return this;
    }

    public void StartObserving()
    {
      _isObserving = true;
      // Observers left running by StopObserving get Start called again.
      _observers.ForEach(o => o.Start(_messenger));
    }

    public void StopObserving()
    {
      _isObserving = false;
      _observers.ForEach(o =>
      {
        if (!o.ObserveInBackground)
        {
          o.Stop();
        }
      });
    }

    public void Dispose()
    {
      _isObserving = false;
      _observers.ForEach(o => o.Stop());
      // Emptied, so the same controller can take new observers afterwards.
      _observers.Clear();
    }
  }
}
