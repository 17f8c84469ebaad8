using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MediaPlayer = System.Windows.Media.MediaPlayer;

namespace PolyEngine
{
    /// <summary>
    /// The engine editor of one project: a work area with an optional grid, the list of the
    /// project's Resources files and the buttons that open the editors. It owns the game window
    /// and the three sound channels that scripts drive.
    /// </summary>
    public class PolyEngine_Window : Form
    {
        public static bool ess_Standalone = false;
        public string ess_ProjectName;
        /// <summary>
        /// One game window lives as long as the editor; every run reuses it.
        /// </summary>
        public PolyEngine_TestingBuild ess_PolyEngineTestingBuild = new PolyEngine_TestingBuild();

        public MediaPlayer edit_SoundChannel0 = new MediaPlayer();
        public MediaPlayer edit_SoundChannel1 = new MediaPlayer();
        public MediaPlayer edit_SoundChannel2 = new MediaPlayer();

        private bool edit_ShowGridValue;
        public bool edit_ShowGrid
        {
            get { return edit_ShowGridValue; }
            // Repaints at once, so the grid appears or vanishes without waiting for another paint.
            set { edit_ShowGridValue = value; ExWorkArea.Invalidate(); }
        }

        public Panel ExWorkArea = new Panel();
        public ListBox ExResources = new ListBox();
        public FlowLayoutPanel ExTools = new FlowLayoutPanel();

        public PolyEngine_Window()
        {
            ClientSize = new Size(900, 600);
            ExTools.Dock = DockStyle.Top;
            ExTools.Height = 32;
            ExResources.Dock = DockStyle.Right;
            ExResources.Width = 200;
            ExResources.DoubleClick += (o, e) => EDITOR_OpenResourceImage();
            ExWorkArea.Dock = DockStyle.Fill;
            ExWorkArea.BackColor = Color.FromArgb(60, 60, 60);
            ExWorkArea.Paint += ExWorkArea_Paint;
            // The Fill control is added first. Docking lays out the last added control first, so
            // the toolbar spans the full width, the list sits below it on the right, and the work
            // area takes the rest.
            Controls.Add(ExWorkArea);
            Controls.Add(ExResources);
            Controls.Add(ExTools);

            // Every click opens a new editor, so several can be open at once.
            EDITOR_AddTool("Script Editor", (o, e) => new PolyScript_Window { ss_ProjectName = ess_ProjectName, ss_EngineWindow = this }.Show());
            EDITOR_AddTool("Audio Editor", (o, e) => new PolyEngine_Audio { polySender = this }.Show());
            EDITOR_AddTool("Drawing Creator", (o, e) => new PolyEngine_Drawing { polyengineWin = this }.Show());
            EDITOR_AddTool("Open Image", (o, e) => EDITOR_OpenResourceImage());
            EDITOR_AddTool("Show/Hide Grid", (o, e) => edit_ShowGrid = !edit_ShowGrid);

            Load += (o, e) =>
            {
                // Read at Load rather than in the constructor, so ess_ProjectName can be set after
                // the window is made.
                Text = PolyEngine_SourceCode.xxGLOBALProductName + " " + PolyEngine_SourceCode.xxGLOBALVersion + " - " + ess_ProjectName;
                EDITOR_RefreshResources();
            };
            // The start wizard is only hidden, so closing the engine ends the program.
            FormClosed += (o, e) => Application.Exit();
        }

        private void EDITOR_AddTool(string text, EventHandler click)
        {
            Button b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            ExTools.Controls.Add(b);
        }

        private void ExWorkArea_Paint(object sender, PaintEventArgs e)
        {
            if (!edit_ShowGrid) return;
            using (Pen pen = new Pen(Color.FromArgb(90, 90, 90)))
            {
                // Lines every 20 pixels from 0. Example: a 100-pixel-wide area gets lines at 0,
                // 20, 40, 60 and 80.
                for (int x = 0; x < ExWorkArea.Width; x += 20) e.Graphics.DrawLine(pen, x, 0, x, ExWorkArea.Height);
                for (int y = 0; y < ExWorkArea.Height; y += 20) e.Graphics.DrawLine(pen, 0, y, ExWorkArea.Width, y);
            }
        }

