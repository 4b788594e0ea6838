namespace Ixberex
{
    /// <summary>
    /// Handler of an EventSystem message: the key is the event enum's int value.
    /// </summary>
    public delegate void OnEvent(int key, params object[] param);
}
