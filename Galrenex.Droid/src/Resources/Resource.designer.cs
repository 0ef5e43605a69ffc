// The resource ids that the Android build generates from Resources/ (drawable, layout, values).
namespace Galrenex.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int logoapp = 0x7f020000;
        }

        public partial class Layout
        {
            public const int app_bar_main = 0x7f030000;
            public const int toolbar = 0x7f030001;
        }

        public partial class Style
        {
            public const int MyTheme = 0x7f040000;
        }
    }
}
