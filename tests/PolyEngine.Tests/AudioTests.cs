using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PolyEngine.Tests
{
    public class AudioTests
    {
        static PolyEngine_Audio Open()
        {
            return EngineTests.OpenTool<PolyEngine_Audio>("Audio Editor");
        }

        static string Folder(string audioProject)
        {
            return PolyEngine_Streaming.Streaming_GetProjectPath("Demo") + "/Audio/" + audioProject;
        }

        static ToolStripMenuItem Menu(PolyEngine_Audio audio, string name)
        {
            return Ui.Field<ToolStripMenuItem>(audio, name);
        }

        static void Build(PolyEngine_Audio audio)
        {
            // One queued answer for each dialog the scale build shows, in order. If the build's
            // prompts change, this list must change with them.
            Ui.Answer("Yes", "text:0", "text:2", "OK");
            Menu(audio, "SoundScaleToolStripMenuItem").PerformClick();
        }

        /// <summary>
        /// A mouse press on the middle of a grid cell at the default zoom.
        /// </summary>
        static void Press(PolyEngine_Audio audio, int column, int row, MouseButtons button)
        {
            // At grid size 600 a cell is 600 / 12 = 50 px. Column 2 gives x = 125, the middle of
            // 100..150.
            PressAt(audio, column * 50 + 25, row * 50 + 25, 600, button);
        }

        /// <summary>
        /// A mouse press at x, y from the top left corner of a grid of the given size.
        /// </summary>
        static void PressAt(PolyEngine_Audio audio, int x, int y, int gridSize, MouseButtons button = MouseButtons.Left)
        {
            Panel grid = Ui.Field<Panel>(audio, "audioEditor");
            // The grid is centred in the panel. In an 800 px wide panel, x moves right by 400 -
            // 300 = 100.
            x += grid.Width / 2 - gridSize / 2;
            y += grid.Height / 2 - gridSize / 2;
            // Both events are sent, so the tests hold whichever of the two the editor acts on.
            Ui.Call(grid, "OnMouseDown", new MouseEventArgs(button, 1, x, y, 0));
            Ui.Call(grid, "OnMouseUp", new MouseEventArgs(button, 1, x, y, 0));
        }

        static List<PolyEngine_Audio.audioSheetIdentity.SoundBlock> Blocks(PolyEngine_Audio audio, int sheet = -1)
        {
            // A negative sheet means the selected one.
            return audio.audi_audioSheets[sheet < 0 ? audio.audi_selectedSheet : sheet].soundBlocksList;
        }

        static string Played(Action during)
        {
            // The MediaPlayer stub writes each played file's path to standard output, so playback
            // is read from the console. The finally keeps a failing action from leaving the
            // console redirected.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try { during(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        /// <summary>
        /// Plays all sheets for the given time, stops, and gives the names of the files played.
        /// </summary>
        static IEnumerable<string> PlayAllSheets(PolyEngine_Audio audio, int ms)
        {
            string played = Played(() =>
            {
                Ui.Field<Button>(audio, "audioPlayAllSheets").PerformClick();
                EngineTests.Wait(ms);
                Ui.Field<Button>(audio, "audioStop").PerformClick();
            });
            return played.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(Path.GetFileName).ToArray();
        }

        [Fact]
        public void TheToneScaleIsBuiltBeforeAnythingPlays()
        {
            PolyEngine_Audio audio = Open();
            Assert.Equal("Default", audio.audi_ProjectName);
            Assert.True(Directory.Exists(Folder("Default")));
            Ui.Shown.Clear();
            // One OK for each warning: the one from Play and the one from the press.
            Ui.Answer("OK", "OK");
            Ui.Field<Button>(audio, "audioPlay").PerformClick();
            Press(audio, 0, 0, MouseButtons.Left);
            Assert.All(Ui.Shown, m => Assert.Contains("The sound blocks are not yet generated", m));
            Assert.Equal(2, Ui.Shown.Count);
            Assert.Empty(Blocks(audio));

            Ui.Shown.Clear();
            Build(audio);
            Assert.Contains("Successfully built!", Ui.Shown.Last());
            // Sorting by length first puts bfreq10 and bfreq11 after bfreq9, not after bfreq1.
            string[] tones = Directory.GetFiles(Folder("Default")).Select(Path.GetFileName).OrderBy(n => n.Length).ThenBy(n => n).ToArray();
            Assert.Equal(Enumerable.Range(0, 12).Select(i => "bfreq" + i + ".wav"), tones);
            Assert.All(tones, t => Assert.Equal(44144, new FileInfo(Folder("Default") + "/" + t).Length));
            audio.Close();
        }

        [Fact]
        public void SheetsAndBlocksAreEditedOnTheGrid()
        {
            PolyEngine_Audio audio = Open();
            Build(audio);
            Press(audio, 2, 3, MouseButtons.Left);
            Press(audio, 4, 5, MouseButtons.Left);
            // Blocks stay in the order they were placed.
            Assert.Equal(new[] { "2,3", "4,5" }, Blocks(audio).Select(b => b.column + "," + b.row));
            // A right press on an occupied cell removes that cell's block.
            Press(audio, 2, 3, MouseButtons.Right);
            Assert.Equal(new[] { "4,5" }, Blocks(audio).Select(b => b.column + "," + b.row));
            // Row 5 of 12 is painted with red 255 - 255 * 5 / 12.
            Panel editor = Ui.Field<Panel>(audio, "audioEditor");
            using (Bitmap shot = new Bitmap(editor.Width, editor.Height))
            {
                editor.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                // 255 * 5 / 12 is 106 in integer division, which gives red 149. The point is the
                // middle of column 4, row 5.
                Assert.Equal(Color.FromArgb(149, 0, 0).ToArgb(), shot.GetPixel(editor.Width / 2 - 300 + 4 * 50 + 25, editor.Height / 2 - 300 + 5 * 50 + 25).ToArgb());
            }

            Ui.Field<Button>(audio, "audioAddSheet").PerformClick();
            Assert.Equal(2, audio.audi_audioSheets.Count);
            // A new sheet becomes the selected one.
            Assert.Equal(1, audio.audi_selectedSheet);
            Assert.Empty(Blocks(audio));
            FlowLayoutPanel sheets = Ui.Field<FlowLayoutPanel>(audio, "audioFlowSheets");
            sheets.Controls.Cast<Button>().First(b => b.Text == "Sheet 1").PerformClick();
            Assert.Equal(0, audio.audi_selectedSheet);
            Ui.Field<Button>(audio, "audioDuplicateSheet").PerformClick();
            Assert.Equal(3, audio.audi_audioSheets.Count);
            Assert.Equal(new[] { "4,5" }, Blocks(audio).Select(b => b.column + "," + b.row));

            // The first sheet is never removed; another is.
            sheets.Controls.Cast<Button>().First(b => b.Text == "Sheet 1").PerformClick();
            Ui.Answer("Yes");
            Ui.Field<Button>(audio, "audioRemoveSheet").PerformClick();
            // The count is unchanged even though the removal was confirmed.
            Assert.Equal(3, audio.audi_audioSheets.Count);
            sheets.Controls.Cast<Button>().First(b => b.Text == "Sheet 2").PerformClick();
            Ui.Answer("Yes");
            Ui.Field<Button>(audio, "audioRemoveSheet").PerformClick();
            Assert.Equal(2, audio.audi_audioSheets.Count);
            // The buttons are renumbered, so the former Sheet 3 now reads Sheet 2.
            Assert.Equal(new[] { "Sheet 1", "Sheet 2" }, sheets.Controls.Cast<Button>().Select(b => b.Text));

            // Zoom snaps the grid to hundreds; a middle drag pans it.
            TrackBar zoom = Ui.Field<TrackBar>(audio, "audiZoom");
            zoom.Value = 1250;
            // Setting Value does not raise Scroll, so the handler is called directly.
            Ui.Call(zoom, "OnScroll", EventArgs.Empty);
            // 1250 gives 1200, so a value half way between steps goes down.
            Assert.Equal(1200, Ui.Field<int>(audio, "audi_GridSize"));
            // Back to 600, so Press's 50 px cells apply again.
            zoom.Value = 600;
            Ui.Call(zoom, "OnScroll", EventArgs.Empty);
            Panel grid = Ui.Field<Panel>(audio, "audioEditor");
            Ui.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Middle, 1, 100, 100, 0));
            Ui.Call(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.Middle, 0, 150, 80, 0));
            Ui.Call(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Middle, 1, 150, 80, 0));
            // A drag of +50, -20 px gives (-2, 2), with the opposite sign to the drag on both
            // axes.
            Assert.Equal(new Point(-2, 2), Ui.Field<Point>(audio, "audi_MoveOffset"));
            // The panned grid still places the block under the pointer.
            Press(audio, 0, 0, MouseButtons.Left);
            Assert.Contains(Blocks(audio), b => b.column == 0 && b.row == 0);
            audio.Close();
        }

        [Fact]
        public void AClickTakesThePaintedCellUnderThePointerOnly()
        {
            PolyEngine_Audio audio = Open();
            Build(audio);
            // x 620 lies past the right edge of the 600 px grid.
            PressAt(audio, 620, 125, 600);
            Assert.Empty(Blocks(audio));
            // On the line between columns 0 and 1.
            PressAt(audio, 50, 125, 600);
            // The boundary pixel belongs to the right-hand column, so x 50 gives column 1, and y
            // 125 gives row 2.
            Assert.Equal(new[] { "1,2" }, Blocks(audio).Select(b => b.column + "," + b.row));

            // At zoom 800 the painted cells are 800 / 12 = 66 px.
            TrackBar zoom = Ui.Field<TrackBar>(audio, "audiZoom");
            zoom.Value = 800;
            Ui.Call(zoom, "OnScroll", EventArgs.Empty);
            // 11 * 66 + 8 = 734 falls in painted cell 11.
            PressAt(audio, 11 * 66 + 8, 11 * 66 + 8, 800);
            // 12 * 66 + 2 = 794 is past the last painted cell, which ends at 792, yet still inside
            // the 800 px grid, so no block is added.
            PressAt(audio, 12 * 66 + 2, 12 * 66 + 2, 800);
            Assert.Equal(new[] { "1,2", "11,11" }, Blocks(audio).Select(b => b.column + "," + b.row));
            audio.Close();
        }

        [Fact]
        public void TheSlowestSpeedComesBackAfterAReload()
        {
            PolyEngine_Audio audio = Open();
            Ui.Answer("text:5", "OK");
            Menu(audio, "AudioSpeedToolStripMenuItem").PerformClick();
            // Saved before closing, so the reopened editor can read the speed back.
            Menu(audio, "saveProjectToolStripMenuItem").PerformClick();
            PolyEngine_Window engine = audio.polySender;
            audio.Close();

            audio = EngineTests.Press<PolyEngine_Audio>(engine, "Audio Editor");
            Ui.Shown.Clear();
            // Cancel leaves the speed as it was. The prompt itself shows the current value.
            Ui.Answer("Cancel");
            Menu(audio, "AudioSpeedToolStripMenuItem").PerformClick();
            // \b keeps a speed such as 50 from matching.
            Assert.Matches(@"Current Speed: 5\b", Ui.Shown.Single());
            audio.Close();
        }

        [Fact]
        public void PlayHandsEachPassedBlockToTheSoundDevice()
        {
            PolyEngine_Audio audio = Open();
            Build(audio);
            Press(audio, 0, 11, MouseButtons.Left);
            Press(audio, 6, 0, MouseButtons.Left);

            string played = Played(() =>
            {
                Ui.Field<Button>(audio, "audioPlay").PerformClick();
                EngineTests.Wait(2500);
                Assert.True(Ui.Field<int>(audio, "audi_CurrentHearingPos") > 0);
                Ui.Field<Button>(audio, "audioStop").PerformClick();
            });
            // Column 0 plays before column 6. The file index is 11 - row, so row 11 plays bfreq0
            // and row 0 plays bfreq11.
            Assert.Equal(new[] { "bfreq0.wav", "bfreq11.wav" }, played.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Take(2).Select(Path.GetFileName));
            // Stop also halts the playhead timer.
            Assert.False(Ui.Field<Timer>(audio, "voidUpdate").Enabled);

            Ui.Field<Button>(audio, "audioAddSheet").PerformClick();
            Press(audio, 1, 5, MouseButtons.Left);
            // The second sheet's block at row 5 plays bfreq6, after the first sheet's blocks.
            Assert.Equal(new[] { "bfreq0.wav", "bfreq11.wav", "bfreq6.wav" }, PlayAllSheets(audio, 3500).Take(3));
            // Stopped on the second sheet, all sheets play again from the first.
            Assert.Equal(new[] { "bfreq0.wav", "bfreq11.wav" }, PlayAllSheets(audio, 1500));

            // Audio Speed 100 doubles the playhead's step.
            Ui.Answer("text:100");
            Menu(audio, "AudioSpeedToolStripMenuItem").PerformClick();
            // The playhead starts from 0, so the result is exactly one step.
            Ui.SetField(audio, "audi_CurrentHearingPos", 0);
            Ui.Call(audio, "voidUpdate_Tick", null, EventArgs.Empty);
            Assert.Equal(30, Ui.Field<int>(audio, "audi_CurrentHearingPos"));
            audio.Close();
        }

        [Fact]
        public void AudioProjectsAreSavedMadeLoadedDeletedAndCleared()
        {
            PolyEngine_Audio audio = Open();
            Build(audio);
            Press(audio, 1, 2, MouseButtons.Left);
            Ui.Field<Button>(audio, "audioAddSheet").PerformClick();
            Press(audio, 3, 4, MouseButtons.Left);
            Ui.Answer("OK");
            Menu(audio, "saveProjectToolStripMenuItem").PerformClick();
            // One line per sheet, row before column: the block at column 1, row 2 is written
            // "2,1,|".
            Assert.Equal("2,1,|\n4,3,|\n", File.ReadAllText(Folder("Default") + "/Sheets.txt"));
            Assert.Equal(0.025f, PolyScript_Utilities.fParse(File.ReadAllText(Folder("Default") + "/Project.txt")));

            Ui.Shown.Clear();
            foreach (string name in new[] { "", "Default" })
            {
                // Each attempt shows four dialogs, so Shown[3] and Shown[7] are each attempt's
                // last one, the rejection.
                Ui.Answer("Yes", "OK", "text:" + name, "OK");
                Menu(audio, "newProjectToolStripMenuItem").PerformClick();
            }
            Assert.Contains("The field is empty", Ui.Shown[3]);
            Assert.Contains("'Default' is not allowed", Ui.Shown[7]);
            // A name that is accepted shows no fourth dialog, so only three answers are queued.
            Ui.Answer("Yes", "OK", "text:Song");
            Menu(audio, "newProjectToolStripMenuItem").PerformClick();
            Assert.Equal("Song", audio.audi_ProjectName);
            Assert.Single(audio.audi_audioSheets);
            Assert.Empty(Blocks(audio));
            Ui.Answer("Yes", "OK", "text:Song", "OK");
            Menu(audio, "newProjectToolStripMenuItem").PerformClick();
            Assert.Contains("already exists", Ui.Shown.Last());

            // The wizard lists the audio projects and loads the chosen one.
            Ui.Answer("Yes", "OK");
            // The handler is registered before the menu opens the wizard, since the wizard runs as
            // soon as it is shown.
            Ui.Use(f =>
            {
                ListBox list = ((PolyEngine_AudioProjectWizard)f).ExAudioProjects;
                Assert.Equal(new[] { "Default", "Song" }, list.Items.Cast<string>().OrderBy(n => n));
                list.SelectedItem = "Default";
                ((PolyEngine_AudioProjectWizard)f).ExLoad.PerformClick();
            });
            Menu(audio, "loadProjectToolStripMenuItem").PerformClick();
            Assert.Equal("Default", audio.audi_ProjectName);
            Assert.Equal(new[] { "1,2" }, Blocks(audio, 0).Select(b => b.column + "," + b.row));
            Assert.Equal(new[] { "3,4" }, Blocks(audio, 1).Select(b => b.column + "," + b.row));

            Ui.Shown.Clear();
            Ui.Answer("OK");
            Menu(audio, "DeleteAudioToolStripMenuItem").PerformClick();
            Assert.Contains("cannot be removed", Ui.Shown.Single());
            audio.audi_ProjectName = "Song";
            // A project is switched by setting its name and loading it.
            audio.Audio_LoadProject();
            Ui.Answer("No");
            Menu(audio, "DeleteAudioToolStripMenuItem").PerformClick();
            // Answering No keeps the folder.
            Assert.True(Directory.Exists(Folder("Song")));
            Ui.Answer("Yes");
            Menu(audio, "DeleteAudioToolStripMenuItem").PerformClick();
            Assert.False(Directory.Exists(Folder("Song")));
            // Deleting the open project loads Default back, with both of its sheets.
            Assert.Equal("Default", audio.audi_ProjectName);
            Assert.Equal(2, audio.audi_audioSheets.Count);

            Ui.Answer("Yes");
            Menu(audio, "clearWorkspaceToolStripMenuItem").PerformClick();
            // Clearing leaves one empty sheet, not none.
            Assert.Single(audio.audi_audioSheets);
            Assert.Empty(Blocks(audio));
            audio.Close();
        }
    }
}
