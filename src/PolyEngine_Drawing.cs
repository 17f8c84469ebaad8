/*
 * Runs a Windows Forms drawing editor whose canvas is the bitmap shown in drawPaintSource. Mouse
 * handlers collect snapped points in dRegPoints, Draw_MainDrawFunct paints the active tool
 * straight onto the bitmap, and each finished stroke or shape is kept as a dRegDrawings_ record in
 * dRegDrawings. Fill and Erase find a record under the pointer with Draw_PointInPoint. dDrawMain
 * marks a press in progress and is shared by all three mouse handlers. Draw_CreateNewDrawing
 * replaces the bitmap and drops all records, and the menu handlers call it after changing
 * background, size or loaded image.
 */
using PolyEngine;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PolyEngine
{
    public partial class PolyEngine_Drawing : Form
    {
        /// <summary>
        /// Background of each new bitmap. It is also the eraser's pen colour and the colour turned
        /// see-through by the transparent-background action, after which it is Color.Transparent.
        /// </summary>
        private Color dDrawingStartingColor = Color.White;
        /// <summary>
        /// Grid step for mouse positions, kept in 1..50 by the Snapping menu. Coordinates are
        /// rounded to the nearest multiple with decimal Math.Round, which rounds halves to even:
        /// with 10, x=23 gives 20, x=25 gives 20 and x=35 gives 40.
        /// </summary>
        private int dSnapping = 1;

        private Color dDrawSelectedColor = Color.Black;
        /// <summary>
        /// Pen width for every tool; the track bar replaces it with 1..50 when scrolled.
        /// </summary>
        private int dBrushSize = 5;

        /// <summary>
        /// Points of the stroke or shape in progress; emptied once it is stored as a record.
        /// </summary>
        private List<Point> dRegPoints = new List<Point>();
        /// <summary>
        /// Finished shapes in the order drawn; Draw_PointInPoint returns the first match in this
        /// order.
        /// </summary>
        public List<dRegDrawings_> dRegDrawings = new List<dRegDrawings_>();
        /// <summary>
        /// A value type, so lookups return copies that share the point array with the stored
        /// record.
        /// </summary>
        public struct dRegDrawings_
        {
            public Point[] dRegPoints;
            public bool dArrayFound;
            public bool dEllipse;

            /// <summary>
            /// Copies the list into an array, so clearing dRegPoints afterwards leaves the record
            /// intact.
            /// </summary>
            public dRegDrawings_(List<Point> rp)
            {
                this.dRegPoints = rp.ToArray();
                this.dArrayFound = false;
                this.dEllipse = false;
            }
        }

        public PolyEngine_Window polyengineWin;
        public enum dDrawingTool_
        {
            Free,
            Lines,
            Ellipse,
            Square,
            Special,
            Fill, Erase
        }

        public dDrawingTool_ dDrawingTool;
        public string dDrawingName;
        public int dWidth;
        public int dHeight;

        private Control dPointerA;
        private Control dPointerB;
        private Point dStartMousePos;
        private Point dMousePos;
        private Point dMousePosNoSnap;
        private bool dDrawMain;

        private bool ellipse;

        public PolyEngine_Drawing() { InitializeComponent(); }

        private void PolyEngine_Drawing_Load(object sender, EventArgs e)
        {
            this.Text = PolyEngine_SourceCode.xxGLOBALProductName + " - Drawing Creator";
            // Start marker: a 10x10 panel, disabled and hidden until a line, rectangle or ellipse
            // is begun. Both markers are children of the canvas, so their locations are canvas
            // coordinates.
            dPointerA = new System.Windows.Forms.Panel();
            dPointerA.Size = new Size(10, 10);
            dPointerA.BackColor = Color.Gray;
            dPointerA.Enabled = false;
            dPointerA.Visible = false;
            drawPaintSource.Controls.Add(dPointerA);



            // Cursor marker: follows the snapped pointer on every move.
            dPointerB = new System.Windows.Forms.Panel();
            dPointerB.Size = new Size(10, 10);
            dPointerB.BackColor = Color.Gray;
            dPointerB.Enabled = false;
            drawPaintSource.Controls.Add(dPointerB);
            // New Drawing
            Draw_CreateNewDrawing();
        }

        void Draw_CreateNewDrawing()
        {
            // Unset or non-positive sizes fall back to 300x300.
            if (dWidth <= 0 || dHeight <= 0)
            {
                dWidth = 300;
                dHeight = 300;
            }

            Bitmap bitm = new Bitmap(dWidth, dHeight);
            using (var graph = Graphics.FromImage(bitm))
            using (var brush = new SolidBrush(dDrawingStartingColor))
                graph.FillRectangle(brush, 0, 0, bitm.Width, bitm.Height);
            // The old image is disposed only after the new one is shown, so the PictureBox never
            // holds a disposed image. An image handed in through LOAD_IMG_EXTERN is disposed here
            // on the next reset too.
            Image oldImage = drawPaintSource.Image;
            drawPaintSource.Image = bitm;
            if (oldImage != null) oldImage.Dispose();
            // Records describe shapes on the old bitmap, so they are dropped with it.
            dRegPoints.Clear();
            dRegDrawings.Clear();
        }

        private void DrawPaintSource_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click ends an open polyline: the points gathered so far become one record.
            if (dDrawMain && e.Button == MouseButtons.Right && dDrawingTool == dDrawingTool_.Lines)
            {
                dPointerA.Visible = false;
                dDrawMain = false;
                dRegDrawings.Add(new dRegDrawings_(dRegPoints));
                dRegPoints.Clear();
            }
            else if (e.Button == MouseButtons.Left)
            {
                // The press point is read from the pointer: Mono hands a press on the disabled
                // marker under the pointer to the canvas in the marker's own coordinates.
                Point pressed = drawPaintSource.PointToClient(Control.MousePosition);
                // Press point and current point start equal and snapped.
                dStartMousePos = new Point((int)Math.Round((decimal)pressed.X / dSnapping) * dSnapping, (int)Math.Round((decimal)pressed.Y / dSnapping) * dSnapping);
                dMousePos = new Point((int)Math.Round((decimal)pressed.X / dSnapping) * dSnapping, (int)Math.Round((decimal)pressed.Y / dSnapping) * dSnapping);
                if (dDrawingTool == dDrawingTool_.Lines || dDrawingTool == dDrawingTool_.Square || dDrawingTool == dDrawingTool_.Ellipse)
                {
                    // The start marker is centred on the point by the 5-pixel offset.
                    dPointerA.Visible = true;
                    dPointerA.Location = new Point(dStartMousePos.X - 5, dStartMousePos.Y - 5);
                }
                else
                {
                    // Every other tool starts a fresh point list; the polyline tool keeps
                    // appending across clicks.
                    dRegPoints.Clear();
                }
                dRegPoints.Add(dStartMousePos);
                dDrawMain = true;
            }
        }

        private void DrawPaintSource_MouseMove(object sender, MouseEventArgs e)
        {
            // The unsnapped position is kept for Draw_PointInPoint; the snapped one is used for
            // drawing.
            dMousePosNoSnap = e.Location;
            dMousePos = new Point((int)Math.Round((decimal)e.Location.X / dSnapping) * dSnapping, (int)Math.Round((decimal)e.Location.Y / dSnapping) * dSnapping);
            dPointerB.Location = new Point(dMousePos.X - 5, dMousePos.Y - 5);
            if (dDrawMain)
            {
                // Only freehand and eraser strokes gather points while dragging.
                if (dDrawingTool == dDrawingTool_.Free || dDrawingTool == dDrawingTool_.Erase)
                {
                    dRegPoints.Add(dMousePos);
                }
                // Rectangle and ellipse are drawn once, on release. Freehand, polyline, eraser and
                // the special tool repaint on each move, and a fill repeats on each move while
                // held.
                if (dDrawingTool != dDrawingTool_.Ellipse && dDrawingTool != dDrawingTool_.Square)
                {
                    Draw_MainDrawFunct();
                }
            }
        }

        private void DrawPaintSource_MouseUp(object sender, MouseEventArgs e)
        {
            if (dDrawMain && e.Button == MouseButtons.Left)
            {
                if (dDrawingTool == dDrawingTool_.Lines)
                {
                    // Each click adds the release point and redraws the whole polyline. No record
                    // is stored here; that happens on right click or tool change.
                    dRegPoints.Add(dMousePos);
                    Draw_MainDrawFunct();
                    return;
                }
                else if (dDrawingTool == dDrawingTool_.Special)
                {
                    // The special tool's lines are painted only and never stored.
                    dStartMousePos = Point.Empty;
                    dDrawMain = false;
                    dRegPoints.Clear();
                    return;
                }
                else if (dDrawingTool == dDrawingTool_.Fill)
                {
                    // A click fills the shape under the pointer too; a fill stores no record.
                    dDrawMain = false;
                    Draw_MainDrawFunct();
                    dRegPoints.Clear();
                    return;
                }
                else if (dDrawingTool == dDrawingTool_.Square) { Draw_MainDrawFunct(); }
                else if (dDrawingTool == dDrawingTool_.Ellipse) { Draw_MainDrawFunct(); }
                else if (dDrawingTool == dDrawingTool_.Erase)
                {
                    dDrawMain = false;
                    // Hit-test at the last unsnapped move position. Remove finds the record
                    // because the copy has equal fields, including the same array reference.
                    dRegDrawings_ dFoundArray = Draw_PointInPoint();

                    // The stored record has dArrayFound false, so the copy is matched with it reset.
                    if (dFoundArray.dArrayFound) { dFoundArray.dArrayFound = false; dRegDrawings.Remove(dFoundArray); }
                    dRegPoints.Clear();
                    return;
                }
            }
            // Free, rectangle and ellipse strokes end here and are stored as one record.
            if (e.Button == MouseButtons.Left)
            {
                // Reached for freehand, rectangle and ellipse, which fall through the branches
                // above.
                dDrawMain = false;
                // ellipse was set by Draw_MainDrawFunct on this same release. It is copied into the
                // record and then reset, so the next shape starts as a polygon.
                dRegDrawings.Add(new dRegDrawings_(dRegPoints) { dEllipse = ellipse });
                dRegPoints.Clear();
                ellipse = false;
            }
        }

        void Draw_MainDrawFunct()
        {
            // Draws directly into the PictureBox image; Refresh at the end makes the change
            // visible.
            Graphics g = Graphics.FromImage(drawPaintSource.Image);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            if (dDrawingTool == dDrawingTool_.Free)
            {
                if (dRegPoints.Count > 1)
                {
                    // The whole point list is redrawn on each call, not just the newest segment.
                    g.DrawLines(new Pen(dDrawSelectedColor, dBrushSize), dRegPoints.ToArray());
                }
            }
            else if (dDrawingTool == dDrawingTool_.Lines)
            {
                if (dRegPoints.Count > 1)
                {
                    g.DrawLines(new Pen(dDrawSelectedColor, dBrushSize), dRegPoints.ToArray());
                }
            }
            else if (dDrawingTool == dDrawingTool_.Square)
            {
                // Drawn from the top-left corner, so a drag up or to the left draws too.
                g.DrawRectangle(new Pen(dDrawSelectedColor, dBrushSize), Math.Min(dStartMousePos.X, dMousePos.X), Math.Min(dStartMousePos.Y, dMousePos.Y), Math.Abs(dMousePos.X - dStartMousePos.X), Math.Abs(dMousePos.Y - dStartMousePos.Y));
                // Corners are added clockwise after the press point, so the record holds [start,
                // (end.X,start.Y), end, (start.X,end.Y)]. Fill uses these four corners as polygon
                // or bounding box.
                dRegPoints.Add(new Point(dMousePos.X, dStartMousePos.Y));
                dRegPoints.Add(new Point(dMousePos.X, dMousePos.Y));
                dRegPoints.Add(new Point(dStartMousePos.X, dMousePos.Y));
            }
            else if (dDrawingTool == dDrawingTool_.Ellipse)
            {
                // Width and height come straight from end minus start.
                g.DrawEllipse(new Pen(dDrawSelectedColor, dBrushSize), dStartMousePos.X, dStartMousePos.Y, dMousePos.X - dStartMousePos.X, dMousePos.Y - dStartMousePos.Y);
                dRegPoints.Add(new Point(dMousePos.X, dStartMousePos.Y));
                dRegPoints.Add(new Point(dMousePos.X, dMousePos.Y));
                dRegPoints.Add(new Point(dStartMousePos.X, dMousePos.Y));
                // Tells MouseUp that the record it is about to store is an ellipse.
                ellipse = true;
            }
            else if (dDrawingTool == dDrawingTool_.Special)
            {
                // Drawn from the fixed press point on each move, so a drag paints a fan of lines.
                g.DrawLine(new Pen(dDrawSelectedColor, dBrushSize), dStartMousePos, dMousePos);
            }
            else if (dDrawingTool == dDrawingTool_.Erase)
            {
                if (dRegPoints.Count > 1)
                {
                    // Over a see-through background the eraser must replace pixels, not blend
                    // onto them.
                    if (dDrawingStartingColor.A < 255) g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    g.DrawLines(new Pen(dDrawingStartingColor, dBrushSize), dRegPoints.ToArray());
                }
            }
            else if (dDrawingTool == dDrawingTool_.Fill)
            {
                // Fills the first stored shape around the unsnapped pointer position.
                dRegDrawings_ dFoundArray = Draw_PointInPoint();

                if (dFoundArray.dArrayFound)
                {
                    // For an ellipse, point 0 is the press corner, point 1 gives the width and
                    // point 2 the height.
                    if (dFoundArray.dEllipse)
                        g.FillEllipse(new SolidBrush(dDrawSelectedColor),
                            dFoundArray.dRegPoints[0].X,
                            dFoundArray.dRegPoints[0].Y,
                            dFoundArray.dRegPoints[1].X - dFoundArray.dRegPoints[0].X,
                            dFoundArray.dRegPoints[2].Y - dFoundArray.dRegPoints[0].Y);
                    else
                        g.FillPolygon(new SolidBrush(dDrawSelectedColor), dFoundArray.dRegPoints);
                }
            }
            g.Dispose();
            this.Refresh();
        }

        /// <summary>
        /// Hit-tests every record: a hit needs one point strictly above-left of the pointer and one
        /// strictly below-right. Corners (10,10) to (50,40) match at (30,20), since (10,10) is
        /// above-left and (50,40) below-right. At (60,20) no point lies right of 60, so there is no
        /// match. On no match the default struct is returned, with dArrayFound false and a null
        /// point array.
        /// </summary>
        dRegDrawings_ Draw_PointInPoint()
        {
            dRegDrawings_ drfound = new dRegDrawings_();

            if (dRegDrawings.Count >= 1)
            {
                foreach (dRegDrawings_ drawing in dRegDrawings)
                {
                    bool lefttopfound = false;
                    bool rightbotfound = false;
                    foreach (Point p in drawing.dRegPoints)
                    {
                        if (dMousePosNoSnap.X > p.X && dMousePosNoSnap.Y > p.Y)
                        {
                            lefttopfound = true;
                        }
                        else if (dMousePosNoSnap.X < p.X && dMousePosNoSnap.Y < p.Y)
                        {
                            rightbotfound = true;
                        }
                    }

                    if (lefttopfound == true && rightbotfound == true)
                    {
                        drfound = drawing;
                        drfound.dArrayFound = true;
                        return drfound;
                    }
                }
            }
            return drfound;
        }
        void SwitchTool(dDrawingTool_ to)
        {
            // Leaving the polyline tool stores the open polyline as a record, the same steps as a
            // right click. This also runs when the polyline button is pressed again.
            if (dDrawingTool == dDrawingTool_.Lines)
            {
                dPointerA.Visible = false;
                dDrawMain = false;
                dRegDrawings.Add(new dRegDrawings_(dRegPoints));
                dRegPoints.Clear();
            }

            dDrawingTool = to;
        }

        #region ToolStrip
        private void ToolFree_Click(object sender, System.EventArgs e) { SwitchTool(dDrawingTool_.Free); }
        private void ToolLine_Click(object sender, System.EventArgs e) { SwitchTool(dDrawingTool_.Lines); }
        private void toolFill_Click(object sender, EventArgs e) { SwitchTool(dDrawingTool_.Fill); }
        private void toolErase_Click(object sender, EventArgs e) { SwitchTool(dDrawingTool_.Erase); }
        private void ToolSpecial_Click(object sender, EventArgs e) { SwitchTool(dDrawingTool_.Special); }
        private void ToolSquare_Click(object sender, EventArgs e) { SwitchTool(dDrawingTool_.Square); }
        private void ToolEllipse_Click(object sender, EventArgs e) { SwitchTool(dDrawingTool_.Ellipse); }
        private void ToolColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            // Cancelling keeps the previous colour; the button shows the current colour either
            // way.
            if (cd.ShowDialog() == DialogResult.OK)
            {
                dDrawSelectedColor = cd.Color;
            }
            cd.Dispose();
            toolColor.BackColor = dDrawSelectedColor;
        }
        #endregion
        private void BBrushsize_Scroll(object sender, EventArgs e)
        {
            // Width and label stay in step only through this handler.
            dBrushSize = bBrushsize.Value;
            bBrushSizeL.Text = "Brush Size " + dBrushSize.ToString();
        }
        private void ClearDrawingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("This will clear your whole drawing, are you sure you want to process this action?", "Warning", MessageBoxButtons.YesNo);
            if ((dr == DialogResult.No))
            {
                return;
            }
            // Keeps the current size and background colour but drops every shape record.
            Draw_CreateNewDrawing();
        }

        private void ColoredBackgroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("This will clear your whole drawing, are you sure you want to process this action?", "Warning", MessageBoxButtons.YesNo);
            if ((dr == DialogResult.No))
            {
                return;
            }
            // Cancelling the colour dialog still resets the drawing, with the old background
            // colour.
            ColorDialog cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK)
            {
                dDrawingStartingColor = cd.Color;
            }
            cd.Dispose();
            Draw_CreateNewDrawing();
        }

        private void TransparentBackgroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("This will make your background transparent, are you sure you want to process this action?", "Warning", MessageBoxButtons.YesNo);
            if (!(dr == DialogResult.Yes))
            {
                return;
            }
            // Walks the dWidth x dHeight area of the current bitmap.
            for (int x = 0; (x < dWidth); x++)
            {
                for (int y = 0; (y < dHeight); y++)
                {
                    Color imgP = ((Bitmap)(drawPaintSource.Image)).GetPixel(x, y);
                    Color bgP = dDrawingStartingColor;
                    // Compares red, green and blue only, so pixels equal to the background in
                    // those channels are cleared whatever their alpha.
                    if (imgP.R == bgP.R && imgP.G == bgP.G && imgP.B == bgP.B)
                    {
                        ((Bitmap)(drawPaintSource.Image)).SetPixel(x, y, Color.FromArgb(0, 0, 0, 0));
                    }
                }
            }
            // From now on new bitmaps start see-through, and the eraser switches to SourceCopy.
            dDrawingStartingColor = Color.Transparent;
            this.Refresh();
        }

        private void SnappingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string r = Microsoft.VisualBasic.Interaction.InputBox("Enter snapping value [min 1, max 50]", "Draw Snapping");
            int res = 1;
            // Failed parsing sets res to 0, which becomes 1. Values above 50 become 50, so "70"
            // gives 50.
            int.TryParse(r, out res);
            res = res > 50 ? 50 : res;
            res = res <= 0 ? 1 : res;
            dSnapping = res;
        }

        private void SetDrawingSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string widthInput = Microsoft.VisualBasic.Interaction.InputBox("Enter drawing width [min 5, max 1000]", "Drawing Size");
            int width = 100;
            // Unparsable input sets width to 0, which is clamped to 5. The same applies to the
            // height.
            int.TryParse(widthInput, out width);
            width = width < 5 ? 5 : width;
            // For example "2000" becomes 1000 and "3" becomes 5.
            width = width > 1000 ? 1000 : width;

            string heightInput = Microsoft.VisualBasic.Interaction.InputBox("Enter drawing height [min 5, max 1000]", "Drawing Size");
            int height = 100;
            int.TryParse(heightInput, out height);
            height = height < 5 ? 5 : height;
            height = height > 1000 ? 1000 : height;

            dWidth = width;
            dHeight = height;
            // Resizing starts a blank drawing and drops all records.
            Draw_CreateNewDrawing();
        }

        #region Menu Saving & Loading
        private void SaveDrawingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Title = "Save drawing as PNG";
            sf.Filter = "Image png file (*.png)|*.png";
            if (sf.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Any exception while saving is reported with a message box.
                    drawPaintSource.Image.Save(sf.FileName);
                }
                catch
                {
                    MessageBox.Show("Could not save your drawing...");
                }
            }
            sf.Dispose();
        }

        private void SaveToResourcesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty name aborts the save.
            dDrawingName = Microsoft.VisualBasic.Interaction.InputBox("Enter drawing name", "Draw Name");
            if (string.IsNullOrEmpty(dDrawingName)) return;

            try
            {
                // Builds the target as base path, project name, resource folder, then the name
                // plus ".png". polyengineWin must be set by the caller before this menu is used.
                drawPaintSource.Image.Save(PolyEngine_Streaming.IO_DefaultPath + polyengineWin.ess_ProjectName + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Resources + "/" + dDrawingName + ".png");
            }
            catch
            {
                MessageBox.Show("Could not save your drawing...");
            }
            // Runs even when the save failed.
            polyengineWin.EDITOR_RefreshResources();
        }

        private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://wiki.example/Poly-Engine/Poly-Engine-Drawing");
        }

        private void LoadDrawingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Title = "Open Drawing";
            op.Filter = "Image png file (*.png)|*.png" + "|" + "Image png file (*.jpg)|*.jpg";
            if (op.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }


            try
            {
                Image image = Image.FromFile(op.FileName);
                dWidth = image.Width;
                dHeight = image.Height;
                // Creates a blank bitmap sized to the image and clears the records, then shows the
                // loaded image in its place.
                Draw_CreateNewDrawing();
                drawPaintSource.Image = image;
            }
            catch
            {
                MessageBox.Show("Drawing could not be loaded");
            }
        }

        public void LOAD_IMG_EXTERN(Image img)
        {
            // Same steps as loading from a file. The form now holds img, and a later reset
            // disposes it.
            dWidth = img.Width;
            dHeight = img.Height;
            Draw_CreateNewDrawing();
            drawPaintSource.Image = img;
        }
        #endregion
    }
}
