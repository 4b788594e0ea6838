namespace Ixberex
{
    /// <summary>
    /// Keys of the const table: each name is the Key column of a row in Resources/Table/const.
    /// </summary>
    public enum ConstType
    {
        SOUND_DEFAULT_BUTTON,
    }
}
