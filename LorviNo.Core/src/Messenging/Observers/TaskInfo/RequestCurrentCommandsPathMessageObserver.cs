/*
 * Answers a request for the current command path. Each non-summary command in CurrentPath is
 * copied by a JSON round-trip of its runtime type, and the copies replace the requesting command's
 * subtasks. The requesting command then rechecks completion, and the requester's callback is
 * posted to the main thread.
 */
using MvvmCross;
using MvvmCross.Base;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Tasks;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    internal class RequestCurrentCommandsPathMessageObserver<TTaskModelLight> : MvxMessageObserver<
        RequestCurrentCommandsPathMessage> where TTaskModelLight : TaskModelLight
    {
        private TaskInfoViewModel<TTaskModelLight> _taskObtainer;

        public RequestCurrentCommandsPathMessageObserver(TaskInfoViewModel<TTaskModelLight> taskObtainer) : base(false)
        {
            _taskObtainer = taskObtainer;
        }

        protected override void OnMessageArrived(RequestCurrentCommandsPathMessage messageToHandle)
        {
            // Clearing first makes a repeated request replace the subtasks instead of appending
            // duplicates.
            messageToHandle.RequestingCommand.SubtasksCollection.Clear();
            var last = _taskObtainer.CurrentPath.Where(i => i.OptionType != OptionType.Summary);
            var commands = new List<TaskCommand>();
            foreach (var i in last.ToList())
            {
                // The flags are set only while serializing, so the copy is a summary group
                // command. The original gets its group flag back, loses the summary flag and is
                // collapsed.
                i.IsSummaryCommand = true;
                var isGroup = i.IsGroupCommand;
                i.IsGroupCommand = true;
                var serialized = JsonConvert.SerializeObject(i);
                i.IsSummaryCommand = false;
                i.IsGroupCommand = isGroup;
                i.IsExpanded = false;
                // Passing i.GetType() keeps the concrete subclass, such as TaskCommandPhoto, in
                // the copy.
                var sub = JsonConvert.DeserializeObject(serialized, i.GetType());
                // In photo copies, each file becomes a non-removable summary photo, using the
                // local path and falling back to the URL when that path is null.
                if (sub is TaskCommandPhoto photo)
                {
                    var localPhotos = photo.Files.Select(f => new TakenPhoto()
                    {
                        IsRemovable = false,
                        PhotoPath = f.FileLocalPath ?? f.FileUrl
                    });
                    photo.TakenPhotosCollection.Clear();
                    photo.SetSummaryPhotos(localPhotos);
                }
                commands.Add(sub as TaskCommand);
            }
            messageToHandle.RequestingCommand.SubtasksCollection.AddRange(commands);
            messageToHandle.RequestingCommand.CheckCompleteCommand.Execute(null);
            // The callback runs through the dispatcher, so it can fire after this method has
            // returned.
            Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>().ExecuteOnMainThreadAsync(() => {messageToHandle.OnItemsGathered?.Invoke();});
        }
    }
}
