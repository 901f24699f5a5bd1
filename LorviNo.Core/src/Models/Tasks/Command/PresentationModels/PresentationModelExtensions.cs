using System.Threading.Tasks;
using MvvmCross;
using LorviNo.Core.Utils;

namespace LorviNo.Core.Models.Tasks.Command.PresentationModels
{
    /// <summary>
    /// Copies of presentation models, and new steps built from them, through the registered
    /// ICommandsUtil.
    /// </summary>
    public static class PresentationModelExtensions
    {
        public static T Copy<T>(this T model) where T : BaseTaskCommandPresentationModel
        {
            return Mvx.IoCProvider.Resolve<ICommandsUtil>().Copy(model);
        }

        /// <summary>
        /// The copy is made on a background thread.
        /// </summary>
        public static Task<T> AsyncCopy<T>(this T model) where T : BaseTaskCommandPresentationModel
        {
            return Task.Run(() => model.Copy());
        }

        /// <summary>
        /// A new step of the model's command type, initialised with a copy of the model.
        /// </summary>
        public static TaskCommand CopyCommand(this BaseTaskCommandPresentationModel model)
        {
            return Mvx.IoCProvider.Resolve<ICommandsUtil>().CopyCommand(model);
        }
    }
}