        public void EDITOR_RefreshResources()
        {
            // Cleared first so a refresh never lists a file twice. A missing Resources folder
            // leaves the list empty.
            ExResources.Items.Clear();
            string folder = PolyEngine_Streaming.Streaming_GetProjectPath(ess_ProjectName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Resources;
            if (!Directory.Exists(folder)) return;
            foreach (string f in Directory.GetFiles(folder))
                ExResources.Items.Add(Path.GetFileName(f));
        }

        /// <summary>
        /// Opens the selected resource image in a new drawing creator. LOAD_IMG_EXTERN comes after
        /// Show, since the creator's Load makes a blank canvas.
        /// </summary>
        public PolyEngine_Drawing EDITOR_OpenResourceImage()
        {
            if (ExResources.SelectedItem == null) return null;
            string file = PolyEngine_Streaming.Streaming_GetResourceImageByImgName(ess_ProjectName, ExResources.SelectedItem.ToString());
            Image img;
            try
            {
                // Image.FromFile keeps the file locked until the image is disposed. Copying into a
                // new Bitmap lets the file go at once.
                using (Image onDisk = Image.FromFile(file)) img = new Bitmap(onDisk);
            }
            catch (Exception ex)
            {
                // A missing file or one that is not an image shows the message and opens nothing.
                MessageBox.Show("The resource could not be opened as an image. " + ex.Message);
                return null;
            }
            PolyEngine_Drawing drawing = new PolyEngine_Drawing { polyengineWin = this };
            drawing.Show();
            drawing.LOAD_IMG_EXTERN(img);
            return drawing;
        }

        /// <summary>
        /// Makes a script object in the game window. Unknown types give null.
        /// </summary>
        public Control EDITOR_CreateObject(string type, string name, bool show)
        {
            Control c;
            switch (type)
            {
                case "Panel": c = new Panel(); break;
                case "Text": c = new TextBox(); break;
                case "Label": c = new Label(); break;
                case "Button": c = new Button(); break;
                case "TrackBar": c = new TrackBar(); break;
                default: return null;
            }
            c.Name = name;
            // Adding raises the game window's ControlAdded, which wires the mouse handlers to the
            // object.
            ess_PolyEngineTestingBuild.Controls.Add(c);
            // The newest object is drawn above earlier ones.
            c.BringToFront();
            // Without show, the object is added even while the game window stays hidden.
            if (show) ess_PolyEngineTestingBuild.Show();
            return c;
        }

        public void EDITOR_Code_START()
        {
            // Stopping or starting the timer only pauses or resumes Update ticks; objects and
            // running scripts stay.
            ess_PolyEngineTestingBuild.voidUpdate.Start();
        }

        public void EDITOR_Code_STOP()
        {
            ess_PolyEngineTestingBuild.voidUpdate.Stop();
        }

        /// <summary>
        /// Removes every object from the game window; dispose also frees them.
        /// </summary>
        public void EDITOR_Code_CLEAR(bool dispose)
        {
            // Copied before Clear, because Clear empties the collection that the disposal loop
            // walks.
            Control[] objects = new Control[ess_PolyEngineTestingBuild.Controls.Count];
            ess_PolyEngineTestingBuild.Controls.CopyTo(objects, 0);
            ess_PolyEngineTestingBuild.Controls.Clear();
            // Without dispose the objects stay usable and can be added again.
            if (dispose) foreach (Control c in objects) c.Dispose();
        }

        public void EDITOR_Code_SETWINDOWSIZE(int width, int height)
        {
            // Size is the outer size, so the client area and the new background are smaller by the
            // borders and title bar.
            ess_PolyEngineTestingBuild.Size = new Size(width, height);
            // The background is rebuilt at the new client size; what was drawn is lost.
            ess_PolyEngineTestingBuild.GLOBAL_CreateBackground();
        }
    }
}
