namespace SydaTia.Game
{
    // Saved in TaskRecorder.state; a new recorder (0) is InActive.
    public enum TaskStateEnum
    {
        InActive = 0,
        Active = 1,
        Completed = 2
    }
}
