namespace LorviNo.Core.Data.Models
{
    /// <summary>
    /// State of a task for the agent, as the server sends it. The states of a task's locations and
    /// of its availability come before Sent; the task's own states of execution, training and review
    /// come after it (TaskModelLight.GetState lets those win). A started task's location can be resumed:
    /// CanResume, Started and Execution are one state.
    /// </summary>
    public enum TaskState
    {
        New = 0,
        Available = 1,
        AvailableSoon = 2,
        ReservationAvailable = 3,
        Reservation = 4,
        ReservationActive = 5,
        NowPossible = 6,
        YouCanGoTitle = 7,
        Ready = 8,
        ReadyToPerform = 9,
        InProgress = 12,
        ApprovalReturned = 13,
        Accepted = 14,
        Occupied = 15,
        AlreadyTook = 16,
        Taken = 17,
        Ignored = 18,
        IgnoredForWorker = 19,
        Active = 20,
        ACTIVE = 21,
        LIMITED_REPORTING = 22,
        CheapestPath = 23,
        ClosestPath = 24,
        ReceiventSelected = 25,
        Paused = 26,
        Disabled = 27,
        Sent = 28,
        Execution = 29,
        CanResume = Execution,
        Started = Execution,
        Training = 30,
        TrainingNeeded = 31,
        TrainingPassed = 32,
        WaitingForTraining = 33,
        Finishing = 34,
        Finished = 35,
        Complete = 36,
        Completed = 37,
        Done = 38,
        ForReview = 39,
        InReview = 40,
        ToBeCorrected = 41,
        ToCorrect = 42,
        CorrectionPassedToAgent = 43,
        Rejected = 44,
        Abandoned = 45,
        Closed = 46,
        Outdated = 47
    }
}
