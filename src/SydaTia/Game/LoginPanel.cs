/*
 * The game's login panel, with all behaviour inherited from BaseLoginPanel.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;
namespace SydaTia.Game
{
    public class LoginPanel : BaseLoginPanel
    {
    }
}
