// Stand-in for MvvmCross (MvxColor): a platform-neutral ARGB colour.
namespace MvvmCross.UI
{
    public class MvxColor
    {
        public MvxColor(int red, int green, int blue, int alpha = 255)
        {
            R = red;
            G = green;
            B = blue;
            A = alpha;
        }

        public int R { get; }

        public int G { get; }

        public int B { get; }

        public int A { get; }

        public int ARGB => (A << 24) | (R << 16) | (G << 8) | B;
    }
}
