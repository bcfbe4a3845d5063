/*
 * Defines a decoder that turns a width-by-height Color32 pixel array into a ParserResult.
 */
namespace BarcodeScanner
{
    public interface IParser
    {
        BarcodeScanner.Parser.ParserResult Decode(UnityEngine.Color32[] colors, int width, int height);
    }
}
