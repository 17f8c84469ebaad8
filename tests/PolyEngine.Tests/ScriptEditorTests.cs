using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace PolyEngine.Tests
{
    /// <summary>
    /// Tests of the script editor: making and saving scripts, the execution order, and the block
    /// view kept in step with the script text.
    /// </summary>
    public class ScriptEditorTests
    {
        /// <summary>
        /// Searches the top items and one level of their drop-downs. An unknown text throws
        /// ArgumentException, so a renamed menu item fails loudly.
        /// </summary>
        static ToolStripItem Menu(PolyScript_Window editor, string text)
        {
            foreach (ToolStripItem item in editor.ExMenu.Items)
            {
                if (item.Text == text) return item;
                if (item is ToolStripMenuItem)
                    foreach (ToolStripItem sub in ((ToolStripMenuItem)item).DropDownItems)
                        if (sub.Text == text) return sub;
            }
            throw new ArgumentException(text);
        }

        /// <summary>
        /// A block's Name is its statement type, and only direct children of the editor are
        /// searched.
        /// </summary>
        static Control[] Blocks(PolyScript_Window editor, string type)
        {
            return editor.Controls.Cast<Control>().Where(c => c.Name == type).ToArray();
        }

        static void Click(Control c)
        {
            Ui.Call(c, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Newlines become "\n" and trailing empty lines are dropped, so expected text can be
        /// written in one form.
        /// </summary>
        static string Text(PolyScript_Window editor)
        {
            return editor.ExScriptText.Text.Replace(Environment.NewLine, "\n").TrimEnd('\n');
        }

        [Fact]
        public void ScriptsAreMadeOpenedAndSavedAndTheWizardCountsThem()
        {
            // A second project, so the count at the end covers only Demo's scripts.
            PolyEngine_Streaming.Streaming_CreateNewProject(new PolyEngine_Streaming.IO_ProjectConfigs("Other", false, "Percents"));
            PolyScript_Window editor = EngineTests.OpenEditor();
            Assert.Equal("Default", editor.ss_ScriptName);
            editor.ExScriptText.Lines = new[] { "Console-Out main;" };
            Ui.Shown.Clear();
            // The three New Script clicks get "bad-name", which is refused, then "Default", which
            // exists, then "Enemy". An OK follows each refusal.
            Ui.Answer("text:bad-name", "OK", "text:Default", "OK", "text:Enemy");
            for (int i = 0; i < 3; i++) Menu(editor, "New Script").PerformClick();
            Assert.Contains("not allowed", Ui.Shown[1]);
            Assert.Contains("already exists", Ui.Shown[3]);
            Assert.Equal("Enemy", editor.ss_ScriptName);
            Assert.Equal("", editor.ExScriptText.Text);
            // Making a script saves the one that was open.
            Assert.Equal(new[] { "Console-Out main;" }, PolyEngine_Streaming.Streaming_LoadScript("Demo", "Default"));

            editor.ExScriptText.Lines = new[] { "Console-Out enemy;" };
            // Saved before switching, so the text survives the move to Default and back.
            Menu(editor, "Save Script").PerformClick();
            editor.ExScripts.SelectedItem = "Default";
            Assert.Equal("Console-Out main;", editor.ExScriptText.Lines.First());
            editor.ExScripts.SelectedItem = "Enemy";
            Assert.Equal("Console-Out enemy;", editor.ExScriptText.Lines.First());
            Assert.Equal(new[] { "Default", "Enemy" }, editor.ExScripts.Items.Cast<string>());
            Assert.Equal(2, PolyEngine_Streaming.Streaming_GetProjectScripts("Demo").Length);
            editor.Hide();
        }

        [Fact]
        public void RunCompilesTheIncludedScriptsInExecutionOrder()
        {
            PolyScript_Window editor = EngineTests.OpenEditor();
            string dir = PolyEngine_Streaming.Streaming_GetProjectPath("Demo");
            PolyEngine_Streaming.Streaming_SaveScript("Demo", "Second", new[] { "Console-Out second;" });
            // Unused stays out of the execution order, so its output never appears.
            PolyEngine_Streaming.Streaming_SaveScript("Demo", "Unused", new[] { "Console-Out unused;" });
            editor.ExScriptText.Lines = new[]
            {
                "Console-Out gone;",
                "Console-Clear()",
                "int x 1",
                "string s hello world",
                "@x>+4*2;",
                "if @x > 5 then",
                "{",
                "Console-Out big @x;",
                "}",
                "else {",
                "Console-Out small;",
                "}",
                "for>0>4",
                "{",
                "@x>+1;",
                "}",
                "Console-Out after cycle @x;",
                "%Twice",
                "Substring s,0,5",
                "Console-Out @s;",
                "Replace s,hel,HEL",
                "Console-Out @s;",
                "FileStream-Create " + dir + ",out,txt",
                "FileStream-Write " + dir + ",out,txt,written",
                "string r none",
                "FileStream-Read " + dir + ",out,txt,r",
                "Console-Out read @r;",
                "#Done",
                "Console-Out skipped;",
                "",
                "-Twice",
                "Console-Out in function;",
                "",
                "-Done",
                "Console-Out done;",
            };
            // Second runs at index 0 and Default at index 1.
            PolyEngine_Streaming.Streaming_ExecutionOrderSave("Demo", new[]
            {
                new PolyEngine_Streaming.ExecutionOrderIdentity { ScriptName = "Second", ScriptInExecutionIncluded = true, ScriptIndexInExecution = 0 },
                new PolyEngine_Streaming.ExecutionOrderIdentity { ScriptName = "Default", ScriptInExecutionIncluded = true, ScriptIndexInExecution = 1 },
            });
            Ui.Shown.Clear();
            editor.SS_Run();
            Assert.Empty(Ui.Shown);
            // x starts at 1. "@x>+4*2;" works left to right, (1+4)*2 = 10, so "big 10". The four
            // turns of for>0>4 each add 1, giving 14. "%Twice" prints once and returns, and
            // "#Done" jumps to -Done, so "skipped" never prints. Substring 0,5 gives "hello", and
            // Replace gives "HELlo".
            string expected = "big 10\nafter cycle 14\nin function\nhello\nHELlo\nread written\ndone\n";
            Assert.Equal(expected, editor.ExConsoleOutput.Text.Replace(Environment.NewLine, "\n"));
            Assert.Equal("written", File.ReadAllText(dir + "/out.txt"));

            // Second runs first, and Console-Clear() of Default empties what it wrote.
            editor.ExScriptText.Lines = editor.ExScriptText.Lines.Skip(2).ToArray();
            // Skip(2) drops "gone" and Console-Clear(), so Second's line now stays ahead of
            // Default's.
            editor.ExConsoleOutput.Clear();
            editor.SS_Run();
            Assert.Equal("second\n" + expected, editor.ExConsoleOutput.Text.Replace(Environment.NewLine, "\n"));
            editor.Hide();
        }

        /// <summary>
        /// One line of each statement kind, then the function bodies. _ID_ is replaced by the
        /// condition block's id once it is known.
        /// </summary>
        const string everyKind =
            "int x 5\nfloat f 1.5\nstring s hello\nbool on True\nobject o box\n" +
            "Console-Out @x;\nConsole-Clear()\n@x>+1;\n" +
            "if @x > 3 then\n{\nConsole-Out big;\n}\nelse {\nConsole-Out small;\n}\n" +
            "%Foo\n#Foo\nSleep 10\nSubstring s,0,2\nReplace s,he,ha\n" +
            "FileStream-Create path,name,txt\nFileStream-Write path,name,txt,content\nFileStream-Delete path,name,txt\n" +
            "FileStream-Read path,name,txt,s\nFileStream-ImgRead path,name,png,o\n" +
            "CreateObject Panel,box,20,30,#255-0-0-,40,40\nRemoveObject o\nSetLocation o,1,2,1\nSetText o,hi\n" +
            "SetSize o,3,4\nSetColor o,1,2,3\nSetActive o,True\nSwitchImage o,face.png\nSetWindowSize 400,300\n" +
            "ClearEditor()\nTick 50\nStart()\nStop()\nDraw 1,2,3,#4-5-6-\nClearDraw()\n\n" +
            "-Update\nConsole-Out tick;\n\n" +
            "-ConditionTRUE_ID_\nConsole-Out big;\n\n-ConditionFALSE_ID_\nConsole-Out small;\n\n" +
            "-Foo\nConsole-Out foo;\n";

        [Fact]
        public void AVisualProjectOpensAsBlocksAndTextBlocksTextKeepsEveryStatement()
        {
            PolyScript_Window editor = EngineTests.OpenEditor(true);
            string source = everyKind.Replace("if @x > 3 then\n{\n%ConditionTRUE_ID_\n}\nelse {\n%ConditionFALSE_ID_\n}", "");
            PolyEngine_Streaming.Streaming_SaveScript("Demo", "Default", source.Split('\n'));
            Ui.Shown.Clear();
            editor.SS_OpenScript("Default");
            Assert.Single(Blocks(editor, "Condition"));
            Assert.Equal(2, Blocks(editor, "Console-Out").Count(b => b.Controls["FUNCTION"].Text.StartsWith("Condition")));
            string id = Blocks(editor, "Condition")[0].Controls["ID"].Text;

            // Refreshing rewrites the text from the blocks: the inline if body becomes calls to
            // ConditionTRUE_ and ConditionFALSE_ functions named with the block's id.
            editor.hexaGlobal_RefreshEditor();
            string text = Text(editor);
            Assert.Equal(everyKind.Replace("then\n{\nConsole-Out big;\n}\nelse {\nConsole-Out small;\n}", "then\n{\n%ConditionTRUE_ID_\n}\nelse {\n%ConditionFALSE_ID_\n}").Replace("_ID_", "_" + id + "_").TrimEnd('\n'), text);

            // Converting both ways must give back the same text.
            Menu(editor, "Text To Blocks").PerformClick();
            Menu(editor, "Blocks To Text").PerformClick();
            Assert.Equal(text, Text(editor));
            Assert.Empty(Ui.Shown);
            editor.Hide();
        }

        [Fact]
        public void APaletteBlockFollowsTheMouseUntilAClickPlacesIt()
        {
            PolyScript_Window editor = EngineTests.OpenEditor();
            editor.ExPalette.SelectedItem = "Console-Out";
            Control block = Blocks(editor, "Console-Out").Single();
            // A palette block is disabled until it is placed.
            Assert.False(block.Enabled);
            Ui.Call(editor, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 200, 300, 0));
            // The block trails the pointer by 4,4: a mouse at 200,300 puts it at 204,304.
            Assert.Equal(new System.Drawing.Point(204, 304), block.Location);
            Ui.Call(editor, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 200, 300, 0));
            Ui.Call(editor, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 0));
            Assert.True(block.Enabled);
            // After the click the block stays put, and further moves leave it.
            Assert.Equal(new System.Drawing.Point(204, 304), block.Location);
            Assert.Equal("Console-Out Text", Text(editor));
            editor.Hide();
        }

        /// <summary>
        /// One click on the editor places the selected palette block at 300,300.
        /// </summary>
        static void Place(PolyScript_Window editor, string type)
        {
            editor.ExPalette.SelectedItem = type;
            Ui.Call(editor, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
        }

        [Fact]
        public void APlacedBlockKeepsTheTextOfTheOpenScriptOnly()
        {
            PolyScript_Window editor = EngineTests.OpenEditor();
            // Typed text that was never turned into blocks.
            editor.ExScriptText.Lines = new[] { "Console-Out hi;" };
            Place(editor, "Console-Out");
            // Placing turns the typed line into a block too, so both lines survive as two blocks.
            Assert.Equal("Console-Out hi;\nConsole-Out Text", Text(editor));
            Assert.Equal(2, Blocks(editor, "Console-Out").Length);

            // Another script starts with none of these blocks.
            Ui.Answer("text:Enemy");
            Menu(editor, "New Script").PerformClick();
            Assert.Empty(Blocks(editor, "Console-Out"));
            editor.ExScriptText.Lines = new[] { "Console-Out Enemy runs;" };
            Menu(editor, "Save Script").PerformClick();
            Place(editor, "Console-Out");
            Assert.Equal("Console-Out Enemy runs;\nConsole-Out Text", Text(editor));
            editor.ExScripts.SelectedItem = "Default";
            // Switching back to Default shows none of Enemy's blocks.
            Assert.Empty(Blocks(editor, "Console-Out"));

            // A move on blocks older than the text rebuilds them from the text instead.
            Menu(editor, "Text To Blocks").PerformClick();
            editor.ExScriptText.AppendText(Environment.NewLine + "Console-Out c;");
            Grab(Blocks(editor, "Console-Out")[0]);
            Click(editor.ExUpdate);
            // The move to Update is not applied: the grabbed block stays in the main body, and
            // "c;" gets its own block.
            Assert.Equal("Console-Out hi;\nConsole-Out Text\nConsole-Out c;", Text(editor));
            Assert.Equal(3, Blocks(editor, "Console-Out").Length);
            editor.Hide();
        }

        /// <summary>
        /// The script is saved as Default and the same text is converted, so the file and the
        /// blocks agree.
        /// </summary>
        static PolyScript_Window Blocked(string script)
        {
            PolyScript_Window editor = EngineTests.OpenEditor();
            PolyEngine_Streaming.Streaming_SaveScript("Demo", "Default", script.Split('\n'));
            editor.ExScriptText.Text = script.Replace("\n", Environment.NewLine);
            editor.SS_ConvertToVisual();
            return editor;
        }

        static void Grab(Control block)
        {
            Click(block.Controls["GrabAssignator"]);
        }

        static void Choose(PolyScript_Window editor, string button)
        {
            // Choices exist only while the category panel is shown. Single fails on a missing or
            // doubled button.
            Assert.True(editor.ExCategoryPanel.Visible);
            editor.ExCategoryPanel.Controls[0].Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        [Fact]
        public void SwitchPlaceAndJoinMoveBlocksAndTheTextFollows()
        {
            PolyScript_Window editor = Blocked("Console-Out a;\nConsole-Out b;\n\n-Update\nConsole-Out c;\n");
            Control[] outs = Blocks(editor, "Console-Out");
            Grab(outs[0]);
            Click(outs[1]);
            // Two blocks of one kind offer only Switch Place and Close.
            Assert.Equal(new[] { "Switch Place", "Close" }, editor.ExCategoryPanel.Controls[0].Controls.Cast<Control>().Select(b => b.Text));
            Choose(editor, "Switch Place");
            // outs holds the blocks, not their positions, so outs[0] is still "a" after the swap.
            Assert.Equal("Console-Out b;\nConsole-Out a;\n\n-Update\nConsole-Out c;", Text(editor));

            Grab(outs[2]);
            Click(outs[0]);
            // Join moves c under a in the main body, and Update, now empty, drops out of the text.
            Choose(editor, "Join");
            Assert.Equal("Console-Out b;\nConsole-Out a;\nConsole-Out c;", Text(editor));
            // A choice releases the grab.
            Assert.Null(editor.ss_GrabbedElement);
            editor.Hide();
        }

        [Fact]
        public void DroppingOnAFunctionOrABranchMovesTheGrabbedBlock()
        {
            PolyScript_Window editor = Blocked("Console-Out a;\nif 1 = 1 then\n{\nConsole-Out yes;\n}\n\n-Foo\nConsole-Out foo;\n");
            Control a = Blocks(editor, "Console-Out").First(b => b.Controls["I"].Text == "a;");
            Control condition = Blocks(editor, "Condition").Single();
            string id = condition.Controls["ID"].Text;

            Grab(a);
            Click(editor.ExUpdate);
            // Dropping on ExUpdate moves the block into Update and makes that function.
            Assert.Equal("Update", a.Controls["FUNCTION"].Text);
            Assert.StartsWith("if 1 = 1 then", Text(editor));
            Assert.Contains("-Update\nConsole-Out a;\n", Text(editor));

            Grab(a);
            // A drop on a function block puts the grabbed block first in its body.
            Click(Blocks(editor, "Function").Single());
            Assert.Contains("-Foo\nConsole-Out a;\nConsole-Out foo;\n", Text(editor));

            Grab(a);
            // EFALSE takes the block into the ConditionFALSE_ function named with this condition's
            // id.
            Click(condition.Controls["EFALSE"]);
            Assert.Contains("-ConditionFALSE_" + id + "_\nConsole-Out a;\n", Text(editor));

            Grab(a);
            // ExStart puts the block back at the top of the main body. A drop shows no choice
            // panel.
            Click(editor.ExStart);
            Assert.StartsWith("Console-Out a;\nif 1 = 1 then\n{\n%ConditionTRUE_" + id + "_\n}\nelse {\n%ConditionFALSE_" + id + "_\n}\n\n", Text(editor));
            Assert.False(editor.ExCategoryPanel.Visible);
            editor.Hide();
        }

        [Fact]
        public void EveryConditionIsMovedOutToItsOwnBodies()
        {
            PolyScript_Window editor = Blocked("if 1 = 1 then\n{\nConsole-Out a;\n}\nif 2 = 2 then\n{\nConsole-Out b;\n}\nConsole-Out c;\n");
            string[] ids = Blocks(editor, "Condition").Select(c => c.Controls["ID"].Text).ToArray();
            Assert.Equal(2, ids.Length);
            // Each condition gets its own TRUE and FALSE functions after the main body, even an
            // empty else, in the order the conditions appear.
            Assert.Equal(("if 1 = 1 then\n{\n%ConditionTRUE_A_\n}\nelse {\n%ConditionFALSE_A_\n}\nif 2 = 2 then\n{\n%ConditionTRUE_B_\n}\nelse {\n%ConditionFALSE_B_\n}\nConsole-Out c;\n\n" +
                "\n-ConditionTRUE_A_\nConsole-Out a;\n\n-ConditionFALSE_A_\n\n\n-ConditionTRUE_B_\nConsole-Out b;\n\n-ConditionFALSE_B_").Replace("_A_", "_" + ids[0] + "_").Replace("_B_", "_" + ids[1] + "_"), Text(editor));
            editor.Hide();
        }

        [Fact]
        public void ACancelledColourPickerKeepsTheChannels()
        {
            PolyScript_Window editor = Blocked("CreateObject Panel,box,0,0,#10-20-30-,40,40\nSetColor o,1,2,3\nDraw 1,2,3,#4-5-6-\n");
            foreach (string type in new[] { "CreateObject", "SetColor", "Draw" })
            {
                Control block = Blocks(editor, type).Single();
                // All text boxes of the block are joined, so any changed channel fails the check.
                string before = string.Join(",", block.Controls.OfType<TextBox>().Select(t => t.Text));
                Ui.Answer("Cancel");
                Click(block.Controls["OBJCOLOR"]);
                Assert.Equal(before, string.Join(",", block.Controls.OfType<TextBox>().Select(t => t.Text)));
            }
            editor.Hide();
        }

        [Fact]
        public void MentionAndTheDoubleClickListsWriteIntoTheField()
        {
            PolyScript_Window editor = Blocked("int score 3\nConsole-Out total:;\nSleep 10\n");
            Control variable = Blocks(editor, "Int").Single();
            Control field = Blocks(editor, "Console-Out").Single().Controls["I"];
            Grab(variable);
            Click(field);
            Choose(editor, "Mention");
            ComboBox mention = (ComboBox)editor.ExCategoryPanel.Controls["C_MENTION"];
            mention.SelectedIndex = 1;
            // Mention appends to the field: index 1 adds "@score_Length;" after "total:;".
            Assert.Equal("total:;@score_Length;", field.Text);
            // A choice closes the panel.
            Assert.False(editor.ExCategoryPanel.Visible);
            Assert.Contains("Console-Out total:;@score_Length;", Text(editor));

            Control sleep = Blocks(editor, "Sleep").Single().Controls["I"];
            // Both lists opened leave two boxes, and the next panel removes both.
            Ui.Call(sleep, "OnDoubleClick", EventArgs.Empty);
            // Pressing both Stats buttons opens two lists at once.
            foreach (Button b in editor.ExCategoryPanel.Controls[0].Controls.OfType<Button>().Where(b => b.Text.EndsWith("Stats")).ToArray())
                b.PerformClick();
            Assert.Equal(2, editor.ExCategoryPanel.Controls.Find("C_MENTION", false).Length);
            // The next double click clears both lists before building its panel.
            Ui.Call(sleep, "OnDoubleClick", EventArgs.Empty);
            Assert.Empty(editor.ExCategoryPanel.Controls.Find("C_MENTION", false));
            Assert.Equal(new[] { "Extended Stats", "Flexible Stats", "Close" }, editor.ExCategoryPanel.Controls[0].Controls.Cast<Control>().Select(b => b.Text));
            Choose(editor, "Extended Stats");
            ((ComboBox)editor.ExCategoryPanel.Controls["C_MENTION"]).SelectedIndex = 7;
            // A stats choice replaces the field, so "10" becomes "$Random(MIN,MAX)".
            Assert.Equal("$Random(MIN,MAX)", sleep.Text);
            Assert.Contains("Sleep $Random(MIN,MAX)", Text(editor));

            Ui.Call(sleep, "OnDoubleClick", EventArgs.Empty);
            Choose(editor, "Flexible Stats");
            ((ComboBox)editor.ExCategoryPanel.Controls["C_MENTION"]).SelectedIndex = 4;
            Assert.Equal("KeyEvent()", sleep.Text);
            editor.Hide();
        }

        [Fact]
        public void AComboChangeRewritesTheText()
        {
            PolyScript_Window editor = Blocked("int x 1\n@x>+2;\n");
            ComboBox op = (ComboBox)Blocks(editor, "Operators").Single().Controls["OPERATOR"];
            // Index 2 is "*", so "@x>+2;" becomes "@x>*2;" and the text follows at once.
            op.SelectedIndex = 2;
            Assert.Equal("int x 1\n@x>*2;", Text(editor));
            editor.Hide();
        }

        [Fact]
        public void TheOrderDialogOfTheEditorDecidesTheNextRun()
        {
            PolyScript_Window editor = EngineTests.OpenEditor();
            editor.ExScriptText.Lines = new[] { "Console-Out default;" };
            foreach (string s in new[] { "A", "B" })
                PolyEngine_Streaming.Streaming_SaveScript("Demo", s, new[] { "Console-Out " + s + ";" });
            Ui.Use(f =>
            {
                CheckedListBox available = Ui.Field<CheckedListBox>(f, "exAvailableScripts");
                ListBox execution = Ui.Field<ListBox>(f, "exExecutionList");
                available.SetItemChecked(0, true);
                available.SelectedIndex = 0;
                available.SetItemChecked(1, true);
                available.SelectedIndex = 1;
                // Checked scripts are listed after Default in the order they are checked.
                Assert.Equal(new[] { "Default", "A", "B" }, execution.Items.Cast<string>());
                // Dragging A onto B swaps them.
                System.Drawing.Rectangle from = execution.GetItemRectangle(1), to = execution.GetItemRectangle(2);
                // Pressing on row 1 and releasing on row 2 swaps the two rows.
                Ui.Call(execution, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X + 2, from.Y + 2, 0));
                execution.SelectedIndex = 2;
                Ui.Call(execution, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X + 2, to.Y + 2, 0));
                Assert.Equal(new[] { "Default", "B", "A" }, execution.Items.Cast<string>());
                f.Close();
            });
            // The dialog opens from the menu, and the order it leaves decides the next run.
            Menu(editor, "Execution Order").PerformClick();
            editor.SS_Run();
            // Default runs first, then B and A in their swapped order.
            Assert.Equal("default\nB\nA\n", editor.ExConsoleOutput.Text.Replace(Environment.NewLine, "\n"));
            editor.Hide();
        }
    }
}
