using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PolyEngine.Tests
{
    public class StreamingTests
    {
        /// <summary>
        /// The storage path is set after Show and the list is refreshed afterwards, so the rows
        /// come from the test's folder and not the program's.
        /// </summary>
        static StartupWizard OpenWizard(string projects)
        {
            StartupWizard wizard = new StartupWizard();
            wizard.Show();
            // Load points the storage at the program's folder; the tests keep theirs.
            PolyEngine_Streaming.IO_DefaultPath = projects;
            Ui.Call(wizard, "RefreshProjects");
            return wizard;
        }

        static void Create(StartupWizard wizard, string name, string template = "None", bool visual = false)
        {
            // The button is pressed only while the group is disabled, so repeated calls on one
            // wizard don't press it again.
            if (!Ui.Field<GroupBox>(wizard, "ExCreateNewGroup").Enabled)
                Ui.Field<Button>(wizard, "ExBCreateNew").PerformClick();
            Ui.Field<TextBox>(wizard, "ExProjectName").Text = name;
            ComboBox t = Ui.Field<ComboBox>(wizard, "ExTemplate");
            // IndexOf gives -1 for a template not in the list, and that leaves nothing selected.
            t.SelectedIndex = t.Items.IndexOf(template);
            Ui.Field<CheckBox>(wizard, "ExUsePolyScript").Checked = visual;
            Ui.Field<Button>(wizard, "ExBCreateFinal").PerformClick();
        }

        static PolyEngine_Window LastEngine()
        {
            // Earlier tests only hide their engines, so several may be open; the newest is taken.
            return Application.OpenForms.OfType<PolyEngine_Window>().Last();
        }

        [Fact]
        public void CreatingAProjectWritesItsPartsAndOpensTheEngineWithTheGrid()
        {
            Ui.NewProjectsFolder();
            StartupWizard wizard = OpenWizard(PolyEngine_Streaming.IO_DefaultPath);
            Create(wizard, "Demo", "Goniometry", true);

            // The path is joined by plain concatenation, so it is expected to end with a
            // separator.
            string dir = PolyEngine_Streaming.IO_DefaultPath + "Demo/";
            // The file has three lines: the name, the flag as "True" or "False", and the template.
            Assert.Equal(new[] { "Demo", "True", "Goniometry" }, File.ReadAllLines(dir + "Configurations.txt"));
            Assert.True(Directory.Exists(dir + "Audio"));
            Assert.True(Directory.Exists(dir + "Resources"));
            Assert.Equal(PolyEngine_Streaming.Streaming_GetTemplate("Goniometry"), PolyEngine_Streaming.Streaming_LoadScript("Demo", "Default"));
            PolyEngine_Window engine = LastEngine();
            Assert.Equal("Demo", engine.ess_ProjectName);
            // The grid is on right after creating; loading the same kind of project leaves it off.
            Assert.True(engine.edit_ShowGrid);
            Assert.False(wizard.Visible);
            // The engine is hidden rather than closed, which is why LastEngine takes the newest
            // window.
            engine.Hide();
        }

        [Fact]
        public void CreateRefusesBadAndExistingNamesAndWritesNothing()
        {
            Ui.NewProjectsFolder();
            PolyEngine_Streaming.Streaming_CreateNewProject(new PolyEngine_Streaming.IO_ProjectConfigs("Taken", false, "None"));
            StartupWizard wizard = OpenWizard(PolyEngine_Streaming.IO_DefaultPath);
            // Only the refusal messages should be counted, not dialogs from opening the wizard.
            Ui.Shown.Clear();
            foreach (string name in new[] { "", "a-b", "a|b", "Taken" })
            {
                // Each refusal opens one message box, and "OK" closes it so the next name can be
                // tried.
                Ui.Answer("OK");
                Create(wizard, name);
            }
            // Exactly one message per name, in order, with none recorded as unexpected.
            Assert.Equal(4, Ui.Shown.Count);
            Assert.Contains("Enter project name", Ui.Shown[0]);
            Assert.Contains("special characters", Ui.Shown[1]);
            Assert.Contains("special characters", Ui.Shown[2]);
            Assert.Contains("Project already exists", Ui.Shown[3]);
            // None of the refusals may leave a folder behind.
            Assert.Equal(new[] { "Taken" }, Directory.GetDirectories(PolyEngine_Streaming.IO_DefaultPath).Select(Path.GetFileName));
            Assert.True(wizard.Visible);
            wizard.Close();
        }

        [Fact]
        public void TheWizardListsDeletesAndLoadsProjects()
        {
            Ui.NewProjectsFolder();
            PolyEngine_Streaming.Streaming_CreateNewProject(new PolyEngine_Streaming.IO_ProjectConfigs("Demo", true, "Percents"));
            PolyEngine_Streaming.Streaming_CreateNewProject(new PolyEngine_Streaming.IO_ProjectConfigs("Old", false, "None"));
            // A folder without a configuration file is no project.
            Directory.CreateDirectory(PolyEngine_Streaming.IO_DefaultPath + "Stray");
            StartupWizard wizard = OpenWizard(PolyEngine_Streaming.IO_DefaultPath);
            // The panels are sorted by name because their order in the flow panel isn't asserted.
            StartUpWizard_ProjectPanel[] rows = Ui.Field<FlowLayoutPanel>(wizard, "ExProjects").Controls.Cast<StartUpWizard_ProjectPanel>().OrderBy(r => r.ExProject_Name.Text).ToArray();
            DateTime today = DateTime.Now;
            Assert.Equal(new[] { "Demo", "Old" }, rows.Select(r => r.ExProject_Name.Text));
            // A new project holds only its Default script, and the day and month are written
            // without zero padding.
            Assert.Equal("Scripts: 1\nCreated: " + today.Day + "/" + today.Month + "/" + today.Year, rows[0].ExProject_Info.Text);

            Ui.Shown.Clear();
            Ui.Answer("No");
            // rows[1] is "Old" because of the sort.
            rows[1].ExProject_Delete.PerformClick();
            Assert.Contains("Are you sure you want to delete this project", Ui.Shown.Single());
            Assert.True(PolyEngine_Streaming.Streaming_CheckProjectExists("Old"));
            // Answering "No" keeps both the folder and its panel.
            Assert.Equal(2, Ui.Field<FlowLayoutPanel>(wizard, "ExProjects").Controls.Count);

            Ui.Answer("Yes");
            rows[1].ExProject_Delete.PerformClick();
            Assert.False(PolyEngine_Streaming.Streaming_CheckProjectExists("Old"));
            Assert.Equal("Demo", Ui.Field<FlowLayoutPanel>(wizard, "ExProjects").Controls.Cast<StartUpWizard_ProjectPanel>().Single().ExProject_Name.Text);

            Ui.Field<FlowLayoutPanel>(wizard, "ExProjects").Controls.Cast<StartUpWizard_ProjectPanel>().Single().ExProject_Load.PerformClick();
            Assert.Equal("Demo", LastEngine().ess_ProjectName);
            // Demo was created with the flag set, yet loading still leaves the grid off.
            Assert.False(LastEngine().edit_ShowGrid);
            Assert.False(wizard.Visible);
            LastEngine().Hide();
        }

        [Fact]
        public void TheOrderDialogSavesWhatTheLoadGivesBack()
        {
            Ui.NewProjectsFolder();
            PolyEngine_Streaming.Streaming_CreateNewProject(new PolyEngine_Streaming.IO_ProjectConfigs("Demo", false, "None"));
            foreach (string s in new[] { "A", "B", "C" })
                PolyEngine_Streaming.Streaming_SaveScript("Demo", s, new string[0]);
            PolyScript_Window editor = new PolyScript_Window { ss_ProjectName = "Demo" };
            // The dialog takes its project name from the editor.
            PolyScript_ExeScriptOrder dialog = new PolyScript_ExeScriptOrder { polyScript = editor };
            dialog.Show();
            CheckedListBox available = Ui.Field<CheckedListBox>(dialog, "exAvailableScripts");
            ListBox execution = Ui.Field<ListBox>(dialog, "exExecutionList");
            // Scripts never saved come in name order, and only Default is included.
            Assert.Equal(new[] { "A", "B", "C", "Default" }, available.Items.Cast<string>());
            Assert.Equal(new[] { "Default" }, execution.Items.Cast<string>());

            // Index 2 is "C". RefreshContent runs after each tick, so the list follows the ticking
            // order, C before A.
            available.SetItemChecked(2, true);
            Ui.Call(dialog, "RefreshContent");
            available.SetItemChecked(0, true);
            Ui.Call(dialog, "RefreshContent");
            Assert.Equal(new[] { "Default", "C", "A" }, execution.Items.Cast<string>());
            // The order is read back from storage after the dialog has closed.
            dialog.Close();

            PolyEngine_Streaming.ExecutionOrderIdentity[] all = PolyEngine_Streaming.Streaming_ExecutionOrderLoad("Demo", false);
            // Scripts left out follow the included ones.
            Assert.Equal(new[] { "Default", "C", "A", "B" }, all.Select(e => e.ScriptName));
            Assert.Equal(new[] { true, true, true, false }, all.Select(e => e.ScriptInExecutionIncluded));
            // With true, only the included scripts come back.
            Assert.Equal(new[] { "Default", "C", "A" }, PolyEngine_Streaming.Streaming_ExecutionOrderLoad("Demo", true).Select(e => e.ScriptName));

            // Reopened, the dialog shows the saved order, and Default stays included unticked.
            PolyEngine_Streaming.Streaming_ExecutionOrderSave("Demo", new[] { new PolyEngine_Streaming.ExecutionOrderIdentity { ScriptName = "Default", ScriptInExecutionIncluded = false, ScriptIndexInExecution = 1 } });
            // Default comes back under the filter even though it was saved as not included.
            Assert.Equal("Default", PolyEngine_Streaming.Streaming_ExecutionOrderLoad("Demo", true).Last().ScriptName);
        }

        [Fact]
        public void ProjectVariablesComeFromEveryScript()
        {
            Ui.NewProjectsFolder();
            PolyEngine_Streaming.Streaming_CreateNewProject(new PolyEngine_Streaming.IO_ProjectConfigs("Demo", false, "Percents"));
            PolyEngine_Streaming.Streaming_SaveScript("Demo", "Other", new[] { "string name Ada Lovelace", "  bool on 1", "Console-Out @name;", "int total 3", "object box" });
            // "total" appears once, in Default's place, though Other declares it again. The
            // leading spaces, a value containing a space and a declaration with no value are all
            // accepted, and the Console-Out line adds nothing.
            Assert.Equal(new[] { "total", "percent", "part", "name", "on", "box" }, PolyEngine_Streaming.Streaming_GetAllProjectScriptVariables("Demo", true));
        }

        [Theory]
        [InlineData("Goniometry", "Angle: 0.5\r\nSin: 0.47943\r\nCos: 0.87758\r\nTan: 0.5463\r\n")]
        [InlineData("Linear Algebra", "Dot product of (3,4) and (1,2): 11\r\n")]
        [InlineData("Percents", "Percent: 20\r\nOf: 250\r\nResult: 50\r\n")]
        [InlineData("None", "There is nothing to compile...\n")]
        public void EachTemplateRunsAndWritesItsResults(string template, string console)
        {
            PolyScript_Window editor = new PolyScript_Window();
            PolyEngine_SourceCode source = new PolyEngine_SourceCode();
            source.SOURCE_SetUp(null, editor);
            Ui.Shown.Clear();
            source.SOURCE_Compile(PolyEngine_Streaming.Streaming_GetTemplate(template));
            // No dialog may open while any template compiles.
            Assert.Empty(Ui.Shown);
            // The expected text is written with \r\n and converted to the platform newline. The
            // "None" case uses a bare \n, which stays as written. Results are rounded to five
            // decimals with trailing zeros dropped: tan 0.5 = 0.546302… gives 0.54630 and so
            // 0.5463. The dot product is 3·1 + 4·2 = 11.
            Assert.Equal(console.Replace("\r\n", Environment.NewLine), editor.ExConsoleOutput.Text);
        }

        [Fact]
        public void FileNameAndExtensionHelpers()
        {
            Assert.Equal("bfreq3", PolyEngine_Streaming.Streaming_GetFileNameOnly("/p/Audio/Default/bfreq3.wav"));
            Assert.Equal("wav", PolyEngine_Streaming.Streaming_GetFileExtOnly("/p/Audio/Default/bfreq3.wav"));
            Assert.Equal("Default", PolyEngine_Streaming.Streaming_GetFileNameOnly("/p/Audio/Default"));
            // A path without a dot gives an empty extension, and its last segment is the name.
            Assert.Equal("", PolyEngine_Streaming.Streaming_GetFileExtOnly("/p/Audio/Default"));
        }
    }
}
