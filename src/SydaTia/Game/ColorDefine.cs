/*
 * Declares ColorDefine, a class with no members.
 */
namespace SydaTia.Game
{
    public class ColorDefine
    {
    }
}
