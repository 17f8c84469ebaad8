using System.Drawing;

namespace PolyEngine
{
    /// <summary>
    /// Colours of the script blocks. Block titles are lime and light blue, so the blocks are dark.
    /// </summary>
    public static class PolyEngine_StyleManager
    {
        public static Color styleElement_DefaultElementColor = Color.FromArgb(45, 45, 48);
        public static Color styleElement_DefaultSelectionColor = Color.FromArgb(70, 70, 80);
        public static Color styleElement_DefaultGrabColor = Color.FromArgb(0, 122, 204);
        public static Color styleElementText_DefaultColor = Color.White;
        public static Color styleElementText_InputFieldColor = Color.Yellow;
        public static Color styleGlobal_DefaultInputFieldsColor = Color.FromArgb(30, 30, 30);
    }
}
