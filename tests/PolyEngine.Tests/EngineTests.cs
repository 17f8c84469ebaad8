using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PolyEngine.Tests
{
    /// <summary>
    /// Tests of the engine window, its game window and scripts run from the editor. Forms are only
    /// hidden after a test, so they stay in Application.OpenForms, and form lookups take the newest
    /// one.
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// A project "Demo" with its engine window and script editor, joined as the engine's
        /// "Script Editor" button joins them.
        /// </summary>
        public static PolyScript_Window OpenEditor(bool visual = false)
        {
            Ui.NewProjectsFolder();
            // The visual flag is stored with the project; a project made with it set opens its
            // scripts as blocks.
            PolyEngine_Streaming.Streaming_CreateNewProject(new PolyEngine_Streaming.IO_ProjectConfigs("Demo", visual, "None"));
            PolyEngine_Window engine = new PolyEngine_Window { ess_ProjectName = "Demo" };
            engine.Show();
            PolyScript_Window editor = Press<PolyScript_Window>(engine, "Script Editor");
            // Later helpers reach the game window through ss_EngineWindow, so the editor must be
            // tied to this very engine window.
            Assert.Same(engine, editor.ss_EngineWindow);
            return editor;
        }

        /// <summary>
        /// Opens another editor of project "Demo" through its button in the engine window.
        /// </summary>
        public static T OpenTool<T>(string button) where T : Form
        {
            PolyScript_Window editor = OpenEditor();
            // Only the engine window is needed to reach the tool, so the editor made on the way is
            // hidden.
            editor.Hide();
            return Press<T>(editor.ss_EngineWindow, button);
        }

        /// <summary>
        /// Presses a button of the engine window and returns the newest form of the type it opens.
        /// </summary>
        public static T Press<T>(PolyEngine_Window engine, string button) where T : Form
        {
            // Every control in ExTools is cast to Button, and First throws when no button has this
            // text, so a renamed button fails here.
            engine.ExTools.Controls.Cast<Button>().First(b => b.Text == button).PerformClick();
            // Forms from earlier tests are still open, so the last one of type T is the newest.
            // Last throws only when no form of type T is open at all.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Opens a fresh editor, puts each argument in as one script line and runs the script once.
        /// </summary>
        public static PolyScript_Window Run(params string[] lines)
        {
            PolyScript_Window editor = OpenEditor();
            editor.ExScriptText.Lines = lines;
            editor.SS_Run();
            return editor;
        }

        /// <summary>
        /// Timer ticks and painting run on this thread only while it pumps messages, so the wait
        /// keeps calling DoEvents. One long Sleep would let no tick run, and the 5 ms sleeps keep
        /// the loop from spinning.
        /// </summary>
        public static void Wait(int ms)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (w.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>
        /// The game window belongs to the engine window, so every run of one editor returns the
        /// same instance.
        /// </summary>
        static PolyEngine_TestingBuild Game(PolyScript_Window editor)
        {
            return editor.ss_EngineWindow.ess_PolyEngineTestingBuild;
        }

        static void Close(PolyScript_Window editor)
        {
            // The update code is stopped before the windows are hidden, so no tick keeps firing
            // into later tests.
            editor.ss_EngineWindow.EDITOR_Code_STOP();
            Game(editor).Hide();
            editor.ss_EngineWindow.Hide();
            editor.Hide();
        }

        [Fact]
        public void TheEngineListsTheResourcesAndShowsTheGridOnlyWhenAsked()
        {
            PolyScript_Window editor = OpenEditor();
            PolyEngine_Window engine = editor.ss_EngineWindow;
            Assert.Empty(engine.ExResources.Items);
            Assert.False(engine.edit_ShowGrid);
            // Only the file name is listed, so an empty file serves as the resource.
            File.WriteAllText(PolyEngine_Streaming.Streaming_GetResourceImageByImgName("Demo", "beep.wav"), "");
            // The list is read from disk only when refreshed.
            engine.EDITOR_RefreshResources();
            Assert.Equal(new[] { "beep.wav" }, engine.ExResources.Items.Cast<string>());
            Assert.Contains("Demo", engine.Text);

            // The grid is drawn on the work area while it is on.
            engine.edit_ShowGrid = true;
            // DrawToBitmap renders the work area as it stands, so the grid state is checked on
            // real pixels.
            using (Bitmap shot = new Bitmap(engine.ExWorkArea.Width, engine.ExWorkArea.Height))
            {
                engine.ExWorkArea.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                // Pixel (20,7) is 90,90,90 with the grid on and the 60,60,60 background with it
                // off.
                Assert.Equal(Color.FromArgb(90, 90, 90).ToArgb(), shot.GetPixel(20, 7).ToArgb());
                engine.edit_ShowGrid = false;
                engine.ExWorkArea.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                Assert.Equal(Color.FromArgb(60, 60, 60).ToArgb(), shot.GetPixel(20, 7).ToArgb());
            }
            Close(editor);
        }

        [Fact]
        public void ScriptStatementsChangeTheGameWindow()
        {
            Ui.NewProjectsFolder();
            PolyScript_Window editor = OpenEditor();
            // A 4x4 image, so a 4x4 background later proves the object got this file.
            using (Bitmap img = new Bitmap(4, 4))
                img.Save(PolyEngine_Streaming.Streaming_GetResourceImageByImgName("Demo", "face.png"), ImageFormat.Png);
            // Emptied so the check after the run sees only what this run showed.
            Ui.Shown.Clear();
            editor.ExScriptText.Lines = new[]
            {
                "CreateObject Panel,box,20,30,red,40,40",
                "CreateObject Text,field,0,0",
                "object b box",
                "object t field",
                "SetLocation b,100,50",
                "SetColor b,0,0,255",
                "SetSize b,60,70",
                "SetText t,hello;",
                "SetActive t,0",
                "SwitchImage b,face.png",
                "SetWindowSize 400,300",
                "Draw 10,10,6,blue",
            };
            // SetLocation and SetSize replace the 20,30 and 40,40 given at creation, giving bounds
            // (100,50,60,70). "SetText t,hello;" keeps "hello" without the closing ';'. "SetActive
            // t,0" hides the field, and Draw paints pixel (10,10) of the background blue.
            editor.SS_Run();
            PolyEngine_TestingBuild game = Game(editor);
            Control box = game.Controls["box"];
            Assert.Empty(Ui.Shown);
            Assert.True(game.Visible);
            Assert.IsType<Panel>(box);
            Assert.Equal(new Rectangle(100, 50, 60, 70), box.Bounds);
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), box.BackColor.ToArgb());
            Assert.Equal("hello", game.Controls["field"].Text);
            Assert.False(game.Controls["field"].Visible);
            Assert.Equal(new Size(4, 4), box.BackgroundImage.Size);
            Assert.Equal(new Size(400, 300), game.Size);
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)game.BackgroundImage).GetPixel(10, 10).ToArgb());

            // A removed object leaves its switched image to the next object that switches to it.
            editor.ExScriptText.Lines = new[] { "object b box", "ClearDraw()", "SwitchImage b,face.png", "RemoveObject b", "CreateObject Panel,next,0,0,red,10,10", "object n next", "SwitchImage n,face.png" };
            editor.SS_Run();
            // ClearDraw() leaves the pixel at ARGB 0, fully transparent, instead of the blue drawn
            // before.
            Assert.Equal(0, ((Bitmap)game.BackgroundImage).GetPixel(10, 10).ToArgb());
            Assert.Null(game.Controls["box"]);
            Assert.NotNull(game.Controls["field"]);
            // The face.png switched onto box before its removal still reaches "next" at 4x4.
            Assert.Equal(new Size(4, 4), game.Controls["next"].BackgroundImage.Size);

            editor.ExScriptText.Lines = new[] { "ClearEditor()" };
            editor.SS_Run();
            // ClearEditor() removes every object and shows nothing.
            Assert.Empty(game.Controls);
            Assert.Empty(Ui.Shown);
            Close(editor);
        }

        [Fact]
        public void UpdateRunsOnEachTickUntilStop()
        {
            Ui.Shown.Clear();
            // The empty line ends the main body, and "-Update" starts the function each tick runs
            // after Start().
            PolyScript_Window editor = Run(
                "CreateObject Panel,box,0,0,red,10,10",
                "object b box",
                "int x 0",
                "Tick 30",
                "Start()",
                "",
                "-Update",
                "@x>+10;",
                "SetLocation b,@x,0",
                "if @x ) 50 then",
                "{",
                "Stop()",
                "}");
            PolyEngine_TestingBuild game = Game(editor);
            Assert.Equal(30, game.voidUpdate.Interval);
            Assert.True(game.voidUpdate.Enabled);
            // Each tick adds 10, so the box moves through 10, 20, 30, 40 and 50, and the tick that
            // reaches 50 calls Stop(). Five 30 ms ticks fit well inside 600 ms.
            Wait(600);
            Assert.False(game.voidUpdate.Enabled);
            // Stop() comes after SetLocation, so the last move to 50 is kept.
            Assert.Equal(50, game.Controls["box"].Left);
            Assert.Empty(Ui.Shown);
            Close(editor);
        }

        [Fact]
        public void ASyntaxErrorStopsTheLoopAndShowsTheMessage()
        {
            Ui.Shown.Clear();
            Ui.Answer("No");
            PolyScript_Window editor = Run("Tick 20", "Start()", "", "-Update", "int x 1.5");
            Wait(200);
            // A failing Update stops the timer, so the message is shown once.
            Assert.False(Game(editor).voidUpdate.Enabled);
            // Lines are counted from zero: "int x 1.5" is index 4 of the script, and 1.5 is
            // refused for an int.
            Assert.Contains("SYNTAX ERROR. Line: 4", Ui.Shown.Single());
            Assert.Contains("Invalid datatype assignment [int!]", Ui.Shown.Single());
            Close(editor);
        }

        [Fact]
        public void UpdateReadsTheMouseTheWindowAndTheKeyOfTheGameWindow()
        {
            PolyScript_Window editor = Run(
                "Tick 20",
                "Start()",
                "",
                "-Update",
                "string k KeyEvent()",
                "int m MouseDown()",
                "int o MouseOver()",
                "int w WindowWidth()",
                "Console-Out @k; @m; @o; @w;",
                "Stop()");
            PolyEngine_TestingBuild game = Game(editor);
            // Stopped while the inputs are set up, so no tick reads them half made.
            game.voidUpdate.Stop();
            // WindowWidth() reports this outer width, 321.
            game.Size = new Size(321, 200);
            // The pointer is moved into the game window, as the user would.
            Cursor.Position = game.PointToScreen(new Point(60, 60));
            // Lets the mouse-move messages arrive, so MouseOver() sees the pointer inside.
            Wait(100);
            Ui.Call(game, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Ui.Call(game, "OnKeyDown", new KeyEventArgs(Keys.A));
            game.voidUpdate.Start();
            Wait(200);
            // Stop() at the end of Update leaves exactly one line: key, button, hover and width.
            Assert.Equal("A 1 1 321" + Environment.NewLine, editor.ExConsoleOutput.Text);
            // The key is handed to one run of Update only.
            Assert.Equal("", editor.ss_ExternalKeyEventInput);
            Close(editor);
        }

        [Fact]
        public void PlaySoundHandsTheResourceFileToItsChannel()
        {
            PolyScript_Window editor = OpenEditor();
            string beep = PolyEngine_Streaming.Streaming_GetResourceImageByImgName("Demo", "beep.wav");
            File.WriteAllText(beep, "");
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // Console output is redirected only around the run and restored in finally, so a
            // failing run does not leave other tests writing into this buffer.
            try
            {
                editor.ExScriptText.Lines = new[] { "PlaySound beep.wav,1" };
                editor.SS_Run();
            }
            finally
            {
                Console.SetOut(console);
            }
            // The expected path goes through Uri.LocalPath, in the form the run prints it, once.
            Assert.Equal(new Uri(beep).LocalPath + Environment.NewLine, output.ToString());
            Close(editor);
        }

        [Fact]
        public void ObjectTypesUnknownTypesClearAndWindowSize()
        {
            // The engine window is never shown, yet objects are still made on its game window.
            PolyEngine_Window engine = new PolyEngine_Window { ess_ProjectName = "Demo" };
            Assert.IsType<Panel>(engine.EDITOR_CreateObject("Panel", "a", false));
            Assert.IsType<TextBox>(engine.EDITOR_CreateObject("Text", "b", false));
            Assert.IsType<Label>(engine.EDITOR_CreateObject("Label", "c", false));
            Assert.IsType<Button>(engine.EDITOR_CreateObject("Button", "d", false));
            Assert.IsType<TrackBar>(engine.EDITOR_CreateObject("TrackBar", "e", false));
            // An unknown type gives null and adds nothing, so only the five names remain.
            Assert.Null(engine.EDITOR_CreateObject("Circle", "f", false));
            Assert.Equal(new[] { "a", "b", "c", "d", "e" }, engine.ess_PolyEngineTestingBuild.Controls.Cast<Control>().Select(c => c.Name).OrderBy(n => n));
            // Making objects does not show the game window.
            Assert.False(engine.ess_PolyEngineTestingBuild.Visible);

            engine.EDITOR_Code_CLEAR(true);
            Assert.Empty(engine.ess_PolyEngineTestingBuild.Controls);

            engine.EDITOR_Code_SETWINDOWSIZE(250, 120);
            Assert.Equal(new Size(250, 120), engine.ess_PolyEngineTestingBuild.Size);
            // The background image is sized to the client area, not to the 250x120 outer size.
            Assert.Equal(engine.ess_PolyEngineTestingBuild.ClientSize, engine.ess_PolyEngineTestingBuild.BackgroundImage.Size);
        }

        [Fact]
        public void BadStatementsStopTheRunWithASyntaxError()
        {
            PolyScript_Window editor = OpenEditor();
            string[] objects = { "CreateObject Panel,box,0,0,red,10,10", "object b box" };
            // Each case runs after the two object lines so that "b" exists, and '|' splits a case
            // into script lines.
            foreach (var c in new[]
            {
                Tuple.Create("int x 4|@x>/0;", "division by zero"),
                Tuple.Create("SetActive b", "Invalid SetActive syntax [1 of 2]"),
                Tuple.Create("SetColor b,1,2", "Invalid SetColor syntax [3]"),
                Tuple.Create("FileStream-Run " + PolyEngine_Streaming.IO_DefaultPath + "missing.txt", "Invalid FileStream-Run syntax"),
            })
            {
                Ui.Shown.Clear();
                Ui.Answer("No");
                editor.ExScriptText.Lines = objects.Concat(c.Item1.Split('|')).ToArray();
                editor.SS_Run();
                // Single also checks that a bad statement shows exactly one message.
                Assert.Contains(c.Item2, Ui.Shown.Single());
            }
            Close(editor);
        }

        [Fact]
        public void AFunctionOnTheFirstLineRunsOnEachTickAndWhenCalled()
        {
            // With "-Update" on the first line there is no main body. The run executes the
            // function once and the direct tick call once more, giving two lines.
            PolyScript_Window editor = Run("-Update", "Console-Out tick;");
            // The tick handler is invoked directly, so no timer or Start() is involved.
            Ui.Call(Game(editor), "voidUpdate_Tick", null, EventArgs.Empty);
            Assert.Equal("tick\ntick\n", editor.ExConsoleOutput.Text.Replace(Environment.NewLine, "\n"));

            editor.ExConsoleOutput.Clear();
            // Here Foo is on the first line. It runs once during the run and once through "%Foo"
            // on the tick, while Update does not run during the run.
            editor.ExScriptText.Lines = new[] { "-Foo", "Console-Out foo;", "", "-Update", "%Foo" };
            editor.SS_Run();
            Ui.Call(Game(editor), "voidUpdate_Tick", null, EventArgs.Empty);
            Assert.Equal("foo\nfoo\n", editor.ExConsoleOutput.Text.Replace(Environment.NewLine, "\n"));
            Close(editor);
        }

        [Fact]
        public void AnIndexedNameTakesTheValueWrittenAfterIt()
        {
            // "arr^idx" appends the value of idx, so the variable is named arr3 and holds 7.
            PolyScript_Window editor = Run("int idx 3", "int arr^idx 7", "Console-Out @arr3;");
            Assert.Equal("7" + Environment.NewLine, editor.ExConsoleOutput.Text);
            Close(editor);
        }

        [Fact]
        public void TickRefusesIntervalsBelowOne()
        {
            Ui.Shown.Clear();
            Ui.Answer("No");
            PolyScript_Window editor = Run("Tick 0");
            // Tick 0 is refused and the interval keeps 100.
            Assert.Equal(100, Game(editor).voidUpdate.Interval);
            Assert.Contains("Value can't be null", Ui.Shown.Single());
            Close(editor);
        }
    }
}
