/*
 * Plays a looping sprite animation on a UI Image. The sprite names are loaded synchronously
 * through a ResLoader, each Sprite is fetched from ResMgr by the same name, and a scaled timer
 * then swaps the Image's sprite every m_Duration seconds. Waking up or assigning spriteNames
 * rebuilds all of this, and CleanPreRes first releases the previous loader and cancels the
 * previous timer so that only one cycle runs at a time.
 */
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
    /*
     * 
     * 
     * How To Use this class?
     * 
     * 
     * You can attach this component to any gameObject.
     * Then set sprite name list to the m_SpritesNames variable.
     *  
     */

    public class ImageAnim : MonoBehaviour
    {
        [SerializeField] Image m_TargetImage;
        public Image targetImage
        {
            get
            {
                // Falls back to an Image on the same GameObject. UpdateSprites reads this property
                // before the timer starts, which also fills the field that OnTimeReach reads
                // directly.
                if (m_TargetImage == null)
                {
                    m_TargetImage = GetComponent<Image>();
                }
                return m_TargetImage;
            }
        }

        [SerializeField]
        float m_Duration = 1f;

        [SerializeField] string[] m_SpritesNames;
        public string[] spriteNames
        {
            get
            {
                return m_SpritesNames;
            }
            set
            {
                m_SpritesNames = value;
                // Reloads at once, so assigning null or an empty array just stops the current
                // animation.
                UpdateSprites();
            }
        }

        Sprite[] m_SpritesArray;
        int m_TimerID;
        int m_CurrentIndex;
        ResLoader m_ResLoader;

        private void Awake()
        {
            UpdateSprites();
        }

        private void UpdateSprites()
        {
            CleanPreRes();
            if (targetImage == null || m_SpritesNames == null || m_SpritesNames.Length == 0)
            {
                return;
            }
            m_ResLoader = ResLoader.Allocate();
            m_ResLoader.Add2Load(m_SpritesNames);
            m_ResLoader.LoadSync();
            m_SpritesArray = new Sprite[m_SpritesNames.Length];
            for (int i = 0; i < m_SpritesNames.Length; ++i)
            {
                m_SpritesArray[i] = TMonoSingleton<ResMgr>.S.GetAsset<Sprite>(m_SpritesNames[i]);
            }
            // Shows a frame right away instead of waiting one interval. The index advances before
            // use, so a cycle starting at 0 with three names shows 1, 2, 0, 1 and so on.
            OnTimeReach(0);
            m_TimerID = TMonoSingleton<Timer>.S.Post2Scale(OnTimeReach, m_Duration, -1);
        }

        void OnTimeReach(int count)
        {
            m_CurrentIndex = (m_CurrentIndex + 1) % m_SpritesArray.Length;
            m_TargetImage.sprite = m_SpritesArray[m_CurrentIndex];
        }

        void CleanPreRes()
        {
            if (m_ResLoader != null)
            {
                m_ResLoader.Recycle2Cache();
                m_ResLoader = null;
            }
            if (m_TimerID > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_TimerID);
                m_TimerID = 0;
            }
        }

        void OnDestroy()
        {
            if (MonoSingleton.isApplicationQuit)
            {
                return;
            }
            CleanPreRes();
        }
    }
}
