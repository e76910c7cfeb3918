/*
 * Supplies a fixed palette of eight colors, one per method. Each is built with Color.FromArgb from
 * an alpha of 255 and fixed red, green and blue parts, so every color is fully opaque. The class
 * holds no state, so any instance returns the same values.
 */
using System.Drawing;

namespace GarveLin.Data.CustomClass
{
   public class CustomColor
    {
        public Color BlueToRGB()
        {
            // Arguments are alpha, red, green and blue in that order, each in the range 0 to 255.
            return Color.FromArgb(255,0,174,219);
        }

        public Color GreenToRGB()
        {
            return Color.FromArgb(255, 0, 177, 89);
        }

        public Color OrangeToRGB()
        {
            return Color.FromArgb(255, 243, 119, 53);
        }

        public Color PinkToRGB()
        {
            return Color.FromArgb(255, 231, 113, 189);
        }

        public Color MagentaToRGB()
        {
            return Color.FromArgb(255, 255, 0, 148);
        }

        public Color PurpleToRGB()
        {
            return Color.FromArgb(255, 124, 65, 153);
        }

        public Color RedToRGB()
        {
            return Color.FromArgb(255, 209, 17, 65);
        }


        public Color YellowToRGB()
        {
            return Color.FromArgb(255, 255, 196, 37);
        }
   }
}
