using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    // The colours the game's views ask for by index.
    public class ColorModule : TSingleton<ColorModule>
    {
        // Trash bin material: 0 rest, 1 the flash while a plane is dragged over it.
        private Color[] m_TrashColors;
        // Buy button: 0 can buy, 1 can't (coins short or no free cell).
        private Color[] m_BtnBuyColors;
        // Grade values: 0 plain, 1 the stronger side, 2 the player's value when it is ahead.
        private Color[] m_GradeColors;

        public void Init()
        {
            m_TrashColors = new Color[]
            {
                new Color(1f, 1f, 1f, 1f),
                new Color(1f, 0.35f, 0.35f, 1f),
            };
            m_BtnBuyColors = new Color[]
            {
                new Color(1f, 1f, 1f, 1f),
                new Color(0.6f, 0.6f, 0.6f, 1f),
            };
            m_GradeColors = new Color[]
            {
                new Color(1f, 1f, 1f, 1f),
                new Color(1f, 0.4f, 0.3f, 1f),
                new Color(0.3f, 0.9f, 0.3f, 1f),
            };
        }

        public Color GetTrashColor(int index)
        {
            if (m_TrashColors == null)
            {
                Init();
            }
            return Pick(m_TrashColors, index);
        }

        public Color GetBtnBuyColor(int index)
        {
            if (m_BtnBuyColors == null)
            {
                Init();
            }
            return Pick(m_BtnBuyColors, index);
        }

        public Color GetGradeColor(int index)
        {
            if (m_GradeColors == null)
            {
                Init();
            }
            return Pick(m_GradeColors, index);
        }

        private static Color Pick(Color[] colors, int index)
        {
            return colors[System.Math.Clamp(index, 0, colors.Length - 1)];
        }
    }
}
