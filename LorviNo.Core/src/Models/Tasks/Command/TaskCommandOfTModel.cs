/*
 * Binds a step to a typed presentation model. `InitBase` stores the model both as the base model
 * and as the typed `Model`, then starts an asynchronous copy of it. `CloneOriginalData` awaits
 * that copy to build a fresh command from the original data.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using LorviNo.Core.Extensions.DotNet;
using LorviNo.Core.Models.Tasks.Command.PresentationModels;
using LorviNo.Core.Utils;

namespace LorviNo.Core.Models.Tasks.Command
{
    public class TaskCommand<TModel> : TaskCommand where TModel : BaseTaskCommandPresentationModel, new()
    {
        /// <summary>
        /// Stays null until `InitBase` runs, so `CloneOriginalData` requires `InitBase` to have
        /// been called first.
        /// </summary>
        private Task<TModel> _originalDataAsync;
        protected readonly ICommandsUtil CommandsUtil = Mvx.IoCProvider.Resolve<ICommandsUtil>();

        /// <summary>
        /// Holds a new `TModel` until `InitBase` supplies the real one.
        /// </summary>
        protected TModel Model { get; private set; } = new TModel();
        public virtual void InitBase(TModel model)
        {
            Init(model);
            Model = model;
            _originalDataAsync = model.AsyncCopy();
        }

        private BaseTaskCommandPresentationModel BaseModel { get; set; }


        public override async Task<TaskCommand> CloneOriginalData()
        {
            var model=  await _originalDataAsync;
            return CommandsUtil.CopyCommand(model);
        }
    }
}
