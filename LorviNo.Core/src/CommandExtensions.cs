using System.Windows.Input;

namespace LorviNo.Core
{
    public static class CommandExtensions
    {
        /// <summary>
        /// Runs a command that takes no parameter.
        /// </summary>
        public static void Execute(this ICommand command)
        {
            command.Execute(null);
        }
    }
}
