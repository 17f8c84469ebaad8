using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PolyEngine.Tests
{
    public class DrawingTests
    {
        static PolyEngine_Drawing Open()
        {
            PolyEngine_Drawing d = EngineTests.OpenTool<PolyEngine_Drawing>("Drawing Creator");
            // On screen, so the pointer can reach every point of the canvas.
            d.Location = Point.Empty;
            return d;
        }

        static Bitmap Canvas(PolyEngine_Drawing d)
        {
            return (Bitmap)Ui.Field<PictureBox>(d, "drawPaintSource").Image;
        }

        static int Pixel(PolyEngine_Drawing d, int x, int y)
        {
            return Canvas(d).GetPixel(x, y).ToArgb();
        }

        static void Tool(PolyEngine_Drawing d, string tool)
        {
            Ui.Field<Button>(d, tool).PerformClick();
        }

        static void Stroke(PolyEngine_Drawing d, MouseButtons button, params Point[] points)
        {
            PictureBox canvas = Ui.Field<PictureBox>(d, "drawPaintSource");
            // The pointer moves to the first point and the marker follows it. Mono then hands a
            // press on the marker to the canvas in the marker's own coordinates.
            Cursor.Position = canvas.PointToScreen(points[0]);
            // This fails if the pointer could not really be moved there, for example when the
            // screen is smaller than the canvas.
            Assert.Equal(points[0], canvas.PointToClient(Cursor.Position));
            // The bare move comes first, so the marker is already under the pointer when the press
            // arrives.
            Ui.Call(canvas, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, points[0].X, points[0].Y, 0));
            Rectangle marker = Ui.Field<Control>(d, "dPointerB").Bounds;
            Point at = marker.Contains(points[0]) ? new Point(points[0].X - marker.X, points[0].Y - marker.Y) : points[0];
            Ui.Call(canvas, "OnMouseDown", new MouseEventArgs(button, 1, at.X, at.Y, 0));
            // The moves carry the button, so they count as dragging.
            foreach (Point p in points.Skip(1))
                Ui.Call(canvas, "OnMouseMove", new MouseEventArgs(button, 0, p.X, p.Y, 0));
            Point last = points.Last();
            Ui.Call(canvas, "OnMouseUp", new MouseEventArgs(button, 1, last.X, last.Y, 0));
        }

        static void Menu(PolyEngine_Drawing d, string item)
        {
            Ui.Field<ToolStripMenuItem>(d, item).PerformClick();
        }

        static readonly int White = Color.White.ToArgb(), Black = Color.Black.ToArgb();

        [Fact]
        public void EveryToolDrawsOnTheCanvas()
        {
            PolyEngine_Drawing d = Open();
            Assert.Equal(new Size(300, 300), Canvas(d).Size);
            // A new canvas is 300 x 300 and white.
            Assert.Equal(White, Pixel(d, 150, 150));

            Tool(d, "toolFree");
            Stroke(d, MouseButtons.Left, new Point(10, 10), new Point(30, 10), new Point(50, 10));
            // x 40 lies between two sampled points, so the points are joined, not drawn as dots.
            Assert.Equal(Black, Pixel(d, 40, 10));

            Tool(d, "toolLine");
            Stroke(d, MouseButtons.Left, new Point(10, 40), new Point(90, 40));
            Stroke(d, MouseButtons.Right, new Point(90, 40));
            Assert.Equal(Black, Pixel(d, 50, 40));

            Tool(d, "toolSpecial");
            Stroke(d, MouseButtons.Left, new Point(10, 70), new Point(90, 70));
            Assert.Equal(Black, Pixel(d, 50, 70));

            Tool(d, "toolEllipse");
            Stroke(d, MouseButtons.Left, new Point(200, 10), new Point(280, 90));
            Assert.Equal(Black, Pixel(d, 200, 50));
            // Shapes are outlines: the ellipse's centre stays white.
            Assert.Equal(White, Pixel(d, 240, 50));

            // Colour and brush size apply to the next shapes.
            Ui.PickColor(Color.Red);
            Tool(d, "toolColor");
            TrackBar size = Ui.Field<TrackBar>(d, "bBrushsize");
            size.Value = 9;
            // As with any TrackBar, assigning Value raises no Scroll, so the handler is called
            // here.
            Ui.Call(size, "OnScroll", EventArgs.Empty);
            Assert.Equal("Brush Size 9", Ui.Field<Label>(d, "bBrushSizeL").Text);
            Tool(d, "toolSquare");
            Stroke(d, MouseButtons.Left, new Point(100, 100), new Point(200, 200));
            // x 103 is still inside the 9 px border around x 100.
            Assert.Equal(Color.Red.ToArgb(), Pixel(d, 103, 150));
            Assert.Equal(White, Pixel(d, 150, 150));

            // Fill finds the closed rectangle around the pointer.
            Ui.PickColor(Color.Blue);
            Tool(d, "toolColor");
            Tool(d, "toolFill");
            Stroke(d, MouseButtons.Left, new Point(150, 150), new Point(151, 151));
            Assert.Equal(Color.Blue.ToArgb(), Pixel(d, 150, 150));
            // A point outside every closed shape fills nothing.
            Stroke(d, MouseButtons.Left, new Point(250, 250), new Point(251, 251));
            Assert.Equal(White, Pixel(d, 250, 250));
            // A plain click fills too, and a fill adds no shape.
            int shapes = d.dRegDrawings.Count;
            Stroke(d, MouseButtons.Left, new Point(240, 50));
            // 240, 50 is inside the ellipse, so Fill finds ellipses as well.
            Assert.Equal(Color.Blue.ToArgb(), Pixel(d, 240, 50));
            Assert.Equal(shapes, d.dRegDrawings.Count);

            // A rectangle dragged up and to the left.
            Tool(d, "toolSquare");
            Stroke(d, MouseButtons.Left, new Point(290, 290), new Point(260, 260));
            // The rectangle comes out the same when it is dragged from the larger corner.
            Assert.Equal(Color.Blue.ToArgb(), Pixel(d, 261, 275));

            Tool(d, "toolErase");
            Stroke(d, MouseButtons.Left, new Point(10, 10), new Point(30, 10), new Point(50, 10));
            // Erasing paints white on a white background.
            Assert.Equal(White, Pixel(d, 40, 10));
            // Erase released inside the red rectangle forgets it, so Fill no longer finds it.
            Stroke(d, MouseButtons.Left, new Point(150, 150));
            // The red rectangle is known by its first point, 100, 100.
            Assert.DoesNotContain(d.dRegDrawings, r => r.dRegPoints.Contains(new Point(100, 100)));
            d.Close();
        }

        [Fact]
        public void SnappingAndSizeTakeTheirValuesAndClampBadOnes()
        {
            PolyEngine_Drawing d = Open();
            foreach (var c in new[] { Tuple.Create("80", 50), Tuple.Create("abc", 1), Tuple.Create("7", 7) })
            {
                Ui.Answer("text:" + c.Item1);
                Menu(d, "snappingToolStripMenuItem");
                // Answers above 50 drop to 50, and text that is not a number gives 1.
                Assert.Equal(c.Item2, Ui.Field<int>(d, "dSnapping"));
            }
            Tool(d, "toolSquare");
            Stroke(d, MouseButtons.Left, new Point(22, 22), new Point(50, 50));
            // With snapping 7, the corner at 22 lands on 21, a multiple of 7.
            Assert.Equal(new Point(21, 21), d.dRegDrawings.Last().dRegPoints[0]);

            Ui.Answer("text:3", "text:2000");
            Menu(d, "setDrawingSizeToolStripMenuItem");
            // The width is raised to at least 5 and the height cut to at most 1000.
            Assert.Equal(new Size(5, 1000), Canvas(d).Size);
            Assert.Equal(White, Pixel(d, 4, 999));
            Ui.Answer("text:120", "text:80");
            Menu(d, "setDrawingSizeToolStripMenuItem");
            Assert.Equal(new Size(120, 80), Canvas(d).Size);
            // Resizing drops every recorded shape.
            Assert.Empty(d.dRegDrawings);
            d.Close();
        }

        [Fact]
        public void ResetAndTheBackgrounds()
        {
            PolyEngine_Drawing d = Open();
            Tool(d, "toolFree");
            Stroke(d, MouseButtons.Left, new Point(10, 10), new Point(50, 10));
            Ui.Answer("No");
            Menu(d, "clearDrawingToolStripMenuItem");
            Assert.Equal(Black, Pixel(d, 30, 10));
            Ui.Answer("Yes");
            Menu(d, "clearDrawingToolStripMenuItem");
            Assert.Equal(White, Pixel(d, 30, 10));

            Ui.Answer("Yes");
            Ui.PickColor(Color.Yellow);
            Menu(d, "coloredBackgroundToolStripMenuItem");
            Assert.Equal(Color.Yellow.ToArgb(), Pixel(d, 5, 5));

            Stroke(d, MouseButtons.Left, new Point(10, 10), new Point(50, 10));
            Ui.Answer("Yes");
            Menu(d, "transparentBackgroundToolStripMenuItem");
            Assert.Equal(0, Canvas(d).GetPixel(5, 5).A);
            // A transparent background keeps the strokes already drawn.
            Assert.Equal(Black, Pixel(d, 30, 10));
            Tool(d, "toolErase");
            Stroke(d, MouseButtons.Left, new Point(10, 10), new Point(50, 10));
            // On a transparent background, erasing leaves transparent pixels, not white.
            Assert.Equal(0, Canvas(d).GetPixel(30, 10).A);
            d.Close();
        }

        [Fact]
        public void DrawingsAreSavedLoadedAndPutIntoTheResources()
        {
            PolyEngine_Drawing d = Open();
            PolyEngine_Window engine = d.polyengineWin;
            Tool(d, "toolFree");
            Stroke(d, MouseButtons.Left, new Point(10, 10), new Point(50, 10));
            string file = Path.Combine(PolyEngine_Streaming.IO_DefaultPath, "saved.png");
            Ui.ChooseFile(file);
            Menu(d, "saveDrawingToolStripMenuItem");
            // Disposed, so the file is not held open by the Bitmap.
            using (Bitmap saved = new Bitmap(file))
            {
                Assert.Equal(new Size(300, 300), saved.Size);
                Assert.Equal(Black, saved.GetPixel(30, 10).ToArgb());
            }

            using (Bitmap other = new Bitmap(40, 20))
                other.Save(Path.Combine(PolyEngine_Streaming.IO_DefaultPath, "other.png"), ImageFormat.Png);
            Ui.ChooseFile(Path.Combine(PolyEngine_Streaming.IO_DefaultPath, "other.png"));
            Menu(d, "loadDrawingToolStripMenuItem");
            // Loading makes the canvas take the image's own size.
            Assert.Equal(new Size(40, 20), Canvas(d).Size);

            Ui.Answer("text:logo");
            Menu(d, "saveToResourcesToolStripMenuItem");
            // The given name is stored with .png added, and it shows in the engine's resource
            // list.
            Assert.True(File.Exists(PolyEngine_Streaming.Streaming_GetResourceImageByImgName("Demo", "logo.png")));
            Assert.Equal(new[] { "logo.png" }, engine.ExResources.Items.Cast<string>());

            // The engine opens a resource image in a new drawing creator.
            engine.ExResources.SelectedIndex = 0;
            PolyEngine_Drawing opened = EngineTests.Press<PolyEngine_Drawing>(engine, "Open Image");
            // Opening a resource starts another drawing creator instead of reusing this one.
            Assert.NotSame(d, opened);
            Assert.Equal(new Size(40, 20), Canvas(opened).Size);
            opened.Close();
            d.Close();
        }
    }
}
