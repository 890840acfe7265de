/*
 * Converts packed RGB integers and HTML-style hex strings into Android colours or ARGB ints. The
 * colour-building methods always force full opacity. ColorIntFromHtml keeps an alpha byte only
 * when it is given as eight hex digits.
 */
using Android.Graphics;

using System;
using System.Globalization;

namespace DorriBex.Mobile.CommonLib.Droid.Extensions
{
  public static class ColorExtensions
  {
    // The color value returned from Android.Graphics.Color.HSVToColor seems to be a 
    // 32-bit unsigned int, so I'm creating these methods to do the conversion to Xamarin's Color.

    public static global::Android.Graphics.Color ColorFromRGB(uint color)
    {
      // Masks pull out each byte: 0x12AB34 gives R=0x12, G=0xAB, B=0x34, and alpha is fixed at
      // 255, so any alpha in the top byte is dropped.
      return global::Android.Graphics.Color.Argb(255,
                                                 (int)((color & 0xFF0000) >> 16),
                                                 (int)((color & 0x00FF00) >> 8),
                                                 (int)(color & 0x0000FF));
    }

    public static global::Android.Graphics.Color ColorFromRGB(this int color)
    {
      return global::Android.Graphics.Color.Argb(255,
                                                 (color & 0xFF0000) >> 16,
                                                 (color & 0x00FF00) >> 8,
                                                 (color & 0x0000FF));
    }

    public static global::Android.Graphics.Color ColorFromHtml(string colorString)
    {
      if (colorString.StartsWith("#"))
      {
        colorString = colorString.Substring(1);
      }

      // The hex parser does not accept a leading '#', so it is stripped first; an eight-digit
      // value parses, but its alpha is then discarded by ColorFromRGB.
      var colorInt = int.Parse(colorString, NumberStyles.HexNumber);
      var color = ColorFromRGB(colorInt);

      return color;
    }

    public static int ColorIntFromHtml(this string colorString)
    {
      if (colorString.StartsWith("#"))
      {
        colorString = colorString.Substring(1);
      }

      var color = UInt32.Parse(colorString, NumberStyles.HexNumber);
      // Example: "#336699" has six digits and becomes 0xFF336699, while "80336699" keeps alpha
      // 0x80.
      if (colorString.Length != 8)
      {
        color |= 0xFF000000;   // Make it opaque if not specified
      }

      // unchecked keeps the bit pattern, so opaque colours come back as negative ints, which is
      // the form Android uses for ARGB colour ints.
      return unchecked((int)color);
    }
  }
}
