using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PolyEngine
{
    /// <summary>
    /// The script editor. Its client area is the block canvas: every block is a direct child of
    /// the form. The docked side panel holds the script text and the console.
    /// </summary>
    public class PolyScript_Window : Form
    {
        public string ss_ProjectName;
        public string ss_ScriptName = "Default";
        public PolyEngine_Window ss_EngineWindow;
        /// <summary>
        /// The last key pressed in the game window; KeyEvent() reads it.
        /// </summary>
        public string ss_ExternalKeyEventInput = "";

        public Panel ExSidePanel = new Panel();
        public TextBox ExScriptText = new TextBox();
        public TextBox ExConsoleOutput = new TextBox();
        public MenuStrip ExMenu = new MenuStrip();
        public ToolStripComboBox ExScripts = new ToolStripComboBox();
        public ToolStripComboBox ExPalette = new ToolStripComboBox();
        public SyntacticCategoryPanel ExCategoryPanel = new SyntacticCategoryPanel();
        public Control ExStart;
        public Control ExUpdate;

        /// <summary>
        /// A new palette block that follows the mouse until a click places it.
        /// </summary>
        public Control ss_PlacingElement;
        public Control ss_SelectedElement;
        public Control ss_GrabbedElement;
        private bool ss_Converting;
        /// <summary>
        /// Set when the script text changes after the blocks last matched it.
        /// </summary>
        private bool ss_TextEdited;

        public PolyScript_Window()
        {
            ClientSize = new Size(1100, 700);
            AutoScroll = true;
            BackColor = Color.FromArgb(25, 25, 25);

            // The side panel is child 0, which ConvertToVisual never removes.
            ExScriptText.Multiline = true;
            ExScriptText.AcceptsTab = true;
            ExScriptText.ScrollBars = ScrollBars.Both;
            ExScriptText.WordWrap = false;
            ExScriptText.Dock = DockStyle.Fill;
            ExScriptText.Font = new Font(FontFamily.GenericMonospace, 9);
            ExScriptText.TextChanged += (o, e) => ss_TextEdited = true;
            ExConsoleOutput.Multiline = true;
            ExConsoleOutput.ReadOnly = true;
            ExConsoleOutput.ScrollBars = ScrollBars.Vertical;
            ExConsoleOutput.Dock = DockStyle.Bottom;
            ExConsoleOutput.Height = 160;
            ExSidePanel.Dock = DockStyle.Right;
            ExSidePanel.Width = 380;
            ExSidePanel.Controls.Add(ExScriptText);
            ExSidePanel.Controls.Add(ExConsoleOutput);
            Controls.Add(ExSidePanel);

            ToolStripMenuItem script = new ToolStripMenuItem("Script");
            script.DropDownItems.Add("New Script", null, (o, e) => SS_NewScript(Microsoft.VisualBasic.Interaction.InputBox("Enter script name", "New Script")));
            script.DropDownItems.Add("Save Script", null, (o, e) => SS_SaveScript());
            script.DropDownItems.Add("Execution Order", null, (o, e) => new PolyScript_ExeScriptOrder { polyScript = this }.ShowDialog());
            ExMenu.Items.Add(script);
            ExMenu.Items.Add(ExScripts);
            ExMenu.Items.Add("Run", null, (o, e) => SS_Run());
            ExMenu.Items.Add("Stop", null, (o, e) => ss_EngineWindow.EDITOR_Code_STOP());
            ExMenu.Items.Add("Text To Blocks", null, (o, e) => SS_ConvertToVisual());
            ExMenu.Items.Add("Blocks To Text", null, (o, e) => { ss_TextEdited = false; hexaGlobal_RefreshEditor(); });
            ExMenu.Items.Add(new ToolStripLabel("Add Block"));
            ExMenu.Items.Add(ExPalette);
            ExScripts.DropDownStyle = ComboBoxStyle.DropDownList;
            ExScripts.SelectedIndexChanged += (o, e) => { if (ExScripts.SelectedItem != null && (string)ExScripts.SelectedItem != ss_ScriptName) SS_OpenScript((string)ExScripts.SelectedItem); };
            ExPalette.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (PolyEngine_SourceCode._SEMANTICS sem in PolyEngine_SourceCode.SEMANTICS)
                ExPalette.Items.Add(sem.Key);
            ExPalette.SelectedIndexChanged += (o, e) =>
            {
                if (ExPalette.SelectedIndex < 0) return;
                PolyEngine_SourceCode._SEMANTICS sem = PolyEngine_SourceCode.SEMANTICS[ExPalette.SelectedIndex];
                ExPalette.SelectedIndex = -1;
                SS_BlocksFollowText();
                SS_GLOBAL_CreateEditorElement(sem.Key, sem.Tag, true);
            };
            Controls.Add(ExMenu);

            ExStart = SS_CreateFunctionHeader("START", "Start", new Point(15, 80));
            ExUpdate = SS_CreateFunctionHeader("UPDATE", "Update", new Point(140, 80));

            ExCategoryPanel.senderSource = this;
            ExCategoryPanel.Visible = false;
            // Every panel action ends by hiding the panel; the script text then follows the blocks.
            ExCategoryPanel.VisibleChanged += (o, e) =>
            {
                if (ExCategoryPanel.Visible) return;
                ss_GrabbedElement = null;
                hexaGlobal_RefreshEditor();
            };
            Controls.Add(ExCategoryPanel);

            MouseMove += (o, e) => { if (ss_PlacingElement != null) ss_PlacingElement.Location = new Point(e.X + 4, e.Y + 4); };
            MouseDown += (o, e) =>
            {
                if (ss_PlacingElement == null) return;
                ss_PlacingElement.Enabled = true;
                ss_PlacingElement = null;
                hexaGlobal_RefreshEditor();
            };
            Load += (o, e) =>
            {
                Text = PolyEngine_SourceCode.xxGLOBALProductName + " - Script Editor - " + ss_ProjectName;
                SS_OpenScript(ss_ScriptName);
            };
        }

        private Control SS_CreateFunctionHeader(string name, string function, Point location)
        {
            Control header = PolyScript_ElementManager.hexaExternal_CreateEditorElement(this, "Function", "FUNCT", Vector2.Empty(), false, false);
            header.Name = name;
            header.Controls[PolyScript_ElementManager.hexaElements_FunctionNameMacro].Text = function;
            header.Controls[PolyScript_ElementManager.hexaElements_FunctionNameMacro].Enabled = false;
            header.Location = location;
            Controls.Add(header);
            return header;
        }

        public Control SS_GLOBAL_CreateEditorElement(string type, string tag, bool select)
        {
            Control block = PolyScript_ElementManager.hexaExternal_CreateEditorElement(this, type, tag, Vector2.Empty(), true, select);
            Controls.Add(block);
            return block;
        }

        public void hexaINTERNAL_SelectElement(Control block, bool isNew)
        {
            if (isNew)
                ss_PlacingElement = block;
            else
                ss_SelectedElement = block;
        }

        public void hexaINTERNAL_GrabElement(Control block)
        {
            ss_GrabbedElement = block;
        }

        /// <summary>
        /// A click on a block, field or branch while another block is grabbed. A drop on a
        /// function header or a condition branch moves the grabbed block there at once; any
        /// other drop shows the panel of choices.
        /// </summary>
        public void hexaINTERNAL_DropElement(Control root, Control target)
        {
            if (ss_GrabbedElement == null || ss_GrabbedElement == root) return;
            ExCategoryPanel.hexaSyntacticCategories_GenerateCorrectPanel(ss_GrabbedElement, root, target);
            if (ExCategoryPanel.Visible)
                ExCategoryPanel.BringToFront();
            else
            {
                ss_GrabbedElement = null;
                hexaGlobal_RefreshEditor();
            }
        }

        public void hexaINTERNAL_ProcessDropElementVariations(Control root, Control field, bool doubleClicked)
        {
            // Function headers take no statements in their name field.
            if (root.Tag == "FUNCT") return;
            ExCategoryPanel.hexaSyntacticCategories_GenerateCorrectPanel(ss_GrabbedElement ?? root, root, field, doubleClicked);
            ExCategoryPanel.BringToFront();
        }

        public void hexaINTERNAL_ComboElementChanged(ComboBox combo)
        {
            hexaGlobal_RefreshEditor();
        }

        public void hexaEXTERNAL_LoadEditedScript(string[] lines)
        {
            ExScriptText.Lines = lines;
        }

        /// <summary>
        /// The blocks in canvas order: the child order is the statement order.
        /// </summary>
        private List<Control> SS_GetBlocks()
        {
            List<Control> blocks = new List<Control>();
            foreach (Control c in Controls)
            {
                if (c != ExStart && c != ExUpdate && (c.Tag == "VAR" || c.Tag == "STAT" || c.Tag == "FUNCT"))
                    blocks.Add(c);
            }
            return blocks;
        }

        /// <summary>
        /// Rebuilds the blocks from the script text when the text was edited since the blocks
        /// last matched it, so that no block action writes over a statement; true when it did.
        /// </summary>
        private bool SS_BlocksFollowText()
        {
            if (!ss_TextEdited) return false;
            SS_ConvertToVisual();
            return true;
        }

        /// <summary>
        /// Writes the script text from the blocks: the Start statements, then "-Update", each
        /// function and each condition branch as its own "-Name" body ended by a blank line.
        /// </summary>
        public void hexaGlobal_RefreshEditor()
        {
            if (ss_Converting || SS_BlocksFollowText()) return;
            List<Control> blocks = SS_GetBlocks();
            PolyEngine_Convertors convertor = new PolyEngine_Convertors { scriptSource = this };
            Dictionary<string, List<string>> bodies = new Dictionary<string, List<string>>();
            List<string> order = new List<string> { "Start", "Update" };
            foreach (Control b in blocks)
            {
                if (b.Tag == "FUNCT")
                {
                    order.Add(b.Controls[PolyScript_ElementManager.hexaElements_FunctionNameMacro].Text);
                    continue;
                }
                if (b.Name == "Condition")
                {
                    order.Add("ConditionTRUE_" + b.Controls["ID"].Text + "_");
                    order.Add("ConditionFALSE_" + b.Controls["ID"].Text + "_");
                }
                string function = b.Controls["FUNCTION"].Text;
                if (!bodies.ContainsKey(function)) bodies[function] = new List<string>();
                if (!order.Contains(function)) order.Add(function);
                if (b.Tag == "VAR")
                {
                    Control value = b.Controls[PolyScript_ElementManager.hexaElements_VarValueMacro];
                    bodies[function].Add(b.Name.ToLower() + " " + b.Controls[PolyScript_ElementManager.hexaElements_VarNameMacro].Text + " " + (value is CheckBox ? ((CheckBox)value).Checked.ToString() : value.Text));
                }
                else
                {
                    string line = convertor.ConvertToSource(b, new List<string>());
                    if (line != "") bodies[function].AddRange(line.Split('\n'));
                }
            }

            List<string> text = new List<string>();
            foreach (string function in order.Distinct())
            {
                bool hasBody = bodies.ContainsKey(function);
                if (function == "Update" && !hasBody) continue;
                if (function != "Start") text.Add("-" + function);
                if (hasBody) text.AddRange(bodies[function]);
                text.Add("");
            }
            ExScriptText.Lines = text.ToArray();
            ss_TextEdited = false;
        }

        public void SS_ConvertToVisual()
        {
            ss_Converting = true;
            try
            {
                new PolyEngine_Convertors { scriptSource = this }.ConvertToVisual(ExScriptText.Lines, this);
            }
            finally
            {
                ss_Converting = false;
                ss_TextEdited = false;
            }
        }

        public void SS_RefreshScriptList()
        {
            ExScripts.Items.Clear();
            ExScripts.Items.AddRange(PolyEngine_Streaming.Streaming_GetProjectScripts(ss_ProjectName));
            ExScripts.SelectedItem = ss_ScriptName;
        }

        /// <summary>
        /// Opens a script of the project without the blocks of the one before; a project made
        /// with "Use Visual Script" shows it as blocks.
        /// </summary>
        public void SS_OpenScript(string scriptName)
        {
            ss_ScriptName = scriptName;
            foreach (Control block in SS_GetBlocks()) Controls.Remove(block);
            ExScriptText.Lines = PolyEngine_Streaming.Streaming_LoadScript(ss_ProjectName, scriptName);
            ss_TextEdited = true;
            string[] configs = PolyEngine_Streaming.Streaming_GetProjectConfigs(ss_ProjectName);
            if (configs.Length > 1 && configs[1] == true.ToString())
                SS_ConvertToVisual();
            SS_RefreshScriptList();
        }

        public void SS_SaveScript()
        {
            PolyEngine_Streaming.Streaming_SaveScript(ss_ProjectName, ss_ScriptName, ExScriptText.Lines);
        }

        /// <summary>
        /// Makes an empty script and opens it. Names the interpreter refuses, empty names and
        /// existing scripts are refused.
        /// </summary>
        public bool SS_NewScript(string scriptName)
        {
            scriptName = scriptName.Trim();
            if (scriptName == "" || scriptName.Contains(" ") || !PolyEngine_SourceCode.xxGLOBAL_CHECKER_CheckValidName(scriptName))
            {
                MessageBox.Show("The script name '" + scriptName + "' is not allowed.");
                return false;
            }
            if (PolyEngine_Streaming.Streaming_GetProjectScripts(ss_ProjectName).Contains(scriptName))
            {
                MessageBox.Show("Script already exists");
                return false;
            }
            SS_SaveScript();
            PolyEngine_Streaming.Streaming_SaveScript(ss_ProjectName, scriptName, new string[0]);
            SS_OpenScript(scriptName);
            return true;
        }

        /// <summary>
        /// Compiles every included script in execution order against the engine and game
        /// windows; the open script runs as it stands in the editor. The game window's ticks then
        /// run their Update functions.
        /// </summary>
        public void SS_Run()
        {
            PolyEngine_TestingBuild game = ss_EngineWindow.ess_PolyEngineTestingBuild;
            ss_EngineWindow.EDITOR_Code_STOP();
            game.build_RunningScripts.Clear();
            game.build_ScriptEditor = this;
            game.Show();
            foreach (PolyEngine_Streaming.ExecutionOrderIdentity eo in PolyEngine_Streaming.Streaming_ExecutionOrderLoad(ss_ProjectName, true))
            {
                PolyEngine_SourceCode source = new PolyEngine_SourceCode();
                source.SOURCE_SetUp(ss_EngineWindow, this);
                game.build_RunningScripts.Add(source);
                source.SOURCE_Compile(eo.ScriptName == ss_ScriptName ? ExScriptText.Lines : PolyEngine_Streaming.Streaming_LoadScript(ss_ProjectName, eo.ScriptName));
            }
        }
    }
}
