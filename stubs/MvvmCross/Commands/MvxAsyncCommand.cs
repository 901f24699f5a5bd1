// Stand-in for MvvmCross (MvxAsyncCommand, MvxAsyncCommand<T>): a command over a task; while it
// runs it cannot execute again unless concurrent executions are allowed.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MvvmCross.Commands
{
    public abstract class MvxAsyncCommandBase : MvxCommandBase
    {
        private readonly bool _allowConcurrentExecutions;
        private int _runningCount;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            _allowConcurrentExecutions = allowConcurrentExecutions;
        }

        public bool IsRunning => Volatile.Read(ref _runningCount) > 0;

        protected bool CanStart => _allowConcurrentExecutions || !IsRunning;

        protected async Task Run(Func<Task> execution)
        {
            Interlocked.Increment(ref _runningCount);
            RaiseCanExecuteChanged();
            try
            {
                await execution();
            }
            finally
            {
                Interlocked.Decrement(ref _runningCount);
                RaiseCanExecuteChanged();
            }
        }
    }

    public class MvxAsyncCommand : MvxAsyncCommandBase, IMvxAsyncCommand
    {
        private readonly Func<Task> _execute;
        private readonly Func<bool> _canExecute;

        public MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return CanStart && (_canExecute == null || _canExecute());
        }

        public bool CanExecute()
        {
            return CanExecute(null);
        }

        public async void Execute(object parameter)
        {
            await ExecuteAsync(parameter);
        }

        public void Execute()
        {
            Execute(null);
        }

        public Task ExecuteAsync(object parameter = null)
        {
            return CanExecute(parameter) ? Run(_execute) : Task.CompletedTask;
        }
    }

    public class MvxAsyncCommand<T> : MvxAsyncCommandBase, IMvxAsyncCommand<T>
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false)
            : base(allowConcurrentExecutions)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return CanExecute(ConvertParameter<T>(parameter));
        }

        public bool CanExecute()
        {
            return CanExecute(default(T));
        }

        public bool CanExecute(T parameter)
        {
            return CanStart && (_canExecute == null || _canExecute(parameter));
        }

        public async void Execute(object parameter)
        {
            await ExecuteAsync(ConvertParameter<T>(parameter));
        }

        public void Execute()
        {
            Execute(null);
        }

        public async void Execute(T parameter)
        {
            await ExecuteAsync(parameter);
        }

        public Task ExecuteAsync(T parameter)
        {
            return CanExecute(parameter) ? Run(() => _execute(parameter)) : Task.CompletedTask;
        }
    }
}
