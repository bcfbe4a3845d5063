/*
 * Packs the Color32 pixels into an RGBA byte array, four bytes per pixel in r, g, b, a order, and
 * has one reused ZXing reader decode it. A found code comes back as a ParserResult of its format
 * name and text, while an empty frame or no code gives null.
 */
using UnityEngine;
using ZXing;

namespace BarcodeScanner.Parser
{
    /// <summary>
    /// Decodes a frame with ZXing.Net; null when no code is found.
    /// </summary>
    public class ZXingParser : IParser
    {
        private BarcodeReaderGeneric _scanner = new BarcodeReaderGeneric();

        public ParserResult Decode(Color32[] colors, int width, int height)
        {
            if (colors.Length == 0)
            {
                return null;
            }

            byte[] _rgba = new byte[colors.Length * 4];
            for (int i = 0; i < colors.Length; i++)
            {
                _rgba[4 * i] = colors[i].r;
                _rgba[4 * i + 1] = colors[i].g;
                _rgba[4 * i + 2] = colors[i].b;
                _rgba[4 * i + 3] = colors[i].a;
            }

            Result _result = _scanner.Decode(new RGBLuminanceSource(_rgba, width, height, RGBLuminanceSource.BitmapFormat.RGBA32));
            if (_result == null)
            {
                return null;
            }

            return new ParserResult(_result.BarcodeFormat.ToString(), _result.Text);
        }
    }
}
