using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PolyEngine
{
    /// <summary>
    /// Lists the audio projects of projName and loads the chosen one into audioSender.
    /// </summary>
    public class PolyEngine_AudioProjectWizard : Form
    {
        /// <summary>
        /// Set before the dialog is shown; Load reads it to find the Audio folder.
        /// </summary>
        public string projName;
        /// <summary>
        /// Set before the dialog is shown; Load preselects its current project and Load button
        /// writes the choice back to it.
        /// </summary>
        public PolyEngine_Audio audioSender;

        public ListBox ExAudioProjects = new ListBox();
        public Button ExLoad = new Button();

        public PolyEngine_AudioProjectWizard()
        {
            Text = PolyEngine_SourceCode.xxGLOBALProductName + " - Audio Projects";
            ClientSize = new Size(260, 300);
            StartPosition = FormStartPosition.CenterParent;
            ExAudioProjects.Dock = DockStyle.Fill;
            // A double-click on the list loads just like the Load button.
            ExAudioProjects.DoubleClick += ExLoad_Click;
            ExLoad.Text = "Load";
            ExLoad.Dock = DockStyle.Bottom;
            ExLoad.Click += ExLoad_Click;
            Controls.Add(ExAudioProjects);
            Controls.Add(ExLoad);
            Load += PolyEngine_AudioProjectWizard_Load;
        }

        private void PolyEngine_AudioProjectWizard_Load(object sender, EventArgs e)
        {
            // Each subfolder of the project's Audio folder is one audio project; the list shows
            // the folder names only.
            string path = PolyEngine_Streaming.Streaming_GetProjectPath(projName) + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Audio;
            foreach (string dir in Directory.GetDirectories(path))
                ExAudioProjects.Items.Add(Path.GetFileName(dir));
            // Preselects the project already loaded, so pressing Load without a click reloads it.
            ExAudioProjects.SelectedItem = audioSender.audi_ProjectName;
        }

        private void ExLoad_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog stays open and nothing is loaded.
            if (ExAudioProjects.SelectedItem == null) return;
            audioSender.audi_ProjectName = ExAudioProjects.SelectedItem.ToString();
            audioSender.Audio_LoadProject();
            Close();
        }
    }
}
