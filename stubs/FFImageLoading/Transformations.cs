// Stand-in for FFImageLoading's transformations (FFImageLoading.Transformations): each keeps its
// settings and names them in its key; the stand-in loads no pixels, so none is applied.
using System.Globalization;
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class CircleTransformation : ITransformation
    {
        public CircleTransformation()
            : this(0d, null)
        {
        }

        public CircleTransformation(double borderSize, string borderHexColor)
        {
            BorderSize = borderSize;
            BorderHexColor = borderHexColor;
        }

        public double BorderSize { get; set; }

        public string BorderHexColor { get; set; }

        public string Key => string.Format(CultureInfo.InvariantCulture, "CircleTransformation,borderSize={0},borderHexColor={1}", BorderSize, BorderHexColor);
    }

    public class RotateTransformation : ITransformation
    {
        public RotateTransformation(double degrees)
        {
            Degrees = degrees;
        }

        public double Degrees { get; set; }

        public string Key => string.Format(CultureInfo.InvariantCulture, "RotateTransformation,degrees={0}", Degrees);
    }
}
