/*
 * Centres a pair of UI elements side by side around local x = 0, using their preferred widths plus
 * a gap. Each element's x is measured from the left edge of the combined width, and y and z stay
 * as they were.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class UICenterHelper
    {
        public static void CenterImageWithText(Image img, Text text, float offset)
        {
            float textWidth = text.preferredWidth;
            float imageWidth = img.preferredWidth;

            float totalWidth = textWidth + imageWidth + offset;

            // For example, image 40, text 100 and offset 10 give a total of 150 and a start of
            // -75. The image centre lands at -55 and the text x at -25, which is its left edge
            // only if the text pivot sits on the left.
            float start = -totalWidth * 0.5f;
            var imagePos = img.transform.localPosition;
            imagePos.x = start + imageWidth * 0.5f;
            img.transform.localPosition = imagePos;

            var textLocalPos = text.transform.localPosition;
            textLocalPos.x = start + imageWidth + offset;
            text.transform.localPosition = textLocalPos;
        }

        public static void CenterTextWithText(Text textOne, Text textTwo, float offset)
        {
            float firstTextWidth = textOne.preferredWidth;
            float secondTextWidth = textTwo.preferredWidth;

            float totalWidth = firstTextWidth + secondTextWidth + offset;

            float start = -totalWidth * 0.5f;
            var firstPos = textOne.transform.localPosition;
            firstPos.x = start + firstTextWidth * 0.5f;
            textOne.transform.localPosition = firstPos;

            var secondPos = textTwo.transform.localPosition;
            // Same layout as above: the first text is centred in its slot and the second is placed
            // at the start of its own.
            secondPos.x = start + firstTextWidth + offset;
            textTwo.transform.localPosition = secondPos;
        }
    }

}
