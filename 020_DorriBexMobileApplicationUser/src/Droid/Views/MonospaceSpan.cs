/*
 * Draws a span of text with every character in a cell as wide as the widest character of the whole
 * text, centering each character in its cell. GetSize reserves that cell width times the character
 * count, less a leading or trailing newline. Draw places each character at the matching cell
 * offset.
 */
using System;

using Android.Graphics;
using Android.Text.Style;


namespace DorriBex.Mobile.Application.User.Droid.Views
{
    public class MonospaceSpan : ReplacementSpan
    {
        public override void Draw(Canvas canvas, Java.Lang.ICharSequence text, int start, int end, float x, int top, int y, int bottom, Android.Graphics.Paint paint)
        {
            if (text == null) { return; }
            float[] widths;
            int maxCharWidth = MaxCharWidth(paint, text, 0, text.Length(), out widths);
            for (int index = 0, count = end - start; index < count; index++)
            {
                // Centering offset: with a widest width of 12 and a character width of 8, the
                // character starts 2 into its 12-wide cell.
                float delta = (maxCharWidth - widths[start + index]) / 2;
                canvas.DrawText(text, start + index, start + index + 1, x + maxCharWidth * index + delta, y, paint);
            }
        }

        public override int GetSize(Android.Graphics.Paint paint, Java.Lang.ICharSequence text, int start, int end, Android.Graphics.Paint.FontMetricsInt fm)
        {
            if (text == null) { return 0; }
            if (fm != null) { paint.GetFontMetricsInt(fm); }
            int count = end - start;
            // A span of "ab\n" counts 2 cells. A lone "\n" first drops to 0 and then to -1, and
            // the clamp below turns that into zero cells.
            if (text.CharAt(start) == '\n') { --count; }
            if (text.CharAt(end - 1) == '\n') { --count; }
            count = (count < 0) ? 0 : count;
            float[] widths;
            return MaxCharWidth(paint, text, 0, text.Length(), out widths) * count;
        }

        int MaxCharWidth(Android.Graphics.Paint paint, Java.Lang.ICharSequence text, int start, int end, out float[] widths)
        {
            // Widths are measured over the whole text, not just the span, so every span in the
            // same text shares one cell width.
            widths = new float[(end - start)];
            paint.GetTextWidths(text, start, end, widths);
            float maxCharWidth = 0;
            foreach (float width in widths)
            {
                if (maxCharWidth < width) { maxCharWidth = width; }
            }
            return (int)Math.Round(maxCharWidth);
        }
    }
}
