// Stand-in for MvvmCross (IMvxCommand, IMvxCommand<T>, IMvxAsyncCommand, IMvxAsyncCommand<T>):
// ICommand with parameterless calls and RaiseCanExecuteChanged.
using System.Threading.Tasks;
using System.Windows.Input;

namespace MvvmCross.Commands
{
    public interface IMvxCommand : ICommand
    {
        void RaiseCanExecuteChanged();

        void Execute();

        bool CanExecute();
    }

    public interface IMvxCommand<T> : IMvxCommand
    {
        void Execute(T parameter);

        bool CanExecute(T parameter);
    }

    /// <summary>
    /// MvvmCross's IMvxAsyncCommand also declares Cancel, but this stub has none.
    /// </summary>
    public interface IMvxAsyncCommand : IMvxCommand
    {
        Task ExecuteAsync(object parameter = null);

        bool IsRunning { get; }
    }

    public interface IMvxAsyncCommand<T> : IMvxCommand<T>
    {
        Task ExecuteAsync(T parameter);

        bool IsRunning { get; }
    }
}
