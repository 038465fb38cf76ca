/*
 * Calibrates measurement from a reference line the user draws over a known real length. A press
 * stores the start point and adds a dashed correction line, and left-button drags move its end.
 * The release computes a pixels-per-unit ratio, turns on correction on both the DrawArea and its
 * Owner, deletes the line and shows a notice. startPoint and lastPoint carry the endpoints between
 * these handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static ImagePro.SystemSettings;


namespace ImagePro
{
    /// <summary>
    /// ToolCorrection is a DrawTool which allows to calibrate the measuring length by drawing a reference line
    /// </summary>
    /// 
    internal class ToolCorrection : ToolObject
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ToolCorrection() { this.Cursor = new Cursor(this.GetType(), "Line.cur"); }

        Point lastPoint = new Point(0, 0);
        Point startPoint = new Point(0, 0);

        /// <summary>
        /// OnMouseDown - start drawing line
        /// </summary>
        public override void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
        {
            // The start point is stored even on a right press, but no line is added then; the
            // release also ignores the right button.
            startPoint = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Right)
            {
                Console.WriteLine("ToolCorrection.cs - OnMouseDown - MouseButtons.Right will skip");
                return;
            }

            AddNewObject(drawArea, new DrawLine(startPoint.X, startPoint.Y, startPoint.X + 1, startPoint.Y + 1, DrawingPens.PenType.DashedArrowPen_Correction));

        }
        /// <summary>
        /// OnMouseMove - draw line
        /// </summary>
        public override void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
        {
            drawArea.Cursor = this.Cursor;

            if (e.Button == MouseButtons.Left)
            {
                Point p = drawArea.BackTrackMouse(new Point(e.X, e.Y));
                int index = drawArea.TheLayers.ActiveLayerIndex;
                // Handle 2 of the object at index 0, the line added on press, follows the pointer.
                drawArea.TheLayers[index].Graphics[0].MoveHandleTo(p, 2);
                drawArea.Refresh();
            }
        }
        /// <summary>
        /// OnMouseUp - finish drawing line
        /// 校正結束後, 會開啟量測功能
        /// </summary>
        public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Console.WriteLine("ToolCorrection.cs - OnMouseUp - MouseButtons.Right will skip");
                return;
            }
            lastPoint = drawArea.BackTrackMouse(new Point(e.X, e.Y));
            float _correctionsize = Single.Parse(SystemParameters.CorrectionSize);
            // The line's length in drawing units is divided by the configured reference size. For
            // example, (10,10) to (110,10) with size 50 gives 100 / 50 = 2 per unit. The same
            // value is stored on the Owner.
            drawArea.Correct_length = Math.Sqrt(Math.Pow(Math.Abs(startPoint.X - lastPoint.X), 2) + Math.Pow(Math.Abs(startPoint.Y - lastPoint.Y), 2)) / _correctionsize;
            drawArea.CorrectOn = true;
            drawArea.Correction = true;
            drawArea.Owner.Correct_length = Math.Sqrt(Math.Pow(Math.Abs(startPoint.X - lastPoint.X), 2) + Math.Pow(Math.Abs(startPoint.Y - lastPoint.Y), 2)) / _correctionsize;
            drawArea.Owner.CorrectOn = true;
            drawArea.Owner.Correction = true;

            int index = drawArea.TheLayers.ActiveLayerIndex;
            // The reference line serves only for calibration, so it is removed once the ratio is
            // saved.
            drawArea.TheLayers[index].Graphics.DeleteLastAddedObject();
            FlexibleMessageBox.Show(GlobalVar.get_msg("校正完畢，自動開啟量測顯示功能，如不需要可以自行關閉") + "\n" + GlobalVar.get_msg("若需再校正，請再重新點選開啟"));


        }
    }
}
