/*
 * Draws ToolStrips with square corners and no border, leaving the rest of the professional
 * renderer's drawing unchanged.
 */
using System.Windows.Forms;


namespace ZalvaTor
{
    ///<summary>
    ///自订toolstrip外框样式
    /// </summary>
    public class FlatToolStripRenderer : ToolStripProfessionalRenderer
    {
        public FlatToolStripRenderer() : base()
        {
            //  Remove the round corners.
            RoundedEdges = false;
        }
 
        /// <summary>
        /// Left empty so that no border is drawn.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

    }
}
