/*
 * Rebuilds the shown subcommand lists of group commands in the task info list. This covers each
 * expanded Group-type group plus the group that sent the message. For each, it finds the chain
 * head, meaning the subcommand no other subcommand links to, and follows NextCommandId links to
 * build the ordered chain. It then trims SubtasksCollection back to the first differing position
 * and appends the rest of the chain. Each rebuilt group finally runs its CheckCompleteCommand.
 */
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using LorviNo.Core.Messenging.Messages.Tasks;
using LorviNo.Core.Messenging.Observers.Base;
using LorviNo.Core.Models.Tasks;
using LorviNo.Core.Models.Tasks.Command;
using LorviNo.Core.ViewModels.Tasks;
using LorviNo.Networking.ApiInterfaces;

namespace LorviNo.Core.Messenging.Observers.TaskInfo
{
    public class TaskInfoUpdateGroupContentObserver<TTaskModelLight> : MvxMessageObserver<UpdateGroupContentMessage> 
        where TTaskModelLight : TaskModelLight
    {
        private readonly TaskInfoViewModel<TTaskModelLight> _taskInfoViewModel;

        public TaskInfoUpdateGroupContentObserver(TaskInfoViewModel<TTaskModelLight> taskInfoViewModel) : base(false)
        {
            _taskInfoViewModel = taskInfoViewModel;
        }

        protected override void OnMessageArrived(UpdateGroupContentMessage messageToHandle)
        {
            // If the sender group is itself expanded, it appears twice in this list and is
            // processed twice.
            var expandedGroups =
                _taskInfoViewModel.CommandsCollection.OfType<TaskCommandGroup>()
                    .Where(g => g.IsExpanded && g.OptionType == OptionType.Group)
                    .ToList();
            var taskCommandGroup = messageToHandle.Sender as TaskCommandGroup;
            
            if (taskCommandGroup != null)
            {
                expandedGroups.Add(taskCommandGroup);
            }
            foreach (var expandedGroup in expandedGroups)
            {
                // The starting command, or else the group's first shown subcommand, only decides
                // whether the group is rebuilt; the chain itself always starts from the computed
                // head.
                var firstOrDefault = messageToHandle.StartingCommand ?? 
                                     expandedGroup.SubtasksCollection?.FirstOrDefault();
                    
                // A group whose starting point is already its last shown subcommand is left as it
                // is.
                if (firstOrDefault != null
                    && firstOrDefault !=
                    expandedGroup.SubtasksCollection.LastOrDefault())
                {
                    var subCommands = new List<TaskCommand>();


                    // Subcommands come from the group's own Subtasks when it has any; otherwise
                    // they come from every item in the view model's ItemSource that carries this
                    // group's id.
                    if (expandedGroup.Subtasks.Any())
                    {
                        subCommands.AddRange(expandedGroup.Subtasks);
                        // Example: with subcommands A, B and C, where A links to B and B links to
                        // C, only A is not a link target, so A becomes the head.
                        firstOrDefault =
                            subCommands.FirstOrDefault(i =>
                                !subCommands.SelectMany(x => x.NextCommandRelation)
                                    .Any(r => r.NextCommandId == i.CommandId));
                    }
                    else
                    {
                        subCommands.AddRange(_taskInfoViewModel.ItemSource
                            .Where(s => s.GroupId == expandedGroup.CommandId).ToList());
                        
                        firstOrDefault =
                            _taskInfoViewModel.ItemSource.FirstOrDefault(
                                i => i.GroupId == expandedGroup.CommandId &&
                                     !subCommands.SelectMany(x => x.NextCommandRelation)
                                         .Any(r => r.NextCommandId == i.CommandId));
                    }


                    // The head is added without setting IsExpanded or IsGroupCommand; only
                    // commands reached through links get those flags.
                    var addedSubcommands = new List<TaskCommand> {firstOrDefault};
                    while (true)
                    {
                        firstOrDefault =
                            subCommands.FirstOrDefault(x => x.CommandId ==
                                                            firstOrDefault.NextCommandId);
                        if (firstOrDefault == null)
                            break;

                        firstOrDefault.IsExpanded = true;
                        firstOrDefault.IsGroupCommand = true;
                        addedSubcommands.Add(firstOrDefault);
                    }

                    expandedGroup.SubtasksCollection.IndexOf(messageToHandle.StartingCommand);
                    // If no compared position differs, the start index stays 0. Example: shown A,
                    // B against built A, B, C compare equal, so A and B are both removed and A, B,
                    // C are added again. Shown A, B, X against built A, B, C differs at index 2,
                    // so only X is replaced by C.
                    var startingSubcommandIndex = 0;
                    var collectionsAreEqual = true;
                    var compareTo = Math.Min(addedSubcommands.Count, expandedGroup.SubtasksCollection.Count);
                    for (var index = 0; index < compareTo; index++)
                    {
                        if (expandedGroup.SubtasksCollection[index] != addedSubcommands[index])
                        {
                            startingSubcommandIndex = index;
                            collectionsAreEqual = false;
                            break;
                        }
                    }
                    // Skips only this group when it already matches and the sender is not a group;
                    // later groups in the list are still processed.
                    if (!(messageToHandle.Sender is TaskCommandGroup) && 
                        collectionsAreEqual && addedSubcommands.Count == expandedGroup.SubtasksCollection.Count)
                    {
                        continue;
                    }

                    // Items are removed from the end, so the unchanged prefix keeps its positions.
                    var collectionsToRemove = expandedGroup.SubtasksCollection.Count - startingSubcommandIndex;
                    
                    for (var index = 0; index < collectionsToRemove; index++)
                    {
                        expandedGroup.SubtasksCollection.RemoveAt(expandedGroup.SubtasksCollection.Count - 1);
                    }

                    addedSubcommands.RemoveRange(0, startingSubcommandIndex);

                    foreach (var subcommand in addedSubcommands)
                    {
                        expandedGroup.SubtasksCollection.Add(subcommand);
                        // Each appended subcommand is initialized right after it joins the
                        // collection.
                        subcommand.CommandsInitialized();
                    }

                    // Runs once per rebuilt group, after its list is final.
                    expandedGroup.CheckCompleteCommand.Execute(null);
                }
            }
        }
    }
}
