/*
 * Lists project folders, creates new projects and opens a project in an editor window. On load it
 * sets the title and version, sets the streaming path from the application folder, resets the
 * create-new controls and builds the list with RefreshProjects. Each row's buttons call
 * internalButton_LoadProject or internalButton_DeleteProject with the row's name label text.
 * Deleting a project rebuilds the list. Loading or creating a project opens a PolyEngine_Window
 * and hides this form.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace PolyEngine
{
    public partial class StartupWizard : Form
    {
        public StartupWizard()
        {
            InitializeComponent();
        }

        private void StartupWizard_Load(object sender, EventArgs e)
        {
            // Topic.

            ExTitle.Text = PolyEngine_SourceCode.xxGLOBALProductName;
            ExVersion.Text = "Version " + PolyEngine_SourceCode.xxGLOBALVersion;

            // This runs before RefreshProjects, which reads PolyEngine_Streaming.IO_DefaultPath to
            // find the project folders.
            PolyEngine_Streaming.Streaming_SetUpPath(System.Windows.Forms.Application.StartupPath);

            // Reset Create New Form.

            ExTemplate.Items.Clear();
            // ExBCreateFinal_Click passes on the item text, not the index, as the template, so the
            // default index 0 sends "None".
            ExTemplate.Items.Add("None");
            ExTemplate.Items.Add("Goniometry");
            ExTemplate.Items.Add("Linear Algebra");
            ExTemplate.Items.Add("Percents");
            ExTemplate.SelectedIndex = 0;
            // The group starts disabled, and each ExBCreateNew click flips it.
            ExCreateNewGroup.Enabled = false;

            // Refresh available projects.

            RefreshProjects();
        }

        private void RefreshProjects()
        {
            // Rebuilds the list from disk, so deleted folders disappear and existing rows are not
            // duplicated. The old rows are disposed, not only removed.
            Control[] oldRows = ExProjects.Controls.Cast<Control>().ToArray();
            ExProjects.Controls.Clear();
            foreach (Control row in oldRows) row.Dispose();

            // Create new project panel for each project folder.

            string[] projects = System.IO.Directory.GetDirectories(PolyEngine_Streaming.IO_DefaultPath);
            // Rows appear in the order GetDirectories returns the folders.
            foreach (string item in projects)
            {
                // A folder without the configuration file is not a project.
                if (!System.IO.File.Exists(item + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Configurations + PolyEngine_Streaming.IO_FileRegister_DefaultExtension)) continue;
                StartUpWizard_ProjectPanel curPan = new StartUpWizard_ProjectPanel();
                ExProjects.Controls.Add(curPan);
                // The folder name is the project name, and the Load and Delete handlers read it
                // back from this label when clicked.
                curPan.ExProject_Name.Text = System.IO.Path.GetFileName(item);
                // The date is built as day/month/year with no zero padding, and the folder's
                // creation time is read from disk three times.
                curPan.ExProject_Info.Text = "Scripts: " + PolyEngine_Streaming.Streaming_GetProjectScripts(System.IO.Path.GetFileName(item)).Length + "\nCreated: " + System.IO.Directory.GetCreationTime(item).Day + "/" + System.IO.Directory.GetCreationTime(item).Month + "/" + System.IO.Directory.GetCreationTime(item).Year;
                string[] configs = System.IO.File.ReadAllLines( item + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Configurations + PolyEngine_Streaming.IO_FileRegister_DefaultExtension);

                // curPan is declared inside the loop body, so each delegate captures its own row.
                curPan.ExProject_Load.Click += delegate
                {
                    internalButton_LoadProject(curPan.ExProject_Name.Text);
                };

                curPan.ExProject_Delete.Click += delegate
                {
                    internalButton_DeleteProject(curPan.ExProject_Name.Text);
                };
            }
        }

        /// <summary>
        /// Opens the named project in a new PolyEngine_Window and hides this form rather than
        /// closing it. Pass false for a project that was just created, so that the grid is switched
        /// on.
        /// </summary>
        public void internalButton_LoadProject(string ProjectName, bool thisIsExistsProject = true)
        {
            PolyEngine_Window win = new PolyEngine_Window();
            win.ess_ProjectName = ProjectName;
            win.Show();

            // Show Grid on creation of new project.

            if (!thisIsExistsProject) win.edit_ShowGrid = true;

            this.Hide();
        }

        public void internalButton_DeleteProject(string ProjectName)
        {
            // Answering No returns before anything is deleted.
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to delete this project with all it's content?\n[" + PolyEngine_Streaming.IO_DefaultPath + ProjectName + "]", "Delete this project?", MessageBoxButtons.YesNo) == DialogResult.No) return;
            try
            {
                // Recursive, so it removes the project folder with all its files. A file in use
                // and a file without access rights are both reported.
                System.IO.Directory.Delete(PolyEngine_Streaming.IO_DefaultPath + ProjectName, true);
                // This is reached only when the delete succeeds, so after a caught error the list
                // keeps its current rows.
                RefreshProjects();
            }
            catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException)
            {
                System.Windows.Forms.MessageBox.Show("Error occured while deleting project [" + ProjectName + "]. Exception: " + ex.Message);
            }
        }

        private void ExBSupport_Click(object sender, EventArgs e)
        {
            // Passes the address in xxGLOBALDocs to Process.Start, which opens it with the
            // system's default handler.
            System.Diagnostics.Process.Start(PolyEngine_SourceCode.xxGLOBALDocs);
        }

        private void ExBChangeLog_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://changelog.example/projects/1");
        }

        private void ExBCreateNew_Click(object sender, EventArgs e)
        {
            ExCreateNewGroup.Enabled = !ExCreateNewGroup.Enabled;
        }

        private void ExBCreateFinal_Click(object sender, EventArgs e)
        {
            // The checks run in order: empty name, then a name containing '-' or '|', then an
            // existing project. The first failure shows a message and stops. The text box also
            // limits names to 16 characters.
            if (string.IsNullOrEmpty(ExProjectName.Text))
            {
                MessageBox.Show("Enter project name");
                return;
            }

            if (ExProjectName.Text.Contains("-") || ExProjectName.Text.Contains("|"))
            {
                MessageBox.Show("Project name cannot contain any special characters (remove | or -)");
                return;
            }
            if (PolyEngine_Streaming.Streaming_CheckProjectExists(ExProjectName.Text))
            {
                MessageBox.Show("Project already exists");
                return;
            }

            // Create new project.

            PolyEngine_Streaming.IO_ProjectConfigs newProject = new PolyEngine_Streaming.IO_ProjectConfigs(ExProjectName.Text, ExUsePolyScript.Checked, ExTemplate.GetItemText(ExTemplate.SelectedItem));
            // Creates the project on disk, then opens it as a new project, which turns the grid
            // on.
            PolyEngine_Streaming.Streaming_CreateNewProject(newProject);
            internalButton_LoadProject(newProject.prProjectName, false);
        }
    }
}
