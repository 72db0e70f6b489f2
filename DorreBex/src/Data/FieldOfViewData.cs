/*
 * Holds a field of view made of three X/Y points, with an opacity and a visibility flag.
 * EMapItemData exposes each value separately.
 */
namespace DorreBex.Data
{
    public class FieldOfViewData
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
        public double X3 { get; set; }
        public double Y3 { get; set; }
        public double Opacity { get; set; }
        public bool Visible { get; set; }

        /// <summary>
        /// Visible comes first in the argument list and opacity defaults to 0.5, so a bare instance
        /// is hidden with all points at 0.
        /// </summary>
        public FieldOfViewData(bool visible=false, double x1=0, double y1=0, double x2=0, double y2=0, double x3=0, double y3=0, double opacity=0.5)
        {
            X1 = x1; Y1 = y1; X2 = x2; Y2 = y2; X3 = x3; Y3 = y3; Opacity = opacity; Visible = visible;
        }

    }
}
