/*
 * Holds keyword highlight colors as hex strings for XML serialization and exposes them as Unity
 * Colors, parsed anew on every property read. GetLerped blends the low and high complexity colors
 * by a complexity value.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using Common.dialog.model.xml;

namespace Common.model.xml
{
    public class CalvotoKeywordColors
    {
        public string HoverHex;
        public string DisabledHex;
        public string FoundHex;
        public string DefaultHex;
        public string LowComplexityHex;
        public string HighComplexityHex;
        [XmlIgnore] public Color Hover { get { return hexToColor(HoverHex); } }
        [XmlIgnore] public Color Disabled { get { return hexToColor(DisabledHex); } }
        [XmlIgnore] public Color Found { get { return hexToColor(FoundHex); } }
        [XmlIgnore] public Color Default { get { return hexToColor(DefaultHex); } }
        [XmlIgnore] public Color LowComplexity { get { return hexToColor(LowComplexityHex); } }
        [XmlIgnore] public Color HighComplexity { get { return hexToColor(HighComplexityHex); } }

        /// <summary>
        /// Color.Lerp clamps value to 0..1, so 0.5 gives the midpoint and anything outside the
        /// range gives an end color.
        /// </summary>
        public Color GetLerped(float value)
        {
            return Color.Lerp(LowComplexity, HighComplexity, value);
        }

        private static Color hexToColor(string hex)
        {
            // Strips "0x" or "#", then reads RRGGBB plus an optional AA: "FF8000" gives r=255,
            // g=128, b=0, a=255. Lengths other than 8 keep alpha at 255; fewer than six digits or
            // non-hex text make Substring or byte.Parse throw.
            hex = hex.Replace("0x", string.Empty);
            hex = hex.Replace("#", string.Empty);
            byte a = 255;
            byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
            byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
            byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
            if(hex.Length == 8){
                a = byte.Parse(hex.Substring(6,2), System.Globalization.NumberStyles.HexNumber);
            }
            return new Color32(r,g,b,a);
        }
    }

}
