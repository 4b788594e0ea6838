namespace SydaTia.Game
{
    // Base of the handlers created by class name from table data (TaskHandler).
    public class BasicHandler
    {
    }
}
