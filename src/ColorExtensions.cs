/*
 * Returns a copy of a color with only its alpha replaced.
 */
using UnityEngine;

    public static class ColorExtensions
    {

        public static Color WithAlpha(this Color c, float a)
        {
            Color color = new Color(c.r, c.g, c.b, a);

            return color;
        }

    }
