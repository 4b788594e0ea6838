// Stand-in for the engine's KeyCode (UnityEngine): the keys the project names, with the engine's numbers.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        Mouse0 = 323,
    }
}
