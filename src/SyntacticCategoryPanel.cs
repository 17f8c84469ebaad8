/*
 * Shows a small pop-up menu of buttons for one editor element that has been dropped onto, or
 * double-clicked on, another element, and carries out the chosen edit.
 * hexaSyntacticCategories_GenerateCorrectPanel is the entry point. For function targets and
 * condition branches it rewrites the grabbed element's FUNCTION text directly and shows no menu.
 * Otherwise it rebuilds the button list, wires each button to one of the private actions, and
 * shows the panel at the target's location. The actions either swap or copy the FUNCTION text of
 * two elements and refresh the editor through senderSource, or open a combo box whose choice is
 * written into the target control. Every action hides the panel when done.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace PolyEngine
{

    public partial class SyntacticCategoryPanel : UserControl
    {

        public SyntacticCategoryPanel()
        {
            // The designer fills flowLayoutPanel1 with one placeholder button, which stays until
            // the first menu is built in the last branch of
            // hexaSyntacticCategories_GenerateCorrectPanel.
            InitializeComponent();
        }

        /// <summary>
        /// Creates one menu button and returns it so the caller can attach its Click handler.
        /// Because flowLayoutPanel1 flows TopDown without wrapping, the order of calls to this
        /// method is the top-to-bottom order of the menu.
        /// </summary>
        public Button hexaSyntacticCategories_ReturnButton(string text)
        {
            Button newButton = new Button();

            // The 7-point size, the 100×20 size and the margin match the designer's placeholder
            // button, so generated buttons line up with it; the font family comes from
            // PolyScript_ElementManager.hexaElements_GlobalFont.
            newButton.Font = new Font(PolyScript_ElementManager.hexaElements_GlobalFont, 7);
            newButton.Size = new Size(100, 20);
            newButton.Margin = new Padding(3,0,3,3);
            newButton.Text= text;

            flowLayoutPanel1.Controls.Add(newButton);

            return newButton;
        }

        /// <summary>
        /// Exchanges two elements in the editor: their ORDER and FUNCTION texts, their position in
        /// the parent's child collection and their locations, then asks the owning window to
        /// redraw.
        /// </summary>
        private void hexaSyntacticCategories_SwitchPlace(System.Windows.Forms.Control c1Grabbed, System.Windows.Forms.Control c2Drop)
        {
            // ORDER is swapped only when both elements have a child named ORDER; if either lacks
            // one, the ORDER texts stay as they were.
            if (c2Drop.Controls["ORDER"] != null && c1Grabbed.Controls["ORDER"] != null)
            {
                string _ORIGINAL_C1_ORDER = c1Grabbed.Controls["ORDER"].Text;

                c1Grabbed.Controls["ORDER"].Text = c2Drop.Controls["ORDER"].Text;
                c2Drop.Controls["ORDER"].Text = _ORIGINAL_C1_ORDER;
            }

            // Both elements must have a FUNCTION child, because the keyed Controls indexer returns
            // null for a missing name and reading Text from it throws.
            string _ORIGINAL_C1 = c1Grabbed.Controls["FUNCTION"].Text;
            string _ORIGINAL_C2 = c2Drop.Controls["FUNCTION"].Text;

            c1Grabbed.Controls["FUNCTION"].Text = _ORIGINAL_C2;
            c2Drop.Controls["FUNCTION"].Text = _ORIGINAL_C1;


            // Both locations are saved before anything moves, so each control can take the other's
            // original point.
            System.Drawing.Point _Before = c1Grabbed.Location;
            System.Drawing.Point _After = c2Drop.Location;

            // c2Drop is looked up in c1Grabbed's parent, so both controls must share that parent.
            // Each then receives the other's index: with the grabbed element at 2 and the drop
            // target at 5, the target moves to 2 and the grabbed element ends at 5. The controls
            // in between return to their old indexes.
            int c1Index = c1Grabbed.Parent.Controls.GetChildIndex(c2Drop);
            int c2Index = c1Grabbed.Parent.Controls.GetChildIndex(c1Grabbed);

            c1Grabbed.Parent.Controls.SetChildIndex(c2Drop, c2Index);
            c1Grabbed.Parent.Controls.SetChildIndex(c1Grabbed, c1Index);

            c1Grabbed.Location = _After;
            c2Drop.Location = _Before;

            // senderSource must be assigned before any menu action runs, since every action that
            // edits elements calls back into it here.
            this.senderSource.hexaGlobal_RefreshEditor();
        }

        /// <summary>
        /// Makes the grabbed element take the drop target's FUNCTION text, leaving the target
        /// unchanged. The button that calls this appears only when the two texts differ.
        /// </summary>
        private void hexaSyntacticCategories_Join(System.Windows.Forms.Control c1Grabbed, System.Windows.Forms.Control c2Drop)
        {
            c1Grabbed.Controls["FUNCTION"].Text = c2Drop.Controls["FUNCTION"].Text;

            this.senderSource.hexaGlobal_RefreshEditor();
        }

        /// <summary>
        /// Covers the clicked button with a combo box of expressions built from the grabbed
        /// element's name, and writes the one the user picks into c2Drop.
        /// </summary>
        private void hexaSyntacticCategories_MentionExtension(System.Windows.Forms.Control bInstance, System.Windows.Forms.Control c1GrabbedControlRoot, string c1GrabbedControlName, System.Windows.Forms.Control c2Drop, bool replace = false, bool addStartingMark = false, bool addEndingMark = false)
        {
            ComboBox _cbox = new ComboBox();

            // The box takes the button's position and width, so it appears in the button's place.
            _cbox.Location = bInstance.Location;
            _cbox.Size = new Size(bInstance.Width, _cbox.Height);
            _cbox.Name = "C_MENTION";

            // The box goes into the panel's own Controls rather than the flow panel, so it does
            // not join the button list, and BringToFront draws it above the button. Its name
            // C_MENTION lets hexaSyntacticCategories_GenerateCorrectPanel find and dispose it when
            // the menu is rebuilt.
            this.Controls.Add(_cbox);
            _cbox.BringToFront();

            string _EndingMark = "";
            string _StartingMark = "";
            if (addEndingMark) _EndingMark = ";";
            if (addStartingMark) _StartingMark = "@";
            // Each item is the element's name text plus an optional suffix, wrapped in the
            // optional marks. For a name "speed" with both marks on, the second item is
            // "@speed_Length;".
            _cbox.Items.AddRange(new object[] { _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_Length" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_Abs" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_IsNum" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_IsNumF" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_ToInt" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_ToFloat" + _EndingMark});


            // The comparison is case-insensitive, so a root named "Object" also gets the thirteen
            // extra property items.
            if (c1GrabbedControlRoot.Name.ToLower() == "object")
            {
                _cbox.Items.AddRange(new object[] {_StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_Name" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_Text" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_Value" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_Width" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_Height" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_LocationX" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_LocationY" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_CLocationX" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_CLocationY" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_Exists" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_ColorR" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_ColorG" + _EndingMark,
                                                _StartingMark + c1GrabbedControlRoot.Controls[c1GrabbedControlName].Text + "_ColorB" + _EndingMark});
            }

            // The first item is selected before any handler is attached, so this initial selection
            // writes nothing into c2Drop.
            _cbox.SelectedIndex = 0;

            // With replace set, the choice overwrites c2Drop's text; otherwise it is appended to
            // what is already there.
            if (replace)
            {
                _cbox.SelectedValueChanged += delegate (object a, EventArgs b) {
                    c2Drop.Text = _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                };

                // Any key press writes the currently selected item and hides the panel, so the
                // keyboard gives a choice without a mouse selection.
                _cbox.KeyPress += delegate (object a, KeyPressEventArgs b) {
                    c2Drop.Text = _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                }; 
            } else
            {
                _cbox.SelectedValueChanged += delegate (object a, EventArgs b) {
                    c2Drop.Text += _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                };

                _cbox.KeyPress += delegate (object a, KeyPressEventArgs b) {
                    c2Drop.Text += _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false; 
                };
            }

            // Focus goes to the new box so that key presses reach the KeyPress handler above.
            _cbox.Focus();
        }

        /// <summary>
        /// Works like hexaSyntacticCategories_MentionExtension, but offers a fixed list of "$"
        /// function templates instead of expressions built from a name.
        /// </summary>
        private void hexaSyntacticCategories_FlexibleExtendedStatementsExtension(System.Windows.Forms.Control bInstance, System.Windows.Forms.Control c2Drop, bool replace = false, bool addEndingMark = false)
        {
            ComboBox _cbox = new ComboBox();

            _cbox.Location = bInstance.Location;
            _cbox.Size = new Size(bInstance.Width, _cbox.Height);
            _cbox.Name = "C_MENTION";

            this.Controls.Add(_cbox);
            _cbox.BringToFront();

            string _EndingMark = "";
            if (addEndingMark) _EndingMark = ";";
            // Only the ending mark is applied here; templates never get the "@" starting mark.
            // Placeholders such as VAR, MIN and MAX are inserted as literal text.
            _cbox.Items.AddRange(new object[] {"$PI()" + _EndingMark,
                                               "$Sin(VAR)" + _EndingMark,
                                               "$Cos(VAR)" + _EndingMark,
                                               "$Tan(VAR)" + _EndingMark,
                                               "$Round(VAR)" + _EndingMark,
                                               "$Clamp(VAR,MIN,MAX)" + _EndingMark,
                                               "$Lerp(A,B,T)" + _EndingMark,
                                               "$Random(MIN,MAX)" + _EndingMark,
                                               "$Overlap(VAR1,VAR2)" + _EndingMark});
            
            _cbox.SelectedIndex = 0;

            if (replace)
            {
                _cbox.SelectedValueChanged += delegate (object a, EventArgs b) {
                    c2Drop.Text = _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                };

                _cbox.KeyPress += delegate (object a, KeyPressEventArgs b) {
                    c2Drop.Text = _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                };
            } else
            {
                _cbox.SelectedValueChanged += delegate (object a, EventArgs b) {
                    c2Drop.Text += _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                };

                _cbox.KeyPress += delegate (object a, KeyPressEventArgs b) {
                    c2Drop.Text += _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                };
            }
            
            _cbox.Focus();
        }

        /// <summary>
        /// Same mechanism as the extended list, offering fixed call texts without the "$" prefix.
        /// </summary>
        private void hexaSyntacticCategories_FlexibleStatementsExtension(System.Windows.Forms.Control bInstance, System.Windows.Forms.Control c2Drop, bool replace = false, bool addEndingMark = false)
        {
            ComboBox _cbox = new ComboBox();

            _cbox.Location = bInstance.Location;
            _cbox.Size = new Size(bInstance.Width, _cbox.Height);
            _cbox.Name = "C_MENTION";

            this.Controls.Add(_cbox);
            _cbox.BringToFront();

            string _EndingMark = "";
            if (addEndingMark) _EndingMark = ";";
            _cbox.Items.AddRange(new object[] {"WindowWidth()" + _EndingMark,
                                                "WindowHeight()" + _EndingMark,
                                                "CursorX()" + _EndingMark,
                                                "CursorY()" + _EndingMark,
                                                "KeyEvent()" + _EndingMark ,
                                                "MouseDown()" + _EndingMark,
                                                "MouseDownR()" + _EndingMark,
                                                "MouseOver()" + _EndingMark,
                                                "AppPath()" + _EndingMark});

            _cbox.SelectedIndex = 0;

            if (replace)
            {
                _cbox.SelectedValueChanged += delegate (object a, EventArgs b) {
                    c2Drop.Text = _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                };

                _cbox.KeyPress += delegate (object a, KeyPressEventArgs b) {
                    c2Drop.Text = _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                };
            }
            else
            {
                _cbox.SelectedValueChanged += delegate (object a, EventArgs b) {
                    c2Drop.Text += _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                };

                _cbox.KeyPress += delegate (object a, KeyPressEventArgs b) {
                    c2Drop.Text += _cbox.GetItemText(_cbox.SelectedItem);
                    this.Visible = false;
                };
            }


            _cbox.Focus();
        }

        /// <summary>
        /// Decides what dropping or double-clicking hs_GrabbedElement onto elementOntoDropRoot
        /// does. elementOntoDropCurrent is the child actually under the pointer. Only the last
        /// branch builds and shows the menu.
        /// </summary>
        public void hexaSyntacticCategories_GenerateCorrectPanel(System.Windows.Forms.Control hs_GrabbedElement, System.Windows.Forms.Control elementOntoDropRoot, System.Windows.Forms.Control elementOntoDropCurrent, bool doubleClicked = false)
        {
            // The root's Tag must be set, since ToString is called on it here.
            string _RootTag = elementOntoDropRoot.Tag.ToString();

            // Dropping onto a function block binds the grabbed element to that function at once,
            // with no menu.
            if (_RootTag == "FUNCT")
            {
                // Blocks named START and UPDATE map to the fixed texts "Start" and "Update"; any
                // other function block supplies the text of its FUNCTNAME child.
                if (elementOntoDropRoot.Name != "START" && elementOntoDropRoot.Name != "UPDATE") hs_GrabbedElement.Controls["FUNCTION"].Text = elementOntoDropRoot.Controls["FUNCTNAME"].Text;
                else if (elementOntoDropRoot.Name == "START") hs_GrabbedElement.Controls["FUNCTION"].Text = "Start";
                else if (elementOntoDropRoot.Name == "UPDATE") hs_GrabbedElement.Controls["FUNCTION"].Text = "Update";
            } else if (elementOntoDropRoot.Name.ToLower() == PolyScript_ElementManager.hexaElements_ConditionMacro.ToLower() && (elementOntoDropCurrent.Name.ToLower().Contains("true") || elementOntoDropCurrent.Name.ToLower().Contains("false")))
            {
                // A drop onto a condition's true or false part binds the element to that branch.
                // For a condition whose ID text is "4", the true part gives "ConditionTRUE_4_".
                // When a name contains "true", the true branch wins.
                if (elementOntoDropCurrent.Name.ToLower().Contains("true")) hs_GrabbedElement.Controls["FUNCTION"].Text = "ConditionTRUE_" + elementOntoDropRoot.Controls["ID"].Text + "_";
                else hs_GrabbedElement.Controls["FUNCTION"].Text = "ConditionFALSE_" + elementOntoDropRoot.Controls["ID"].Text + "_";
            } else
            {
                // This clears the designer's placeholder button as well, so the panel shows only
                // the buttons added below. The old buttons are disposed, not only removed.
                Control[] oldButtons = this.flowLayoutPanel1.Controls.Cast<Control>().ToArray();
                this.flowLayoutPanel1.Controls.Clear();
                foreach (Control oldButton in oldButtons) oldButton.Dispose();

                // Every leftover C_MENTION box is disposed, which also removes it.
                while (this.Controls.Find("C_MENTION", false).Length != 0) this.Controls.Find("C_MENTION", false)[0].Dispose();

                // Switch Place and Join are offered only for a drag-and-drop, not for a
                // double-click.
                if (!doubleClicked)
                {
                    Button bSwitchPlace = hexaSyntacticCategories_ReturnButton("Switch Place");
                    bSwitchPlace.Click += delegate (object a, EventArgs b) {
                        hexaSyntacticCategories_SwitchPlace(hs_GrabbedElement, elementOntoDropRoot);
                        this.Visible = false;
                    };

                    // Join is left out when both FUNCTION texts already match, since it would
                    // change nothing.
                    if (hs_GrabbedElement.Controls["FUNCTION"].Text != elementOntoDropRoot.Controls["FUNCTION"].Text)
                    {
                        Button bJoin = hexaSyntacticCategories_ReturnButton("Join");
                        bJoin.Click += delegate (object a, EventArgs b) {
                            hexaSyntacticCategories_Join(hs_GrabbedElement, elementOntoDropRoot);
                            this.Visible = false;
                        };
                    }
                }

                // These three flags are captured by the button handlers below and passed on to the
                // combo-box actions.
                bool _Replace = false;
                bool _AddEndingMark = false;
                bool _AddStartingMark = false;

                // The ";" ending mark is used for Console and SetText targets, and for a
                // FileStream target only when the input under the pointer is its third text box.
                if (elementOntoDropRoot.Name.Contains("Console") || elementOntoDropRoot.Name.Contains("SetText") || (elementOntoDropRoot.Name.Contains("FileStream") && elementOntoDropCurrent.Name == PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"))
                {
                    _AddEndingMark = true;
                }
                // The "@" starting mark covers a wider set: Console, SetText, FileStream, Sleep,
                // any root whose Tag contains VAR, and any current control whose name contains
                // OBJNAME.
                if (elementOntoDropRoot.Name.Contains("Console") || elementOntoDropRoot.Tag.ToString().Contains("VAR") || elementOntoDropCurrent.Name.Contains("OBJNAME") || elementOntoDropRoot.Name.Contains("Sleep") || elementOntoDropRoot.Name.Contains("SetText") || elementOntoDropRoot.Name.Contains("FileStream"))
                {
                    _AddStartingMark = true;
                }
                // Console and SetText targets always append; every other target replaces, except
                // the FileStream case below.
                if (!elementOntoDropRoot.Name.Contains("Console") && !elementOntoDropRoot.Name.Contains("SetText"))
                    _Replace = true;
                // The third text box of a FileStream target appends instead of replacing, matching
                // the ending-mark rule above.
                if (elementOntoDropRoot.Name.Contains("FileStream") && elementOntoDropCurrent.Name == PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3")
                    _Replace = false;

                // Mention is offered only when a drop lands on a TextBox and the grabbed element's
                // Tag is the string "VAR". A null or non-string Tag matches no case and adds
                // nothing.
                if (!doubleClicked && elementOntoDropCurrent.GetType() == typeof(TextBox))
                {
                    switch (hs_GrabbedElement.Tag as string)
                    {
                        case "VAR":
                                Button bMentionVAR = hexaSyntacticCategories_ReturnButton("Mention");
                                bMentionVAR.Click += delegate (object a, EventArgs b) {
                                    hexaSyntacticCategories_MentionExtension(bMentionVAR, hs_GrabbedElement, "VARNAME", elementOntoDropCurrent, _Replace, _AddStartingMark, _AddEndingMark);
                                };
                            break;
                    }
                }

                // A double-click offers the two template lists instead of the drag actions.
                if (doubleClicked)
                {
                    Button bFlexStats = hexaSyntacticCategories_ReturnButton("Extended Stats");
                    bFlexStats.Click += delegate (object a, EventArgs b) {
                        hexaSyntacticCategories_FlexibleExtendedStatementsExtension(bFlexStats, elementOntoDropCurrent, _Replace, _AddEndingMark);
                    };

                    Button bStats = hexaSyntacticCategories_ReturnButton("Flexible Stats");
                    bStats.Click += delegate (object a, EventArgs b) {
                        hexaSyntacticCategories_FlexibleStatementsExtension(bStats, elementOntoDropCurrent, _Replace, _AddEndingMark);
                    };
                }

                // Close is added last, so it is always the bottom button.
                Button bExit = hexaSyntacticCategories_ReturnButton("Close");
                bExit.Click += delegate (object a, EventArgs b) {
                    this.Visible = false;
                };

                // The panel takes the root element's Location value and becomes visible with the
                // freshly built buttons.
                this.Location = elementOntoDropRoot.Location;

                this.Visible = true;

            }
        }

    }
}
