/*
 * A MonoBehaviour holding only a private m_IsGame flag, initially false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

namespace SydaTia.Game
{
    public class GameplayRoot : MonoBehaviour
    {
        bool m_IsGame = false;

    }
}
