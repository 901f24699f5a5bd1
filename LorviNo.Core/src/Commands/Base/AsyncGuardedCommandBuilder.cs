using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;

namespace LorviNo.Core.Commands.Base
{
  /// <summary>
  /// Builds a command whose action runs once at a time: a tap while it runs is ignored, an
  /// exception goes to the exception guard, and the actions enqueued during the run follow it.
  /// </summary>
  public abstract class AsyncGuardedCommandBuilder
  {
    private readonly Queue<Action> _afterCommandExecuted = new Queue<Action>();
    private bool _isExecuting;

    protected abstract Task ExecuteCommandAction();

    protected void EnqueueAfterCommandExecuted(Action action)
    {
      _afterCommandExecuted.Enqueue(action);
    }

    public IMvxCommand BuildCommand()
    {
      return new MvxExceptionGuardedCommand(Execute);
    }

    private async Task Execute()
    {
      if (_isExecuting)
      {
        return;
      }

      _isExecuting = true;
      try
      {
        await ExecuteCommandAction();
      }
      finally
      {
        _isExecuting = false;
        while (_afterCommandExecuted.Count > 0)
        {
          _afterCommandExecuted.Dequeue()();
        }
      }
    }
  }

  /// <summary>
  /// The same for a command that takes an item, such as a tapped list item.
  /// </summary>
  public abstract class AsyncGuardedCommandBuilder<TItem>
  {
    private bool _isExecuting;

    protected abstract Task ExecuteCommandAction(TItem item);

    public IMvxCommand<TItem> BuildCommand()
    {
      return new MvxExceptionGuardedCommand<TItem>(Execute);
    }

    private async Task Execute(TItem item)
    {
      if (_isExecuting)
      {
        return;
      }

      _isExecuting = true;
      try
      {
        await ExecuteCommandAction(item);
      }
      finally
      {
        _isExecuting = false;
      }
    }
  }
}
