/*
 * The game's platform panel, with all behaviour inherited from BasePlatformPanel.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class PlatformPanel : BasePlatformPanel
    {
    }
}
