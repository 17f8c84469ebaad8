using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PolyEngine
{
    /// <summary>
    /// The game window: holds the objects the scripts create, draws on its background image and
    /// runs the Update function of every running script on each tick of voidUpdate.
    /// </summary>
    public class PolyEngine_TestingBuild : Form
    {
        public Timer voidUpdate = new Timer();
        public bool build_Event_MouseDown;
        public bool build_Event_MouseDownR;
        public bool build_Event_MouseOver;

        /// <summary>
        /// Scripts compiled by the last run; their Update functions run on each tick.
        /// </summary>
        public List<PolyEngine_SourceCode> build_RunningScripts = new List<PolyEngine_SourceCode>();
        public PolyScript_Window build_ScriptEditor;

        public PolyEngine_TestingBuild()
        {
            Text = PolyEngine_SourceCode.xxGLOBALProductName + " - Game";
            ClientSize = new Size(640, 480);
            BackColor = Color.White;
            BackgroundImageLayout = ImageLayout.None;
            KeyPreview = true;
            voidUpdate.Interval = 100;
            voidUpdate.Tick += voidUpdate_Tick;
            MouseDown += build_MouseDown;
            MouseUp += build_MouseUp;
            MouseEnter += (o, e) => build_Event_MouseOver = true;
            MouseLeave += (o, e) => build_Event_MouseOver = false;
            ControlAdded += (o, e) => { e.Control.MouseDown += build_MouseDown; e.Control.MouseUp += build_MouseUp; };
            KeyDown += (o, e) => { if (build_ScriptEditor != null) build_ScriptEditor.ss_ExternalKeyEventInput = e.KeyCode.ToString(); };
            // Closing only hides the window, so the engine keeps one game window for its runs.
            FormClosing += (o, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; voidUpdate.Stop(); Hide(); } };
            GLOBAL_CreateBackground();
        }

        private void build_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) build_Event_MouseDown = true;
            if (e.Button == MouseButtons.Right) build_Event_MouseDownR = true;
        }

        private void build_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) build_Event_MouseDown = false;
            if (e.Button == MouseButtons.Right) build_Event_MouseDownR = false;
        }

        private void voidUpdate_Tick(object sender, EventArgs e)
        {
            foreach (PolyEngine_SourceCode script in build_RunningScripts.ToArray())
                if (script.xxINTERNALxLines.Contains("-Update"))
                    script.SOURCE_CompileFromFunction("Update");
        }

        public void GLOBAL_DrawWithPen(Vector2 position, int size, Color color)
        {
            using (Graphics g = Graphics.FromImage(BackgroundImage))
            using (SolidBrush brush = new SolidBrush(color))
                g.FillEllipse(brush, position.x - size / 2, position.y - size / 2, size, size);
            Invalidate();
        }

        public void GLOBAL_CreateBackground()
        {
            Image old = BackgroundImage;
            BackgroundImage = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
            if (old != null) old.Dispose();
        }
    }
}
