/*
 * A Windows Forms editor for grid-based sound sequences. The user places blocks on a square grid
 * on one or more sheets, plays them back with a moving playhead, and saves each project as two
 * text files in the engine project's audio folder. A mouse click is turned into a (column, row)
 * cell, and that cell is added to or removed from the selected sheet's block list. During playback
 * the timer advances the playhead and asks for a repaint. The paint handler draws the blocks and
 * plays the WAV for a block's row when the playhead crosses it. The sheet list, selected index,
 * grid size, pan offset and playhead position are shared by all handlers. polySender must be set
 * before the form loads, and nothing plays until the project folder holds generated WAV files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Media;
using MediaPlayer = System.Windows.Media.MediaPlayer;

namespace PolyEngine {
    /// <summary>
    /// The form owns all editor state. Every handler reads audi_audioSheets[audi_selectedSheet], so
    /// the index must stay within the sheet list.
    /// </summary>
    public class PolyEngine_Audio : Form {
        /// <summary>
        /// One sheet of the sequence: a flat list of blocks. Paint writes back through list
        /// positions, so blocks must not be reordered during a paint.
        /// </summary>
        public class audioSheetIdentity {
            public List<SoundBlock> soundBlocksList = new List<SoundBlock>();
            /// <summary>
            /// One grid cell: column is the time position along x, row is the pitch along y, and
            /// played stops a block sounding twice in one pass.
            /// </summary>
            public class SoundBlock {
                public int column;
                public int row;
                public string soundName;
                /// <summary>
                /// Set when the playhead first touches the block during a pass, and cleared by
                /// Audio_StopResetShoot.
                /// </summary>
                public bool played;
                /// <summary>
                /// Each block holds its own player, which Audio_PLAY opens on the row's WAV file
                /// and starts.
                /// </summary>
                public MediaPlayer mediaPlayer;
            }
        }

        // Internals
        public PolyEngine_Window polySender;
        
        // Global
        public string audi_ProjectName;
        /// <summary>
        /// Audio_RefreshSheets adds an empty sheet whenever this list is empty, so after a refresh
        /// index 0 is always valid.
        /// </summary>
        public List<audioSheetIdentity> audi_audioSheets = new List<audioSheetIdentity>();
        private List<string> audi_ListOfAddedSounds = new List<string>();
        /// <summary>
        /// Pan offset in pixels, subtracted from the grid origin by painting and hit testing alike.
        /// MouseMove clamps it to ±30% of GridSize, and zooming resets it to zero.
        /// </summary>
        private Point audi_MoveOffset;
        private bool audi_MiddleMousedown;

        /// <summary>
        /// Sheet limit checked by audioAddSheet_Click before adding.
        /// </summary>
        private const int audi_MaximumSheets = 20;

        // Workspace Settings
        private int audi_GridSize = 600;
        /// <summary>
        /// Cells per side of the grid, and also the number of tone files the linear scale writes
        /// (bfreq0 to bfreq11 at 12).
        /// </summary>
        private int audi_ProjectSize = 12;
        /// <summary>
        /// Octave for the tone generator: 1 to 3 for the music scale and 1 to 5 for the linear
        /// scales, as clamped in SoundScaleToolStripMenuItem_Click.
        /// </summary>
        private int audi_ProjectOctave = 2;
        /// <summary>
        /// Fraction of GridSize the playhead moves per tick. 0.0025, the slowest speed the Audio
        /// Speed box gives, is the floor applied on load.
        /// </summary>
        private float audi_ProjectSpeed = 0.025f;
        private bool audi_ShowGrid = true;

        // Sound Settings
        private const string audi_SoundBlockName = "bfreq";
        /// <summary>
        /// Both text files and the WAV files sit directly in the audio project's folder.
        /// </summary>
        private const string audi_SheetsFileName = "Sheets.txt";
        private const string audi_ProjectFileName = "Project.txt";

        /// <summary>
        /// Gate checked before playing or editing blocks. Audio_BuildSoundBlocksFreq sets it to
        /// true when the folder holds at least one WAV file or after a rebuild.
        /// </summary>
        private bool audi_BuiltInSoundsSuccess = false;

        // State
        public int audi_selectedSheet = 0;
        /// <summary>
        /// Playhead x in pixels from the grid's left edge. It rises on each timer tick and returns
        /// to 0 at the end of a pass.
        /// </summary>
        private int audi_CurrentHearingPos = 0;
        /// <summary>
        /// Anchor for middle-button panning, captured on the button press.
        /// </summary>
        private Point mouseInitialPos;

        // Status
        private bool audi_IsPlaying = false;
        /// <summary>
        /// When set, the end of each pass moves to the next sheet, wrapping to sheet 0, so all
        /// sheets loop until Stop.
        /// </summary>
        private bool playAllSheets = false;

        // Controls
        private IContainer components = null;
        private Panel audioEditor;
        private MenuStrip ExDOCKUpperMenuPanel;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newProjectToolStripMenuItem;
        private ToolStripMenuItem loadProjectToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem clearWorkspaceToolStripMenuItem;
        private ToolStripMenuItem gridToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem saveProjectToolStripMenuItem;
        private FlowLayoutPanel audioFlowSheets;
        private Button button4;
        private Button button5;
        private Button audioAddSheet;
        private Button audioRemoveSheet;
        private TrackBar audiZoom;
        /// <summary>
        /// Playback clock: InitializeComponent sets a 50 ms interval, and each tick moves the
        /// playhead and invalidates the editor.
        /// </summary>
        public Timer voidUpdate;
        private Button audioPlay;
        private Button audioStop;
        private ToolStripMenuItem AudioSpeedToolStripMenuItem;
        private ToolStripMenuItem GenerateSoundStripMenuItem;
        private ToolStripMenuItem SoundScaleToolStripMenuItem;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripMenuItem ImportCustomToolStripMenuItem;
        private Button audioPlayAllSheets;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem DeleteAudioToolStripMenuItem;
        private Button audioDuplicateSheet;


        public PolyEngine_Audio() { DoubleBuffered = true; InitializeComponent(); }

        protected override CreateParams CreateParams {
            get {
                var cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        /// <summary>
        /// CheckProjects must run first because LoadProject builds its paths from the
        /// audi_ProjectName it picks.
        /// </summary>
        private void PolyEngine_Sound_Load(object sender, EventArgs e) {
            Text = PolyEngine_SourceCode.xxGLOBALProductName + " - Audio Editor";
            Audio_CheckProjects();
            Audio_LoadProject();
        }

        /// <summary>
        /// Rebuilds one button per sheet and repaints the grid. Call it after any change to the
        /// sheet list or the selection.
        /// </summary>
        public void Audio_RefreshSheets() {
            // Clear flow panel
            for (int i = audioFlowSheets.Controls.Count - 1; i >= 0; i--)
                audioFlowSheets.Controls[i].Dispose();

            // Guarantees a sheet 0 exists before anything indexes the list, for example after
            // Clear Workspace or loading a project with no sheets file.
            if (audi_audioSheets.Count == 0)
                audi_audioSheets.Add(new audioSheetIdentity());

            int sheetNumber = 1;
            foreach (var v in audi_audioSheets) {
                var sheetButton = new Button();
                sheetButton.Text = "Sheet " + sheetNumber.ToString();
                sheetButton.Size = new System.Drawing.Size(112, 35);
                // Name carries the zero-based index that Audio_SelectSheet parses back, while the
                // text is one-based: the third sheet shows "Sheet 3" and has Name "2".
                sheetButton.Name = (sheetNumber-1).ToString();
                // sheetButton is declared inside the loop, so each handler captures its own button.
                sheetButton.Click += (o, e) => { Audio_SelectSheet(sheetButton.Name); };
                // The disabled button marks the selected sheet, and clicking it again does
                // nothing.
                if ((sheetNumber - 1) == audi_selectedSheet) sheetButton.Enabled = false;
                audioFlowSheets.Controls.Add(sheetButton);
                sheetNumber++;
            }

            // Refresh the grid too
            audioEditor.Invalidate();
        }

        /// <summary>
        /// Selection works by string because sheet buttons pass their Name. The value is parsed and
        /// stored without a range check.
        /// </summary>
        private void Audio_SelectSheet(string index) {
            audi_selectedSheet = PolyScript_Utilities.Parse(index);
            Audio_RefreshSheets();
        }

        /// <summary>
        /// With playAll, playback begins at sheet 0. Otherwise it starts on the selected sheet.
        /// </summary>
        private void Audio_PlaySheet(bool playAll = false) {
            if (!audi_BuiltInSoundsSuccess) {
                Audio_Error("The sound blocks are not yet generated. Please generate required sound blocks... [Go to 'Edit/Audio Sound Scale']");
                return;
            }

            // Start Normal..
            if(playAll) Audio_SelectSheet("0");

            // Reset all the played indicator of the sheet that plays first
            foreach (var i in audi_audioSheets[audi_selectedSheet].soundBlocksList) i.played = false;
            // Playback starts at the grid's left edge. The first tick moves the playhead, and the
            // paint it triggers does the sounding.
            playAllSheets = playAll;
            audi_CurrentHearingPos = 0;
            voidUpdate.Start();
            audi_IsPlaying = true;
        }

        /// <summary>
        /// With stop false, only the selected sheet's played flags are cleared and the timer keeps
        /// running. Paint uses this at the end of a pass so the next pass sounds every block again.
        /// </summary>
        private void Audio_StopResetShoot(bool stop = true) {
            // Reset all the played indicator
            foreach (var i in audi_audioSheets[audi_selectedSheet].soundBlocksList) i.played = false;
            // Returning here keeps playAllSheets and the timer as they are.
            if (!stop) return;

            playAllSheets = false;
            voidUpdate.Stop();
            audi_IsPlaying = false;
        }

        /// <summary>
        /// Left clicks add a block and right clicks remove one. The loop scans columns (x) in the
        /// outer loop and rows (y) in the inner one, rebuilding each cell's rectangle from the
        /// centred grid origin minus the pan.
        /// </summary>
        private void Audio_FindSoundBlockAtPosition(Point p, bool addBlock = true) {
            if (!audi_BuiltInSoundsSuccess) {
                Audio_Error("The sound blocks are not yet generated. Please generate required sound blocks... [Go to 'Edit/Audio Sound Scale']");
                return;
            }

            // This is useful in finding a block depending on the rows & columns
            // The idea is to traverse all the way to a point that contains the intended column and rows
            // The cells are the painted ones: the truncated size of AudioEditor_Paint, and no more
            // than ProjectSize of them on each side.
            int eachBlockSize = audi_GridSize / audi_ProjectSize;
            // Example: panel 860x650, GridSize 600, 12 cells of 50 px, no pan, so the origin is
            // (130, 25). A click at (200, 100) lands in column 1, row 1, because 180 ≤ 200 < 230
            // and 75 ≤ 100 < 125.
            int column = 0;
            int row = 0;
            for (int x = 0; x < audi_ProjectSize * eachBlockSize; x += eachBlockSize) {
                for (int y = 0; y < audi_ProjectSize * eachBlockSize; y += eachBlockSize) {
                    // Let's see if the current block touches the selected point
                    int leftX = (audioEditor.Width / 2 - audi_GridSize / 2) + x - audi_MoveOffset.X;
                    // Cell edges are half-open, so a point on a shared border belongs to the right
                    // or lower cell.
                    int topY = (audioEditor.Height / 2 - audi_GridSize / 2) + y - audi_MoveOffset.Y;
                    int rightX = (audioEditor.Width / 2 - audi_GridSize / 2) + x + eachBlockSize - audi_MoveOffset.X;
                    int bottomY = (audioEditor.Height / 2 - audi_GridSize / 2) + y + eachBlockSize - audi_MoveOffset.Y;
                    
                    // We have it :)
                    if (p.X >= leftX && p.X < rightX && p.Y >= topY && p.Y < bottomY) {
                        // Add or remove the block based on given "addBlock"
                        // A cell holds one block, so a click on a taken cell adds none.
                        if (addBlock) { if (Audio_GetSoundBlockAtRowColumn(audi_audioSheets[audi_selectedSheet], column, row) == null) audi_audioSheets[audi_selectedSheet].soundBlocksList.Add(new audioSheetIdentity.SoundBlock { column = column, row = row, mediaPlayer = new MediaPlayer()}); }
                        else audi_audioSheets[audi_selectedSheet].soundBlocksList.Remove(Audio_GetSoundBlockAtRowColumn(audi_audioSheets[audi_selectedSheet], column, row));

                        // Mission completed
                        break;
                    }

                    // The break leaves only the row loop. Cells never overlap, so later columns
                    // cannot match again, and a click outside the grid changes nothing but still
                    // repaints.
                    row++;
                }
                row = 0;
                column++;
            }
            // The repaint shows the added or removed block straight away.
            audioEditor.Invalidate();
        }

        /// <summary>
        /// Linear search that returns the first block at that cell, or null when the cell is empty.
        /// </summary>
        private audioSheetIdentity.SoundBlock Audio_GetSoundBlockAtRowColumn(audioSheetIdentity entry, int c, int r) {
            foreach (var b in entry.soundBlocksList)
                if (b.column == c && b.row == r) return b;
            return null;
        }

        /// <summary>
        /// Also used for non-error notices, such as the save confirmation.
        /// </summary>
        private void Audio_Error(string msg) { MessageBox.Show(msg); }

        /// <summary>
        /// Picks the audio project to open. The audio folder must already exist, because
        /// GetDirectories throws when it does not.
        /// </summary>
        private void Audio_CheckProjects() {
            string AudioPath = PolyEngine_Streaming.Streaming_GetProjectPath(polySender.ess_ProjectName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Audio + "/";
            string[] Projects = Directory.GetDirectories(AudioPath);

            // Create a default audio project if there's none
            if (Projects.Length == 0) {
                // With no project folders at all, an empty "Default" project is created so there
                // is always one to open.
                Directory.CreateDirectory(AudioPath + "Default");
                Projects = Directory.GetDirectories(AudioPath);
            }

            // Takes whichever folder GetDirectories lists first, which may not be "Default" when
            // other projects exist.
            audi_ProjectName = PolyEngine_Streaming.Streaming_GetFileNameOnly(Projects[0]);
        }

        /// <summary>
        /// Replaces the in-memory project from disk. The sheet list is emptied first, so missing
        /// files leave an empty project, and a missing Project.txt keeps the current speed.
        /// </summary>
        public void Audio_LoadProject() {
            // Reset stuff
            audi_selectedSheet = 0;
            audi_audioSheets.Clear();

            // Open serialized files that present the project..
            string ProjectFile = PolyEngine_Streaming.Streaming_GetProjectPath(polySender.ess_ProjectName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Audio + "/" + audi_ProjectName + "/" + audi_ProjectFileName;
            string SheetsFile = PolyEngine_Streaming.Streaming_GetProjectPath(polySender.ess_ProjectName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Audio + "/" + audi_ProjectName + "/" + audi_SheetsFileName;

            // Load Project File
            if (File.Exists(ProjectFile)) {
                // Project.txt holds a single float, the playhead speed written by
                // Audio_SaveProject.
                audi_ProjectSpeed = PolyScript_Utilities.fParse(File.ReadAllText(ProjectFile));
            }

            // Load Sheets File
            if (File.Exists(SheetsFile)) {
                // Sheets.txt has one sheet per line, with blocks given as "row,column,soundName"
                // and separated by '|'.
                string[] sheets = File.ReadAllLines(SheetsFile);
                foreach (var line in sheets) {
                    audioSheetIdentity entryCreate = new audioSheetIdentity();
                    string[] blocks = line.Split('|');
                    foreach (var block in blocks) {
                        string[] blockProps = block.Split(',');
                        // Skips the empty piece after the trailing '|' and any malformed entry. A
                        // blank line still becomes an empty sheet, so the sheet count survives a
                        // round trip.
                        if (blockProps.Length != 3) continue;
                        audioSheetIdentity.SoundBlock soundBlock = new audioSheetIdentity.SoundBlock();
                        soundBlock.mediaPlayer = new MediaPlayer();
                        // Rows come first in the file, matching the order Audio_SaveProject
                        // writes.
                        soundBlock.row = PolyScript_Utilities.Parse(blockProps[0]);
                        soundBlock.column = PolyScript_Utilities.Parse(blockProps[1]);
                        soundBlock.soundName = blockProps[2];
                        entryCreate.soundBlocksList.Add(soundBlock);
                    }
                    audi_audioSheets.Add(entryCreate);
                }
            }

            // Applied after reading, so a stored speed below 0.0025 is raised to it.
            if (audi_ProjectSpeed < 0.0025f) audi_ProjectSpeed = 0.0025f;

            // Refresh the control panel sheets
            Audio_RefreshSheets();
            // Mode 2 with reset false only checks the folder for WAV files and sets
            // audi_BuiltInSoundsSuccess. It generates nothing.
            Audio_BuildSoundBlocksFreq(2, false);
        }

        /// <summary>
        /// Writes the speed and every sheet to the two files, replacing their contents, then
        /// reports with a message box.
        /// </summary>
        private void Audio_SaveProject() {
            // Open serialized files that present the project..
            string ProjectFile = PolyEngine_Streaming.Streaming_GetProjectPath(polySender.ess_ProjectName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Audio + "/" + audi_ProjectName + "/" + audi_ProjectFileName;
            string SheetsFile = PolyEngine_Streaming.Streaming_GetProjectPath(polySender.ess_ProjectName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Audio + "/" + audi_ProjectName + "/" + audi_SheetsFileName;

            if (!File.Exists(ProjectFile)) File.Create(ProjectFile).Dispose();
            if (!File.Exists(SheetsFile)) File.Create(SheetsFile).Dispose();

            // Save Project File
            string prString = audi_ProjectSpeed.ToString();
            // The speed is written with float.ToString() and read back by fParse in
            // Audio_LoadProject.
            File.WriteAllText(ProjectFile, prString);

            // Save Sheets File
            string shString = "";
            // Example: a sheet with blocks at row 2, column 0 and row 5, column 3 gives the line
            // "2,0,|5,3,|". A null soundName from a clicked block is written as nothing.
            foreach (var i in audi_audioSheets) {
                foreach (var b in i.soundBlocksList) shString += b.row.ToString() + "," + b.column.ToString() + "," + b.soundName + "|";
                // Every sheet ends with a newline, including empty ones, so each sheet keeps its
                // own line.
                shString += "\n";
            }
            File.WriteAllText(SheetsFile, shString);

            // After all the file writing give our user some feedback :)
            Audio_Error("Audio project saved!");
        }

        /// <summary>
        /// Middle button starts panning, left adds a block and right removes one. Pan and edit
        /// never happen in the same press.
        /// </summary>
        private void audioEditor_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Middle) {
                // The anchor is taken once per press, so move events measure from the original
                // press point.
                if (!audi_MiddleMousedown) {
                    audi_MiddleMousedown = true;
                    mouseInitialPos = e.Location;
                }
            }
            else if (e.Button == MouseButtons.Left) Audio_FindSoundBlockAtPosition(e.Location, true);
            else if (e.Button == MouseButtons.Right) Audio_FindSoundBlockAtPosition(e.Location, false);
        }

        private void audioEditor_MouseMove(object sender, MouseEventArgs e) {
            if (!audi_MiddleMousedown) return;

            int x = mouseInitialPos.X - e.X;
            // Panning starts once the pointer is more than 10 px from where the middle button went
            // down. mouseInitialPos stays fixed, so holding the pointer away keeps panning on
            // every move event. The step is the clamped ±4 times GridSize * 0.001, truncated: ±2
            // px at 600, ±8 px at 2000.
            if (PolyScript_Utilities.Abs(x) > 10) audi_MoveOffset.X += (int)(PolyScript_Utilities.Clamp(x, -4, 4) * audi_GridSize * 0.001f);

            int y = mouseInitialPos.Y - e.Y;
            if (PolyScript_Utilities.Abs(y) > 10) audi_MoveOffset.Y += (int)(PolyScript_Utilities.Clamp(y, -4, 4) * audi_GridSize * 0.001f);

            // Keeps the pan within ±30% of GridSize on both axes, for example ±180 px at 600.
            audi_MoveOffset = PolyScript_Utilities.ClampPoint(audi_MoveOffset, -(int)(audi_GridSize*0.3f), (int)(audi_GridSize * 0.3f));
            audioEditor.Invalidate();
        }

        /// <summary>
        /// Any button release ends panning. Block edits have already happened on the press.
        /// </summary>
        private void audioEditor_MouseUp(object sender, MouseEventArgs e) { audi_MiddleMousedown = false; }

        /// <summary>
        /// Rounds the trackbar (200 to 2000) to the nearest hundred, with midpoints going to even:
        /// 750 gives 800 and 650 gives 600. GridSize stays 600 until the first scroll, even though
        /// the trackbar starts at 700.
        /// </summary>
        private void audiZoom_Scroll(object sender, EventArgs e) {
            audi_GridSize = (int)(Math.Round(audiZoom.Value / 100d, 0) * 100);
            // The pan is reset because its clamp range depends on the old GridSize.
            audi_MoveOffset = new Point();
            audioEditor.Invalidate();
        }

        /// <summary>
        /// Adds an empty sheet and selects it, refusing once the list holds audi_MaximumSheets.
        /// </summary>
        private void audioAddSheet_Click(object sender, EventArgs e) {
            if (!(audi_MaximumSheets > audi_audioSheets.Count)) {
                MessageBox.Show("You've reached maximum audio sheets!");
                return;
            }
            // Add new audio sheet to the pipeline
            audi_audioSheets.Add(new audioSheetIdentity());
            audi_selectedSheet = audi_audioSheets.Count-1;
            Audio_RefreshSheets();
        }

        /// <summary>
        /// Sheet 0 is never removed: when it is selected, confirming only reselects it. Any other
        /// selected sheet is removed, and selection returns to 0.
        /// </summary>
        private void audioRemoveSheet_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Are you sure to remove the current sheet?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.No) return;
            if (audi_selectedSheet != 0) {
                audi_audioSheets.RemoveAt(audi_selectedSheet);
            }
            audi_selectedSheet = 0;
            Audio_RefreshSheets();
        }

        /// <summary>
        /// The copy gets its own list but holds the same SoundBlock objects. Adding or removing
        /// blocks affects one sheet only, while a shared block's played flag and player belong to
        /// both sheets.
        /// </summary>
        private void audioDuplicateSheet_Click(object sender, EventArgs e) {
            var entry = new audioSheetIdentity();
            entry.soundBlocksList = new List<audioSheetIdentity.SoundBlock>();
            entry.soundBlocksList.AddRange(audi_audioSheets[audi_selectedSheet].soundBlocksList);
            audi_audioSheets.Add(entry);
            audi_selectedSheet = audi_audioSheets.Count - 1;
            Audio_RefreshSheets();
        }

        private void audioPlay_Click(object sender, EventArgs e) { Audio_PlaySheet(); }

        private void audioStop_Click(object sender, EventArgs e) { Audio_StopResetShoot(); }

        private void audioPlayAllSheets_Click(object sender, EventArgs e) { Audio_PlaySheet(true); }

        /// <summary>
        /// "Default" is protected. Any other project stops playback, has its folder deleted
        /// recursively, and the editor falls back to "Default", creating its folder if needed.
        /// </summary>
        private void DeleteAudioToolStripMenuItem_Click(object sender, EventArgs e) {
            if(audi_ProjectName == "Default") {
                Audio_Error("The default audio project cannot be removed. You can clear the workspace though.");
            } else {
                if (MessageBox.Show("Are you sure to delete the audio project '" + audi_ProjectName + "' with all its sheets and sounds?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.No) return;
                string path = PolyEngine_Streaming.Streaming_GetProjectPath(polySender.ess_ProjectName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Audio + "/";
                Audio_StopResetShoot();
                Directory.Delete(path + audi_ProjectName, true);
                audi_ProjectName = "Default";
                Directory.CreateDirectory(path + audi_ProjectName);
                Audio_LoadProject();
            }
        }

        /// <summary>
        /// The current project is saved before the name prompt, so it is saved even if the prompt
        /// is cancelled or rejected.
        /// </summary>
        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MessageBox.Show("You are about to create a new audio project. Are you sure?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.No) return;
            Audio_SaveProject();
            string projName = Microsoft.VisualBasic.Interaction.InputBox("Enter audio project name", "Audio Project Name");
            // A cancelled InputBox returns an empty string, which the whitespace check below
            // rejects.
            projName = projName.Trim();

            // The check is case-sensitive, so only the exact name "Default" is refused.
            if (projName == "Default") {
                Audio_Error("The project name 'Default' is not allowed. Use another name...");
                return;
            }

            if (string.IsNullOrWhiteSpace(projName)) {
                Audio_Error("The field is empty! Please try it again later with some name.");
                return;
            }

            string path = PolyEngine_Streaming.Streaming_GetProjectPath(polySender.ess_ProjectName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Audio + "/";

            // An existing folder is never reused, so a new project always starts empty.
            if (Directory.Exists(path + projName)) {
                Audio_Error("The audio project with the typed name already exists. Please use another.");
                return;
            }

            audi_ProjectName = projName;
            Directory.CreateDirectory(path + audi_ProjectName);
            // Loading a fresh folder gives one empty sheet and no WAV files, so playback stays
            // blocked until a scale is built.
            Audio_LoadProject();
        }

        /// <summary>
        /// Saves the current project, then shows the project wizard modally with this form and the
        /// engine project name. This handler reloads nothing itself once the dialog closes.
        /// </summary>
        private void loadProjectToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MessageBox.Show("You are about to open another audio project. Are you sure?", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.No) return;
            Audio_SaveProject();
            PolyEngine_AudioProjectWizard wizard = new PolyEngine_AudioProjectWizard();
            wizard.projName = polySender.ess_ProjectName;
            wizard.audioSender = this;
            wizard.ShowDialog();
        }

        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e) { Audio_SaveProject(); }

        /// <summary>
        /// Stops playback first so the timer and paint never read a sheet that has just been
        /// removed. The refresh then recreates one empty sheet.
        /// </summary>
        private void clearWorkspaceToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Are you sure to clear your whole workspace? All your sheets and blocks will be removed.", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.No) return;
            Audio_StopResetShoot();
            audi_selectedSheet = 0;
            audi_audioSheets.Clear();
            Audio_RefreshSheets();
        }

        private void gridToolStripMenuItem_Click(object sender, EventArgs e) {
            audi_ShowGrid = !audi_ShowGrid;
            // Refresh repaints at once instead of queuing an invalidation.
            audioEditor.Refresh();
        }

        /// <summary>
        /// Converts between the stored per-tick fraction and the 5 to 100 value shown to the user
        /// through CustomNormalize, one way for the prompt and the reverse way for the result.
        /// </summary>
        private void AudioSpeedToolStripMenuItem_Click(object sender, EventArgs e) {
            string m = PolyScript_Utilities.CustomNormalize(0.05f, audi_ProjectSpeed, 100f).ToString();
            string s = Microsoft.VisualBasic.Interaction.InputBox("Please enter the audio speed between 5 & 100\nCurrent Speed: " + m, "Enter Audio Speed");
            // Whatever fParse returns for the typed text is forced into 5 to 100 on the next line.
            float playSpeed = PolyScript_Utilities.fParse(s);

            // Clamp the speed between 5 & 100 because we don't want a traffic light
            playSpeed = PolyScript_Utilities.fClamp(playSpeed, 5f, 100f);

            // Since the optimum audio speed is around 0.025 - 2.5, Normalizing the playSpeed among those two using
            // the percentage that we've already obtained above
            playSpeed = PolyScript_Utilities.CustomNormalize(100f, playSpeed, 0.05f);

            // Passing player response to the central framework
            audi_ProjectSpeed = playSpeed;
        }

        /// <summary>
        /// Asks for a scale (0 to 2) and an octave whose allowed range depends on the scale, then
        /// deletes and rebuilds every tone file in the project folder.
        /// </summary>
        private void SoundScaleToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MessageBox.Show("You are about to change the sound scale for the overall audio project. Are you sure? This will not remove your data in your current audio project.", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.No) return;
            string m = Microsoft.VisualBasic.Interaction.InputBox("Please choose one of the following scales\n\n0 - Default Linear\n1 - Default Linear Double\n2 - Music Scale", "Enter Scale Type");
            int scaleType = PolyScript_Utilities.Parse(m);
            // Out-of-range or unparsable choices are clamped, so any input picks one of the three
            // modes.
            scaleType = PolyScript_Utilities.Clamp(scaleType, 0, 2);

            if(scaleType == 2) {
                m = Microsoft.VisualBasic.Interaction.InputBox("Please enter octave between 1 & 3 (Default is 2)", "Enter Octave");
                int inOct = PolyScript_Utilities.Parse(m);
                audi_ProjectOctave = PolyScript_Utilities.Clamp(inOct, 1, 3);
            } else {
                m = Microsoft.VisualBasic.Interaction.InputBox("Please enter octave between 1 & 5 (Default is 1)", "Enter Octave");
                int inOct = PolyScript_Utilities.Parse(m);
                audi_ProjectOctave = PolyScript_Utilities.Clamp(inOct, 1, 5);
            }

            // reset true makes the builder delete the existing WAV files and write new ones.
            Audio_BuildSoundBlocksFreq(scaleType, true);
        }

        /// <summary>
        /// Draws the grid and blocks of the selected sheet, and also drives playback. Sounds are
        /// started here when the playhead covers a block, so playback advances only as fast as
        /// repaints happen.
        /// </summary>
        private void AudioEditor_Paint(object sender, PaintEventArgs e) {
            var brush = Brushes.Black;
            var redBrush = Brushes.Red;

            // The division is integer, so 700 / 12 gives 58.
            int eachBlockSize = audi_GridSize / audi_ProjectSize;
            int leftX, topY;
            // Runs ProjectSize + 1 times, which draws 13 lines each way at 12 cells and covers
            // block columns 0 to 12.
            for (int i = 0; i <= audi_ProjectSize; i++) {

                // Calculate the left & top offset first..
                leftX = audioEditor.Width / 2 - audi_GridSize / 2 - audi_MoveOffset.X;
                topY = audioEditor.Height / 2 - audi_GridSize / 2 - audi_MoveOffset.Y;

                int gapForEachBlock = eachBlockSize * i;

                // Draw a grid so that it would be easier to know where are the rows & columns for each audio block
                if (audi_ShowGrid) {
                    e.Graphics.FillRectangle(brush, leftX + gapForEachBlock, topY, 1, audi_GridSize);
                    e.Graphics.FillRectangle(brush, leftX, topY + gapForEachBlock, audi_GridSize, 1);
                }

                // sync follows the foreach position, so soundBlocksList[sync] is the same object
                // as sound when it is marked played.
                int sync = 0;
                foreach (var sound in audi_audioSheets[audi_selectedSheet].soundBlocksList) {
                    if (sound.column == i) {
                        // The red channel is derived from the row through CustomNormalize, so each
                        // row gets its own shade.
                        SolidBrush paint = new SolidBrush(System.Drawing.Color.FromArgb(255, (int)Math.Round(255.0 - PolyScript_Utilities.CustomNormalize(audi_ProjectSize, sound.row, 255)), 0, 0));
                        
                        // Blocks are placed from the panned origin, the same rectangle
                        // Audio_FindSoundBlockAtPosition tests.
                        int posx = leftX + (sound.column * eachBlockSize);
                        int posy = topY + (sound.row * eachBlockSize);

                        e.Graphics.FillRectangle(paint, posx, posy, eachBlockSize, eachBlockSize);


                        // The hit test is inclusive on both edges. Both sides include the pan, so
                        // the result does not depend on scrolling.
                        if (audi_IsPlaying) {
                            // Check for intersection between current hearing point and the target block
                            if (((leftX + audi_CurrentHearingPos) >= posx) && ((leftX + audi_CurrentHearingPos) <= (posx + eachBlockSize))) {

                                // The played flag limits each block to one start per pass, even
                                // though the playhead overlaps it for several ticks.
                                if (!sound.played) {
                                    // Play the sound
                                    Audio_PLAY(sound);
                                    audi_audioSheets[audi_selectedSheet].soundBlocksList[sync].played = true;
                                }
                            }
                        }
                    }
                    sync++;
                }
            }

            // Also draw a current hearing position
            if (audi_IsPlaying) {
                // Recomputed without the pan, which is then subtracted when drawing. The
                // end-of-pass test compares only the playhead position.
                leftX = audioEditor.Width / 2 - audi_GridSize / 2;
                topY = audioEditor.Height / 2 - audi_GridSize / 2;

                int gridHeight = audi_ProjectSize * eachBlockSize;
                e.Graphics.FillRectangle(redBrush, leftX + audi_CurrentHearingPos - audi_MoveOffset.X, topY - audi_MoveOffset.Y, 3, gridHeight);

                // Stop playing
                if ((leftX + audi_CurrentHearingPos) >= (leftX + gridHeight)) {
                    // Example: at GridSize 600 a pass ends when the playhead reaches 12 × 50 =
                    // 600. In all-sheets mode, the last sheet wraps to sheet 0.
                    if (playAllSheets) {
                        audi_selectedSheet++;
                        if (audi_selectedSheet > (audi_audioSheets.Count - 1)) audi_selectedSheet = 0;
                        Audio_SelectSheet(audi_selectedSheet.ToString());
                    }
                    audi_CurrentHearingPos = 0;
                    // The timer keeps running, so a single sheet replays from the start until Stop
                    // is pressed.
                    Audio_StopResetShoot(false);
                }
            }
        }

        /// <summary>
        /// Example: GridSize 600 at speed 0.025 moves 15 px per 50 ms tick, so a 600 px pass takes
        /// 40 ticks, about 2 seconds. The cast truncates, so 700 × 0.025 = 17.5 moves 17 px.
        /// </summary>
        private void voidUpdate_Tick(object sender, EventArgs e) {
            audi_CurrentHearingPos += (int)(audi_GridSize * audi_ProjectSpeed);
            audioEditor.Invalidate();
        }

        /// <summary>
        /// Row 0, the top row, plays bfreq11 and the bottom row 11 plays bfreq0, so higher rows get
        /// the later, higher-pitched files. A missing file is skipped silently.
        /// </summary>
        private void Audio_PLAY(audioSheetIdentity.SoundBlock soundBlock) {
            // Let's first look if there's a required sound block
            string fPath = PolyEngine_Streaming.Streaming_GetProjectPath(polySender.ess_ProjectName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Audio + "/" + audi_ProjectName + String.Format("/{0}{1}.wav", audi_SoundBlockName, (audi_ProjectSize - 1) - soundBlock.row);
            if (!File.Exists(fPath)) return;
            // The file is reopened on every hit, so a rebuilt scale is picked up the next time a
            // block sounds.
            soundBlock.mediaPlayer.Open(new Uri(fPath));
            soundBlock.mediaPlayer.Play();
        }

        /// <summary>
        /// Generate sound blocks based on frequency...
        /// Mode 0: Linear Scale
        /// Mode 1: Linear Scale (Multiplied By 2)
        /// Mode 2: Music Scale (Not Recommended for Audio Stuttering Purpose)
        /// </summary>
        private void Audio_BuildSoundBlocksFreq(int mode = 2, bool reset = false) {
            // Cleared first so playback stays blocked if listing or deleting the files throws.
            audi_BuiltInSoundsSuccess = false;

            // Analyze existing data
            string path = PolyEngine_Streaming.Streaming_GetProjectPath(polySender.ess_ProjectName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Audio + "/" + audi_ProjectName;
            List<string> filesList = new List<string>();
            // Any .wav in the project folder counts, not only files this builder wrote.
            foreach (var f in Directory.GetFiles(path)) {
                if (PolyEngine_Streaming.Streaming_GetFileExtOnly(f) == "wav") filesList.Add(f);
            }
            // With reset false, this flag is the whole result: true if at least one WAV file
            // exists.
            audi_BuiltInSoundsSuccess = filesList.Count > 0;

            // Clear folder for new scale
            if (audi_BuiltInSoundsSuccess & reset) foreach (var f in filesList) File.Delete(f);

            // Only regenerate the sound blocks when asked to
            if (!reset) return;

            // Linear modes shift every tone by octave × 100 Hz from octave 2 upward. Octave 1 adds
            // nothing, and octave 3 adds 300 Hz.
            int currentOctave = audi_ProjectOctave > 1 ? (audi_ProjectOctave * 100) : 0;

            // Example: mode 0 with octave 1 gives 100, 200, ..., 1200 Hz. Mode 1 with octave 2
            // starts at 300 Hz and steps by 250 up to 3050 Hz.
            ushort freq = 100;
            ushort gap = 100;
            bool hybridGap = false;

            switch (mode) {
                case 0:
                    gap = 100;
                    break;

                case 1:
                    gap = 250;
                    break;

                case 2:
                    hybridGap = true;
                    break;
            }

            // Any mode other than 2 takes the linear path, with a 100 Hz gap unless mode 1 set
            // 250.
            if (!hybridGap) {
                for (int i = 0; i < audi_ProjectSize; i++) {
                    // Each file holds 500 ms of tone and is named by its index, which Audio_PLAY
                    // maps back to a row.
                    Audio_BeepEngineGenerator((ushort)(freq + currentOctave), 500, $"{path}/{audi_SoundBlockName}{i}.wav");
                    freq += gap;
                }
            } else {
                // 130 138 146 155 164 174 185 196 207 220 233 246
                // 261 277 293 311 329 349 369 392 415 440 466 493
                // 523 554 587 622 659 698 739 783 830 880 932 987
                if(audi_ProjectOctave == 1) {
                    Audio_BeepEngineGenerator(130, 500, $"{path}/{audi_SoundBlockName}{0}.wav");
                    Audio_BeepEngineGenerator(138, 500, $"{path}/{audi_SoundBlockName}{1}.wav");
                    Audio_BeepEngineGenerator(146, 500, $"{path}/{audi_SoundBlockName}{2}.wav");
                    Audio_BeepEngineGenerator(155, 500, $"{path}/{audi_SoundBlockName}{3}.wav");
                    Audio_BeepEngineGenerator(164, 500, $"{path}/{audi_SoundBlockName}{4}.wav");
                    Audio_BeepEngineGenerator(174, 500, $"{path}/{audi_SoundBlockName}{5}.wav");
                    Audio_BeepEngineGenerator(185, 500, $"{path}/{audi_SoundBlockName}{6}.wav");
                    Audio_BeepEngineGenerator(196, 500, $"{path}/{audi_SoundBlockName}{7}.wav");
                    Audio_BeepEngineGenerator(207, 500, $"{path}/{audi_SoundBlockName}{8}.wav");
                    Audio_BeepEngineGenerator(220, 500, $"{path}/{audi_SoundBlockName}{9}.wav");
                    Audio_BeepEngineGenerator(233, 500, $"{path}/{audi_SoundBlockName}{10}.wav");
                    Audio_BeepEngineGenerator(246, 500, $"{path}/{audi_SoundBlockName}{11}.wav");
                } else if(audi_ProjectOctave == 2) {
                    Audio_BeepEngineGenerator(261, 500, $"{path}/{audi_SoundBlockName}{0}.wav");
                    Audio_BeepEngineGenerator(277, 500, $"{path}/{audi_SoundBlockName}{1}.wav");
                    Audio_BeepEngineGenerator(293, 500, $"{path}/{audi_SoundBlockName}{2}.wav");
                    Audio_BeepEngineGenerator(311, 500, $"{path}/{audi_SoundBlockName}{3}.wav");
                    Audio_BeepEngineGenerator(329, 500, $"{path}/{audi_SoundBlockName}{4}.wav");
                    Audio_BeepEngineGenerator(349, 500, $"{path}/{audi_SoundBlockName}{5}.wav");
                    Audio_BeepEngineGenerator(369, 500, $"{path}/{audi_SoundBlockName}{6}.wav");
                    Audio_BeepEngineGenerator(392, 500, $"{path}/{audi_SoundBlockName}{7}.wav");
                    Audio_BeepEngineGenerator(415, 500, $"{path}/{audi_SoundBlockName}{8}.wav");
                    Audio_BeepEngineGenerator(440, 500, $"{path}/{audi_SoundBlockName}{9}.wav");
                    Audio_BeepEngineGenerator(466, 500, $"{path}/{audi_SoundBlockName}{10}.wav");
                    Audio_BeepEngineGenerator(493, 500, $"{path}/{audi_SoundBlockName}{11}.wav");
                } else if(audi_ProjectOctave == 3) {
                    Audio_BeepEngineGenerator(523, 500, $"{path}/{audi_SoundBlockName}{0}.wav");
                    Audio_BeepEngineGenerator(554, 500, $"{path}/{audi_SoundBlockName}{1}.wav");
                    Audio_BeepEngineGenerator(587, 500, $"{path}/{audi_SoundBlockName}{2}.wav");
                    Audio_BeepEngineGenerator(622, 500, $"{path}/{audi_SoundBlockName}{3}.wav");
                    Audio_BeepEngineGenerator(659, 500, $"{path}/{audi_SoundBlockName}{4}.wav");
                    Audio_BeepEngineGenerator(698, 500, $"{path}/{audi_SoundBlockName}{5}.wav");
                    Audio_BeepEngineGenerator(739, 500, $"{path}/{audi_SoundBlockName}{6}.wav");
                    Audio_BeepEngineGenerator(783, 500, $"{path}/{audi_SoundBlockName}{7}.wav");
                    Audio_BeepEngineGenerator(830, 500, $"{path}/{audi_SoundBlockName}{8}.wav");
                    Audio_BeepEngineGenerator(880, 500, $"{path}/{audi_SoundBlockName}{9}.wav");
                    Audio_BeepEngineGenerator(932, 500, $"{path}/{audi_SoundBlockName}{10}.wav");
                    Audio_BeepEngineGenerator(987, 500, $"{path}/{audi_SoundBlockName}{11}.wav");
                }
            }

            // Reset audio controller..
            foreach(var i in audi_audioSheets) {
                // Every block gets a fresh player, dropping whatever file its old one had open.
                foreach(var b in i.soundBlocksList) {
                    b.mediaPlayer = new MediaPlayer();
                }
            }

            // Playback is enabled regardless of how many files were actually written.
            audi_BuiltInSoundsSuccess = true;
            MessageBox.Show("Successfully built!");
        }

        /// <summary>
        /// Writes a sine tone of the given frequency and duration as a 16-bit mono WAV file
        /// </summary>
        private void Audio_BeepEngineGenerator(ushort frequency, int msDuration, string path, ushort volume = ushort.MaxValue) {
            // The whole WAV is built in memory and then copied to disk in one go.
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);

            const int formatChunkSize = 16;
            const int headerSize = 8;
            const short formatType = 1;
            const short tracks = 1;
            const int samplesPerSecond = 44100;
            const short bitsPerSample = 16;
            // 16-bit mono gives a 2-byte frame, so bytesPerSecond is 88200.
            const short frameSize = (short)(tracks * ((bitsPerSample + 7) / 8));
            const int bytesPerSecond = samplesPerSecond * frameSize;
            const int waveSize = 4;
            // Example: 500 ms gives 22050 samples and 44100 data bytes.
            int samples = (int)((decimal)samplesPerSecond * msDuration / 1000);
            int dataChunkSize = samples * frameSize;
            // The RIFF size counts everything after its own 8-byte header: 4 + 8 + 16 + 8 + 44100
            // = 44136 for 500 ms, in a 44144-byte file.
            int fileSize = waveSize + headerSize + formatChunkSize + headerSize + dataChunkSize;
            
            // WAVE Header
            writer.Write(0x46464952);           // = "RIFF"
            writer.Write(fileSize);             // File Size
            writer.Write(0x45564157);           // = "WAVE"
            writer.Write(0x20746D66);           // = "fmt "
            writer.Write(formatChunkSize);
            writer.Write(formatType);
            writer.Write(tracks);
            writer.Write(samplesPerSecond);
            writer.Write(bytesPerSecond);
            writer.Write(frameSize);
            writer.Write(bitsPerSample);
            writer.Write(0x61746164);           // = "data"
            writer.Write(dataChunkSize);

            // Generate the sound
            double theta = frequency * Math.PI * 2 / samplesPerSecond;
            // 65535 >> 2 is 16383, about half of short.MaxValue, so peaks sit near half of full
            // scale.
            double amplitude = volume >> 2;     // Dividing by 4 caused mono results in -6dB
            for (int step = 0; step < samples; step++) {
                // Phase advances theta radians per sample, about 0.0627 for 440 Hz, and the cast
                // to short truncates toward zero.
                short s = (short)(amplitude * Math.Sin(theta * step));
                writer.Write(s);
            }
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

            // And Write The File
            FileStream outFS = File.Create(path);
            // Copies in 65536-byte chunks until the memory stream is exhausted.
            byte[] data = new byte[ushort.MaxValue + 1];
            int bytesRead = 0;
            while ((bytesRead = memoryStream.Read(data, 0, ushort.MaxValue + 1)) > 0) { 
                outFS.Write(data, 0, bytesRead);
            }
            outFS.Close();
            writer.Close();
            memoryStream.Close();
        }

        /// <summary>
        /// components owns the playback timer, so disposing it also disposes voidUpdate.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. Of note: the 50 ms timer interval, the zoom trackbar
        /// from 200 to 2000 in steps of 100, and the two placeholder sheet buttons, which the first
        /// Audio_RefreshSheets disposes.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            ToolStripMenuItem toolStripMenuItem2;
            ToolStripMenuItem toolStripMenuItem3;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolyEngine_Audio));
            this.audioEditor = new Panel();
            this.audiZoom = new TrackBar();
            this.ExDOCKUpperMenuPanel = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.newProjectToolStripMenuItem = new ToolStripMenuItem();
            this.loadProjectToolStripMenuItem = new ToolStripMenuItem();
            this.saveProjectToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.exportToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripMenuItem();
            this.DeleteAudioToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.clearWorkspaceToolStripMenuItem = new ToolStripMenuItem();
            this.gridToolStripMenuItem = new ToolStripMenuItem();
            this.AudioSpeedToolStripMenuItem = new ToolStripMenuItem();
            this.SoundScaleToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripTextBox1 = new ToolStripTextBox();
            this.ImportCustomToolStripMenuItem = new ToolStripMenuItem();
            this.GenerateSoundStripMenuItem = new ToolStripMenuItem();
            this.audioFlowSheets = new FlowLayoutPanel();
            this.button4 = new Button();
            this.button5 = new Button();
            this.audioAddSheet = new Button();
            this.audioRemoveSheet = new Button();
            this.voidUpdate = new Timer(this.components);
            this.audioPlay = new Button();
            this.audioStop = new Button();
            this.audioPlayAllSheets = new Button();
            this.audioDuplicateSheet = new Button();
            toolStripMenuItem2 = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripMenuItem();
            this.audioEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.audiZoom)).BeginInit();
            this.ExDOCKUpperMenuPanel.SuspendLayout();
            this.audioFlowSheets.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.AutoSize = false;
            toolStripMenuItem2.BackColor = Color.FromArgb(90, 90, 90);
            toolStripMenuItem2.Enabled = false;
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(202, 10);
            toolStripMenuItem2.Text = "___________________";
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.AutoSize = false;
            toolStripMenuItem3.BackColor = Color.FromArgb(90, 90, 90);
            toolStripMenuItem3.Enabled = false;
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(202, 10);
            toolStripMenuItem3.Text = "___________________";
            // 
            // audioEditor
            // 
            this.audioEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.audioEditor.BackColor = Color.Gray;
            this.audioEditor.Controls.Add(this.audiZoom);
            this.audioEditor.Location = new Point(12, 45);
            this.audioEditor.Name = "audioEditor";
            this.audioEditor.Size = new Size(860, 650);
            this.audioEditor.TabIndex = 3;
            this.audioEditor.Paint += new PaintEventHandler(this.AudioEditor_Paint);
            this.audioEditor.MouseDown += new MouseEventHandler(this.audioEditor_MouseDown);
            this.audioEditor.MouseMove += new MouseEventHandler(this.audioEditor_MouseMove);
            this.audioEditor.MouseUp += new MouseEventHandler(this.audioEditor_MouseUp);
            // 
            // audiZoom
            // 
            this.audiZoom.AutoSize = false;
            this.audiZoom.Dock = DockStyle.Left;
            this.audiZoom.LargeChange = 100;
            this.audiZoom.Location = new Point(0, 0);
            this.audiZoom.Maximum = 2000;
            this.audiZoom.Minimum = 200;
            this.audiZoom.Name = "audiZoom";
            this.audiZoom.Orientation = Orientation.Vertical;
            this.audiZoom.Size = new Size(24, 650);
            this.audiZoom.SmallChange = 100;
            this.audiZoom.TabIndex = 3;
            this.audiZoom.TickFrequency = 100;
            this.audiZoom.Value = 700;
            this.audiZoom.Scroll += new EventHandler(this.audiZoom_Scroll);
            // 
            // ExDOCKUpperMenuPanel
            // 
            this.ExDOCKUpperMenuPanel.BackColor = Color.FromArgb(90, 90, 90);
            this.ExDOCKUpperMenuPanel.Font = new Font("Nirmala UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ExDOCKUpperMenuPanel.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.toolStripTextBox1,
            this.ImportCustomToolStripMenuItem,
            this.GenerateSoundStripMenuItem});
            this.ExDOCKUpperMenuPanel.Location = new Point(0, 0);
            this.ExDOCKUpperMenuPanel.Name = "ExDOCKUpperMenuPanel";
            this.ExDOCKUpperMenuPanel.RenderMode = ToolStripRenderMode.Professional;
            this.ExDOCKUpperMenuPanel.Size = new Size(884, 24);
            this.ExDOCKUpperMenuPanel.TabIndex = 4;
            this.ExDOCKUpperMenuPanel.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.newProjectToolStripMenuItem,
            this.loadProjectToolStripMenuItem,
            this.saveProjectToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exportToolStripMenuItem,
            this.toolStripMenuItem4,
            this.DeleteAudioToolStripMenuItem});
            this.fileToolStripMenuItem.ForeColor = Color.White;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newProjectToolStripMenuItem
            // 
            this.newProjectToolStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.newProjectToolStripMenuItem.ForeColor = Color.White;
            this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
            this.newProjectToolStripMenuItem.Size = new Size(182, 22);
            this.newProjectToolStripMenuItem.Text = "New Audio Project";
            this.newProjectToolStripMenuItem.Click += new EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // loadProjectToolStripMenuItem
            // 
            this.loadProjectToolStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.loadProjectToolStripMenuItem.ForeColor = Color.White;
            this.loadProjectToolStripMenuItem.Name = "loadProjectToolStripMenuItem";
            this.loadProjectToolStripMenuItem.Size = new Size(182, 22);
            this.loadProjectToolStripMenuItem.Text = "Load Audio Project";
            this.loadProjectToolStripMenuItem.Click += new EventHandler(this.loadProjectToolStripMenuItem_Click);
            // 
            // saveProjectToolStripMenuItem
            // 
            this.saveProjectToolStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.saveProjectToolStripMenuItem.ForeColor = Color.White;
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.Size = new Size(182, 22);
            this.saveProjectToolStripMenuItem.Text = "Save Audio Project";
            this.saveProjectToolStripMenuItem.Click += new EventHandler(this.saveProjectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.AutoSize = false;
            this.toolStripMenuItem1.BackColor = Color.FromArgb(90, 90, 90);
            this.toolStripMenuItem1.ForeColor = Color.White;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(180, 10);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.exportToolStripMenuItem.Enabled = false;
            this.exportToolStripMenuItem.ForeColor = Color.White;
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new Size(182, 22);
            this.exportToolStripMenuItem.Text = "Export To Resources";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.AutoSize = false;
            this.toolStripMenuItem4.BackColor = Color.FromArgb(90, 90, 90);
            this.toolStripMenuItem4.ForeColor = Color.White;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new Size(180, 10);
            // 
            // DeleteAudioToolStripMenuItem
            // 
            this.DeleteAudioToolStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.DeleteAudioToolStripMenuItem.ForeColor = Color.White;
            this.DeleteAudioToolStripMenuItem.Name = "DeleteAudioToolStripMenuItem";
            this.DeleteAudioToolStripMenuItem.Size = new Size(182, 22);
            this.DeleteAudioToolStripMenuItem.Text = "Delete Audio Project";
            this.DeleteAudioToolStripMenuItem.Click += new EventHandler(this.DeleteAudioToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.clearWorkspaceToolStripMenuItem,
            toolStripMenuItem2,
            this.gridToolStripMenuItem,
            toolStripMenuItem3,
            this.AudioSpeedToolStripMenuItem,
            this.SoundScaleToolStripMenuItem});
            this.editToolStripMenuItem.ForeColor = Color.White;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // clearWorkspaceToolStripMenuItem
            // 
            this.clearWorkspaceToolStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.clearWorkspaceToolStripMenuItem.ForeColor = Color.White;
            this.clearWorkspaceToolStripMenuItem.Name = "clearWorkspaceToolStripMenuItem";
            this.clearWorkspaceToolStripMenuItem.Size = new Size(180, 22);
            this.clearWorkspaceToolStripMenuItem.Text = "Clear Workspace";
            this.clearWorkspaceToolStripMenuItem.Click += new EventHandler(this.clearWorkspaceToolStripMenuItem_Click);
            // 
            // gridToolStripMenuItem
            // 
            this.gridToolStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.gridToolStripMenuItem.ForeColor = Color.White;
            this.gridToolStripMenuItem.Name = "gridToolStripMenuItem";
            this.gridToolStripMenuItem.Size = new Size(180, 22);
            this.gridToolStripMenuItem.Text = "Show/Hide Grid";
            this.gridToolStripMenuItem.Click += new EventHandler(this.gridToolStripMenuItem_Click);
            // 
            // AudioSpeedToolStripMenuItem
            // 
            this.AudioSpeedToolStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.AudioSpeedToolStripMenuItem.ForeColor = Color.White;
            this.AudioSpeedToolStripMenuItem.Name = "AudioSpeedToolStripMenuItem";
            this.AudioSpeedToolStripMenuItem.Size = new Size(180, 22);
            this.AudioSpeedToolStripMenuItem.Text = "Audio Speed";
            this.AudioSpeedToolStripMenuItem.Click += new EventHandler(this.AudioSpeedToolStripMenuItem_Click);
            // 
            // SoundScaleToolStripMenuItem
            // 
            this.SoundScaleToolStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.SoundScaleToolStripMenuItem.ForeColor = Color.White;
            this.SoundScaleToolStripMenuItem.Name = "SoundScaleToolStripMenuItem";
            this.SoundScaleToolStripMenuItem.Size = new Size(180, 22);
            this.SoundScaleToolStripMenuItem.Text = "Audio Sound Scale";
            this.SoundScaleToolStripMenuItem.Click += new EventHandler(this.SoundScaleToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Enabled = false;
            this.helpToolStripMenuItem.ForeColor = Color.White;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.AutoSize = false;
            this.toolStripTextBox1.BackColor = Color.Gray;
            this.toolStripTextBox1.Font = new Font("Segoe UI", 9F);
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new Size(5, 20);
            // 
            // ImportCustomToolStripMenuItem
            // 
            this.ImportCustomToolStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.ImportCustomToolStripMenuItem.Enabled = false;
            this.ImportCustomToolStripMenuItem.ForeColor = Color.White;
            this.ImportCustomToolStripMenuItem.Name = "ImportCustomToolStripMenuItem";
            this.ImportCustomToolStripMenuItem.Size = new Size(137, 20);
            this.ImportCustomToolStripMenuItem.Text = "Import Custom Sound";
            // 
            // GenerateSoundStripMenuItem
            // 
            this.GenerateSoundStripMenuItem.BackColor = Color.FromArgb(90, 90, 90);
            this.GenerateSoundStripMenuItem.Enabled = false;
            this.GenerateSoundStripMenuItem.ForeColor = Color.White;
            this.GenerateSoundStripMenuItem.Name = "GenerateSoundStripMenuItem";
            this.GenerateSoundStripMenuItem.Size = new Size(148, 20);
            this.GenerateSoundStripMenuItem.Text = "Generate Custom Sound";
            // 
            // audioFlowSheets
            // 
            this.audioFlowSheets.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.audioFlowSheets.AutoScroll = true;
            this.audioFlowSheets.BackColor = Color.Gray;
            this.audioFlowSheets.Controls.Add(this.button4);
            this.audioFlowSheets.Controls.Add(this.button5);
            this.audioFlowSheets.Location = new Point(12, 705);
            this.audioFlowSheets.Name = "audioFlowSheets";
            this.audioFlowSheets.Size = new Size(668, 55);
            this.audioFlowSheets.TabIndex = 5;
            this.audioFlowSheets.WrapContents = false;
            // 
            // button4
            // 
            this.button4.BackColor = Color.Silver;
            this.button4.Location = new Point(3, 3);
            this.button4.Name = "button4";
            this.button4.Size = new Size(112, 35);
            this.button4.TabIndex = 3;
            this.button4.Text = "Default Sheet";
            this.button4.UseVisualStyleBackColor = false;
            // 
            // button5
            // 
            this.button5.BackColor = Color.Silver;
            this.button5.Location = new Point(121, 3);
            this.button5.Name = "button5";
            this.button5.Size = new Size(112, 35);
            this.button5.TabIndex = 4;
            this.button5.Text = "Default Sheet";
            this.button5.UseVisualStyleBackColor = false;
            // 
            // audioAddSheet
            // 
            this.audioAddSheet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.audioAddSheet.FlatStyle = FlatStyle.Flat;
            this.audioAddSheet.Font = new Font("Nirmala UI", 8.25F);
            this.audioAddSheet.ForeColor = Color.White;
            this.audioAddSheet.Location = new Point(768, 705);
            this.audioAddSheet.Name = "audioAddSheet";
            this.audioAddSheet.Size = new Size(104, 23);
            this.audioAddSheet.TabIndex = 3;
            this.audioAddSheet.Text = "Add Sheet";
            this.audioAddSheet.UseVisualStyleBackColor = true;
            this.audioAddSheet.Click += new EventHandler(this.audioAddSheet_Click);
            // 
            // audioRemoveSheet
            // 
            this.audioRemoveSheet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.audioRemoveSheet.FlatStyle = FlatStyle.Flat;
            this.audioRemoveSheet.ForeColor = Color.White;
            this.audioRemoveSheet.Location = new Point(768, 734);
            this.audioRemoveSheet.Name = "audioRemoveSheet";
            this.audioRemoveSheet.Size = new Size(104, 23);
            this.audioRemoveSheet.TabIndex = 6;
            this.audioRemoveSheet.Text = "Remove Sheet";
            this.audioRemoveSheet.UseVisualStyleBackColor = true;
            this.audioRemoveSheet.Click += new EventHandler(this.audioRemoveSheet_Click);
            // 
            // voidUpdate
            // 
            this.voidUpdate.Interval = 50;
            this.voidUpdate.Tick += new EventHandler(this.voidUpdate_Tick);
            // 
            // audioPlay
            // 
            this.audioPlay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.audioPlay.BackColor = Color.FromArgb(128, 255, 128);
            this.audioPlay.FlatStyle = FlatStyle.Flat;
            this.audioPlay.Location = new Point(706, 16);
            this.audioPlay.Name = "audioPlay";
            this.audioPlay.Size = new Size(80, 23);
            this.audioPlay.TabIndex = 7;
            this.audioPlay.Text = "Play";
            this.audioPlay.UseVisualStyleBackColor = false;
            this.audioPlay.Click += new EventHandler(this.audioPlay_Click);
            // 
            // audioStop
            // 
            this.audioStop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.audioStop.BackColor = Color.FromArgb(255, 128, 128);
            this.audioStop.FlatStyle = FlatStyle.Flat;
            this.audioStop.Location = new Point(792, 16);
            this.audioStop.Name = "audioStop";
            this.audioStop.Size = new Size(80, 23);
            this.audioStop.TabIndex = 8;
            this.audioStop.Text = "Stop";
            this.audioStop.UseVisualStyleBackColor = false;
            this.audioStop.Click += new EventHandler(this.audioStop_Click);
            // 
            // audioPlayAllSheets
            // 
            this.audioPlayAllSheets.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.audioPlayAllSheets.BackColor = Color.FromArgb(192, 255, 192);
            this.audioPlayAllSheets.FlatStyle = FlatStyle.Flat;
            this.audioPlayAllSheets.Location = new Point(593, 16);
            this.audioPlayAllSheets.Name = "audioPlayAllSheets";
            this.audioPlayAllSheets.Size = new Size(107, 23);
            this.audioPlayAllSheets.TabIndex = 9;
            this.audioPlayAllSheets.Text = "Play All Sheets";
            this.audioPlayAllSheets.UseVisualStyleBackColor = false;
            this.audioPlayAllSheets.Click += new EventHandler(this.audioPlayAllSheets_Click);
            // 
            // audioDuplicateSheet
            // 
            this.audioDuplicateSheet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.audioDuplicateSheet.FlatStyle = FlatStyle.Flat;
            this.audioDuplicateSheet.Font = new Font("Nirmala UI", 8.25F);
            this.audioDuplicateSheet.ForeColor = Color.White;
            this.audioDuplicateSheet.Location = new Point(686, 705);
            this.audioDuplicateSheet.Name = "audioDuplicateSheet";
            this.audioDuplicateSheet.Size = new Size(76, 52);
            this.audioDuplicateSheet.TabIndex = 10;
            this.audioDuplicateSheet.Text = "Duplicate\r\nSheet";
            this.audioDuplicateSheet.UseVisualStyleBackColor = true;
            this.audioDuplicateSheet.Click += new EventHandler(this.audioDuplicateSheet_Click);
            // 
            // PolyEngine_Audio
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ClientSize = new Size(884, 761);
            this.Controls.Add(this.audioDuplicateSheet);
            this.Controls.Add(this.audioPlayAllSheets);
            this.Controls.Add(this.audioStop);
            this.Controls.Add(this.audioPlay);
            this.Controls.Add(this.audioRemoveSheet);
            this.Controls.Add(this.audioAddSheet);
            this.Controls.Add(this.audioFlowSheets);
            this.Controls.Add(this.ExDOCKUpperMenuPanel);
            this.Controls.Add(this.audioEditor);
            this.Font = new Font("Nirmala UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PolyEngine_Audio";
            this.Text = "Poly Engine - Audio Editor";
            this.Load += new EventHandler(this.PolyEngine_Sound_Load);
            this.audioEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.audiZoom)).EndInit();
            this.ExDOCKUpperMenuPanel.ResumeLayout(false);
            this.ExDOCKUpperMenuPanel.PerformLayout();
            this.audioFlowSheets.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
