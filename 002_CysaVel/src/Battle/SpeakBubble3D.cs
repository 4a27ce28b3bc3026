/*
 * Shows a speech bubble built from a TextMesh over a 3D sprite background for a set time. Show
 * wraps the text to regionWidth and sizes the background to fit. It then restarts a timer whose
 * callback hides the bubble and asks the owning HeadInfo3D to refresh. The static helpers measure
 * and wrap text using the font's glyph advances, and they request the characters first so that
 * glyph lookups succeed.
 */
using UnityEngine;
using System.Text;
using CysaVel;

namespace Battle
{
    public class SpeakBubble3D : MonoBehaviour
    {
        public UISprite3D bg;
        public UISprite3D arrow;
        public TextMesh text;
        public Vector2 outSize = Vector2.zero;

        private int timerId = -1;
        public string content;
        public int regionWidth;

        private HeadInfo3D headInfo3D;

        void Awake()
        {
            // The background uses sorting order 1 and the text uses 2, so the text draws above the
            // background; the arrow's order is not touched.
            bg.GetComponent<Renderer>().sortingOrder = 1;
            text.GetComponent<Renderer>().sortingOrder = 2;
        }

        public void Init(HeadInfo3D headInfo3D)
        {
            this.headInfo3D = headInfo3D;
        }

        public void Show(string text, float time)
        {
            SetText(text);
            // Any earlier timer is removed first, so its OnShowEnd cannot hide the newly shown
            // text early.
            if (timerId >= 0)
            {
                TimerFactory.GetInstance().Remove(timerId);
                timerId = -1;
            }
	        timerId = TimerFactory.GetInstance().CreateAndStart((int)(time * 1000), OnShowEnd, false, false, true);
            gameObject.SetActive(true);
        }

        void OnShowEnd(string a)
        {
            timerId = -1;
            gameObject.SetActive(false);
            // The Unity object test is also false for a destroyed HeadInfo3D, so Refresh is
            // skipped in that case.
            if (headInfo3D)
            {
                headInfo3D.Refresh();
            }
        }

        void OnDestroy()
        {
            if (timerId >= 0)
            {
                TimerFactory.GetInstance().Remove(timerId);
                timerId = -1;
            }
        }

        public void SetText(string content)
        {
            string processedText = GetProcessedText(content, this.regionWidth, text.font, text.fontSize);
            text.text = processedText;
            // The background is the measured text size plus the outSize padding.
            bg.size = GetTextSize(processedText, text.font, text.fontSize, text.lineSpacing) + outSize;

            TableSize3D table = GetComponent<TableSize3D>();
            if (table != null)
            {
                // The rect is the background size divided by 100, centred horizontally; for
                // example, a 200 by 60 background gives x -1, y -0.12, width 2 and height 0.72.
                table.rect = new Rect(-bg.size.x * 0.5f / 100, -0.12f, bg.size.x / 100, (bg.size.y + 12) / 100);
            }
        }

        /// <summary>
        /// Width is the largest sum of glyph advances on any one line; height is (fontSize +
        /// spaceY) per line, so fontSize 20, spacing 2 and three lines give 66.
        /// </summary>
        public static Vector2 GetTextSize(string text, Font font, int fontSize, float spaceY)
        {
            font.RequestCharactersInTexture(text, fontSize);
            float width = 0;
            float maxWidth = 0;
            int lineCount = 1;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                CharacterInfo ch;
                if (font.GetCharacterInfo(c, out ch, fontSize))
                {
                    width += ch.advance;
                }
                if (c == '\n')
                {
                    lineCount++;
                    maxWidth = maxWidth < width ? width : maxWidth;
                    width = 0;
                }
            }
            maxWidth = maxWidth < width ? width : maxWidth;
            return new Vector2(maxWidth, (fontSize + spaceY) * lineCount);
        }

        /// <summary>
        /// Inserts line breaks wherever the running advance reaches regionWidth; the character that
        /// crosses the limit stays on the line it overflows. With width 20 and advance 10 per
        /// glyph, "abcde" becomes "ab\ncd\ne".
        /// </summary>
        public static string GetProcessedText(string text, int regionWidth, Font font, int fontSize)
        {
            StringBuilder builder = new StringBuilder();
            float width = regionWidth;
            int lastIndex = 0;
            bool started = true;

            font.RequestCharactersInTexture(text, fontSize);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\n')
                {
                    width = regionWidth;
                    // The break before this segment is needed only when a wrap has already ended a
                    // line and some text remains before the explicit newline.
                    if (!started && i > lastIndex)
                    {
                        builder.Append('\n');
                    }
                    builder.Append(text.Substring(lastIndex, i - lastIndex + 1));
                    lastIndex = i + 1;
                    started = true;
                    continue;
                }
                CharacterInfo ch;
                if (font.GetCharacterInfo(c, out ch, fontSize))
                {
                    width -= ch.advance;
                    // The width resets to the full regionWidth instead of carrying the overflow,
                    // so each wrapped line starts with a fresh budget.
                    if (width <= 0)
                    {
                        width = regionWidth;
                        if (started)
                        {
                            builder.Append(text.Substring(lastIndex, i - lastIndex + 1));
                            started = false;
                        }
                        else
                        {
                            builder.Append('\n');
                            builder.Append(text.Substring(lastIndex, i - lastIndex + 1));
                        }
                        lastIndex = i + 1;
                    }
                }
            }

            // Any text left after the last break is appended, preceded by a newline if an
            // automatic wrap ended the previous line.
            if (lastIndex != text.Length)
            {
                if (!started)
                {
                    builder.Append('\n');
                }
                builder.Append(text.Substring(lastIndex, text.Length - lastIndex));
            }
            return builder.ToString();
        }


    }
}
