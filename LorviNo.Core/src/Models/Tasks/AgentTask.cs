/*
 * Extends the light task with an observable list of commands. Whenever commands are added, each
 * go-to command among them is linked back to this task and given an address. The finished and
 * total command counts are read straight from that list.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using MvvmCross.ViewModels;
using LorviNo.Core.Models.Tasks.Command;

namespace LorviNo.Core.Models.Tasks
{
    /// <summary>
    /// Represents a task selected by the user
    /// </summary>
    public class AgentTask : AgentTaskLight
    {
        public AgentTask()
        {
            CommandsCollection = new MvxObservableCollection<TaskCommand>();
            CommandsCollection.CollectionChanged += CommandsCollectionOnCollectionChanged;
        }

        private void CommandsCollectionOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // Removals and resets carry no new items, so only additions are processed.
            if (notifyCollectionChangedEventArgs.NewItems == null)
            {
                return;
            }

            foreach (var newItem in notifyCollectionChangedEventArgs.NewItems)
            {
                if (newItem is TaskCommandGoTo navCommand)
                {
                    navCommand.CurrentTask = this;
                    // Prefers the address of the selected location. Otherwise it falls back to the
                    // location closest to the most recently known device position, and it stays
                    // null if neither yields one.
                    navCommand.SelectedAddress = SelectedLocation?.Address ??
                                                 ClosestLocation(LorviNo.Core.Services.ServicesLocation.LocationService.MostRecentLocation)?.Address;
                }
            }
        }

        public MvxObservableCollection<TaskCommand> CommandsCollection { get; }

        /// <summary>
        /// Count of completed commands
        /// </summary>
        public override int CommandsCountFinished => CommandsCollection.Count(x => x.IsCompleted);

        /// <summary>
        /// Count of total commands
        /// </summary>
        public override int CommandsCountTotal => CommandsCollection.Count;

        protected override void OnDispose()
        {
            base.OnDispose();

            // Detaches the handler subscribed in the constructor so the collection no longer calls
            // back into this disposed task.
            CommandsCollection.CollectionChanged -= CommandsCollectionOnCollectionChanged;
        }
    }
}
