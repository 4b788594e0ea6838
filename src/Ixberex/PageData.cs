namespace Ixberex
{
    /// <summary>
    /// Page (sub panel) paths. PREFIX_PATH is a format string: {0} is the path a page was
    /// registered with.
    /// </summary>
    public class PageData
    {
        public static string PREFIX_PATH = "{0}";
    }
}
