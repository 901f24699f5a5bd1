/*
 * Reconciles freshly loaded tasks with the items already in a SourceList. A loaded task matches an
 * existing one when Id, LocationGroupId and ClosestLocationId are all equal. Unmatched tasks go to
 * addAction, while each changed field of a matched item is copied onto it in place. The returned
 * list holds the loaded tasks whose match changed, each at most once. Only geolocation and reward
 * changes also call the remove and add callbacks, and existing items absent from the loaded set
 * are left untouched.
 */
using DynamicData;
using System;
using System.Collections.Generic;
using System.Linq;
using LorviNo.Core.Extensions.Tasks;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Core.ViewModels.Base
{
	public class TasksEditDiffComparer<T> : IEqualityComparer<T>
    {
        private readonly SourceList<TaskModelLight> _itemsSource;
        public TasksEditDiffComparer(SourceList<TaskModelLight> itemsSource)
        {
            _itemsSource = itemsSource;
        }

        public bool Equals(T x, T y) => x.Equals(y);

        public List<TaskModelLight> EditDiff(IEnumerable<TaskModelLight> loadedItems, Action<TaskModelLight> addAction, Action<TaskModelLight> removeAction)
        {
            // Despite its name, this collects the loaded versions of changed tasks, not removed
            // ones; 4 is only the starting capacity.
            var removedItems = new List<TaskModelLight>(4);

            foreach (var newItem in loadedItems)
            {
                // If several existing items share the same three keys, the first one is updated.
                var oldItem = _itemsSource.Items.FirstOrDefault(x => x.Id == newItem.Id
                                                                     && x.LocationGroupId == newItem.LocationGroupId
                                                                     && x.ClosestLocationId == newItem.ClosestLocationId);

                if (oldItem == null)
                {
                    // New tasks are handed to the caller and are not added to _itemsSource here.
                    addAction(newItem);
                }
                else
                {
                    // These flags record whether the cash or experience reward changed, for the
                    // re-add decision at the end.
                    var isOtherExpReward = false;
                    var isOtherCashReward = false;

                    if (oldItem.CashReward != newItem.CashReward)
                    {
                        oldItem.CashReward = newItem.CashReward;
                        isOtherCashReward = true;

                        // Contains uses the task's own equality, so a task that changed in several
                        // fields is listed once.
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    if (oldItem.ExpReward != newItem.ExpReward)
                    {
                        oldItem.ExpReward = newItem.ExpReward;
                        isOtherExpReward = true;

                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    if (oldItem.TimeLimit != newItem.TimeLimit)
                    {
                        oldItem.TimeLimit = newItem.TimeLimit;
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    if (oldItem.ClosestLocationId != newItem.ClosestLocationId)
                    {
                        oldItem.ClosestLocationId = newItem.ClosestLocationId;
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    if (oldItem.TaskState != newItem.TaskState)
                    {
                        oldItem.TaskState = newItem.TaskState;
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    if (oldItem.SelectedLocationTaskState != newItem.SelectedLocationTaskState)
                    {
                        oldItem.SelectedLocationTaskState = newItem.SelectedLocationTaskState;
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    if (oldItem.Title != newItem.Title)
                    {
                        oldItem.Title = newItem.Title;
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    // The change is detected on MappedDescription, but Description and both
                    // dynamic value lists are what get copied. Clearing before AddRange replaces
                    // the old values instead of appending to them.
                    if (oldItem.MappedDescription != newItem.MappedDescription)
                    {
                        oldItem.Description = newItem.Description;
                        oldItem.DynamicValues.Clear();
                        oldItem.AgentDynamicValues.Clear();
                        oldItem.DynamicValues.AddRange(newItem.DynamicValues);
                        oldItem.AgentDynamicValues.AddRange(newItem.AgentDynamicValues);

                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    if (oldItem.StartedLocationId != newItem.StartedLocationId)
                    {
                        oldItem.StartedLocationId = newItem.StartedLocationId;
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    // A false result means the training lists differ, so the loaded list replaces
                    // the old one.
                    if (!oldItem.CompareTrainingsTo(newItem.RequiredTrainings))
                    {
                        oldItem.RequiredTrainings = newItem.RequiredTrainings;
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    if (oldItem.ReservationDate != newItem.ReservationDate)
                    {
                        oldItem.ReservationDate = newItem.ReservationDate;
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    if (oldItem.FinalExpirationDate != newItem.FinalExpirationDate)
                    {
                        oldItem.FinalExpirationDate = newItem.FinalExpirationDate;
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    if (oldItem.TaskType != newItem.TaskType)
                    {
                        oldItem.TaskType = newItem.TaskType;
                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    // On a geolocation change, the old item is removed and updated. The loaded
                    // task is added back only if it has at least one geolocation, so a task with
                    // none stays removed.
                    if (!oldItem.CompareGeolocationTo(newItem.Geolocation))
                    {
                        removeAction(oldItem);
                        oldItem.Geolocation = newItem.Geolocation;

                        if (oldItem.Geolocation.Any())
                        {
                            addAction(newItem);
                        }

                        if (!removedItems.Contains(newItem))
                        {
                            removedItems.Add(newItem);
                        }
                    }

                    else if (oldItem.IsExpOnly && isOtherExpReward || !oldItem.IsExpOnly && isOtherCashReward)
                    {
                        // Reached only when geolocation is unchanged: an exp-only task is re-added
                        // when its experience reward changed, any other task when its cash reward
                        // changed. Example: with IsExpOnly false and cash going from 10 to 15, the
                        // old item is removed and re-added; an exp-only task with only a cash
                        // change is listed but not re-added. Here the updated old item is
                        // re-added, whereas the geolocation branch adds the loaded one.
                        removeAction(oldItem);
                        addAction(oldItem);
                    }
                }
            }

            return removedItems;
        }

        public int GetHashCode(T obj) => obj.GetHashCode();
    }
}
