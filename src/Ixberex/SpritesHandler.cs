using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Finds sprites by name (through ResMgr) and keeps the ones it found. A handler made with
    /// new SpritesHandler() is shared: FindGlobalSprite searches all of those.
    /// </summary>
    public class SpritesHandler
    {
        private static List<SpritesHandler> m_GlobalHandlers = new List<SpritesHandler>();

        private Dictionary<string, Sprite> m_Sprites = new Dictionary<string, Sprite>();

        public SpritesHandler() : this(true)
        {
        }

        public SpritesHandler(bool isGlobal)
        {
            if (isGlobal)
            {
                m_GlobalHandlers.Add(this);
            }
        }

        /// <summary>
        /// The sprite of that name, or null.
        /// </summary>
        public Sprite FindSprite(string spriteName)
        {
            if (string.IsNullOrEmpty(spriteName))
            {
                return null;
            }
            Sprite sprite;
            if (m_Sprites.TryGetValue(spriteName, out sprite) && sprite != null)
            {
                return sprite;
            }
            sprite = TMonoSingleton<ResMgr>.S.GetAsset<Sprite>(spriteName);
            if (sprite != null)
            {
                m_Sprites[spriteName] = sprite;
            }
            return sprite;
        }

        public static Sprite FindGlobalSprite(string spriteName)
        {
            for (int i = 0; i < m_GlobalHandlers.Count; ++i)
            {
                Sprite sprite = m_GlobalHandlers[i].FindSprite(spriteName);
                if (sprite != null)
                {
                    return sprite;
                }
            }
            return null;
        }
    }
}
