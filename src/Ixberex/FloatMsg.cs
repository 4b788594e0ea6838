namespace Ixberex
{
    /// <summary>
    /// One floating message: the text a FloatMessageItem shows.
    /// </summary>
    public class FloatMsg
    {
        public string message;
    }
}
