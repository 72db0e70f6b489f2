/*
 * Holds an item's placement on a map: position, stacking order Z, size, rotation, flips and
 * opacity.
 */
namespace DorreBex.Data
{
    public class LocationData
    {
        public double X { get; set; }
        public double Y { get; set; }
        public int Z { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double RotateAngle { get; set; }
        public int ActualWidth { get; set; }
        public int ActualHeight { get; set; }
        public double Opacity { get; set; }
        public bool VirticalFlip { get; set; }
        public bool HorizontalFlip { get; set; }

        /// <summary>
        /// Z, ActualWidth and ActualHeight are not constructor arguments and start at 0. Opacity
        /// defaults to 1.0.
        /// </summary>
        public LocationData(double x=0, double y=0, double width=0, double height=0, double rotateangle=0, bool vflip=false, bool hflip=false, double opacity=1.0)
        {
            X = x; Y = y; Width = width; Height = height; RotateAngle = rotateangle; Opacity = opacity; VirticalFlip = vflip; HorizontalFlip = hflip;
        }
    }
}
