namespace SydaTia.Game
{
    // Saved in TaskRecorder.taskType.
    public enum TaskType
    {
        Daily = 0
    }
}
