/*
 * Builds the Windows Forms controls that make up one script block in a visual editor, along with
 * small factory helpers that lay out the block's children. hexaExternal_CreateEditorElement
 * creates a Panel and adds a hidden ID text box, plus an optional bottom grab strip, a hidden
 * function name and an order number. It then switches on the type string to add labels, inputs,
 * combo boxes, buttons and panels. Each helper adds its control to the parent and places it just
 * below an anchor control, so children form a chain and must be built in order, after the block
 * has its final width. Clicks, double clicks and combo changes call back into the
 * PolyScript_Window, and children are later found by the Name strings held in the macro fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PolyEngine
{
    /// <summary>
    /// Every member is static, so the class holds no per-editor state: the Random, the default
    /// sizes and the macro strings are shared by every window that builds blocks.
    /// </summary>
    class PolyScript_ElementManager
    {
        /// <summary>
        /// Name strings given to child controls. WinForms looks children up by Name through
        /// Controls[name], so these values act as keys, and changing one changes which child a
        /// lookup by that name finds. The input macro is also combined with a digit suffix, giving
        /// names such as "I1", "I2" and "I3". It also gets an "L" prefix for the caption label over
        /// an input.
        /// </summary>
        public readonly static string hexaElements_IDMacro = "ID";
        public readonly static string hexaElements_MainElementNameMacro = "TYPE";
        public readonly static string hexaElements_TextBoxInputMacro = "I";
        public readonly static string hexaElements_FunctionNameMacro = "FUNCTNAME";
        public readonly static string hexaElements_VarNameMacro = "VARNAME";
        public readonly static string hexaElements_VarValueMacro = "VARVALUE";
        public readonly static string hexaElements_OperatorMacro = "OPERATOR";
        public readonly static string hexaElements_ConditionMacro = "CONDITION";

        /// <summary>
        /// Font family for every label, text box and combo box the helpers create. Only the size
        /// differs: 7 or 8 for labels, 9 for text boxes and 7 for combo boxes.
        /// </summary>
        public readonly static string hexaElements_GlobalFont = "Nirmala UI";
        public readonly static string[] hexaElements_AvailableFonts = { "Nirmala UI", "NSimSun", "Myriad Pro", "Lucida Console", "Calibri", "Arial", "Hobo Std", "Yu Gothic" };

        /// <summary>
        /// Base layout size in pixels. Its x, halved to 40, is the base width of half text boxes
        /// and half panels. Its y, 16, is the height of wide text boxes, wide buttons and combo
        /// boxes, and part of the Bool checkbox offset. The field is static and not readonly, so
        /// assigning it changes every block built afterwards.
        /// </summary>
        public static Vector2 hexaElements_DefaultElementSize = new Vector2(80, 16);
        /// <summary>
        /// Gap placed between a block's title label and the first control under it: no horizontal
        /// shift and 3 pixels down.
        /// </summary>
        public static Vector2 hexaElements_DefaultTitlePadding = new Vector2(0, 3);

        /// <summary>
        /// One shared generator serves every block, so IDs come from a single sequence instead of a
        /// new Random per call.
        /// </summary>
        public static Random idNumberRandomer = new Random();
        /// <summary>
        /// Returns a number from 0 to 99998, because the upper bound of Random.Next is exclusive.
        /// </summary>
        public static int hexaElements_GeneratedID()
        {
            return idNumberRandomer.Next(0, 99999);
        }

        /// <summary>
        /// Creates and returns the panel for one editor block. EditorSender is cast to
        /// PolyScript_Window, so any other control type throws InvalidCastException. type_ picks
        /// the child layout, and tag_ chooses between the variable layout ("VAR") and the statement
        /// layout. includeGrabber adds the grab strip, hidden function name and order number.
        /// select asks the window to select the new block at once.
        /// </summary>
        public static Control hexaExternal_CreateEditorElement(Control EditorSender, string type_, string tag_, Vector2 size_, bool includeGrabber = true, bool select = true)
        {
            // A width or height of zero or less in size_ is treated as "use the type's default" by
            // the checks below.
            int width = size_.x; int height = size_.y;

            PolyScript_Window workingWindow = (PolyScript_Window)EditorSender;
            Size size = new Size(width, height);
            // The default is fetched every time but applied only to a component that is zero or
            // less. If the default were 80 by 50, size_ (0, 40) would give a block 80 wide and 40
            // high.
            Size defaultSize = PolyScript_Utilities.Type_Manager.Getter_GetTypeSize(type_, tag_);
            if (width <= 0)
                size.Width = defaultSize.Width;
            if (height <= 0)
                size.Height = defaultSize.Height;
            // Copies the resolved size back into width and height so the panel is created with it.
            width = size.Width; height = size.Height;

            // Background Panel
            Panel block = new Panel();

            // Name carries the type string and Tag the tag string. The order count below reads Tag
            // back from other blocks on the editor.
            block.Name = type_;
            block.Tag = tag_;
            block.Size = new Size(width, height);
            block.BackColor = PolyEngine_StyleManager.styleElement_DefaultElementColor;
            // Starts disabled. It is enabled just below only when select is false; otherwise it
            // stays disabled after hexaINTERNAL_SelectElement(block, true) is called.
            block.Enabled = false;

            // A click selects the block with false and then drops the block onto itself. The label
            // helpers wire the same pair, so clicking a caption behaves like clicking the block.
            block.Click += new EventHandler((object a, EventArgs b) => { workingWindow.hexaINTERNAL_SelectElement(block, false); workingWindow.hexaINTERNAL_DropElement(block, block); });
            // Hover feedback: the panel takes the selection colour on enter and the element colour
            // on leave, whatever colour it had before.
            block.MouseEnter += new EventHandler((object a, EventArgs b) => { block.BackColor = PolyEngine_StyleManager.styleElement_DefaultSelectionColor; });
            block.MouseLeave += new EventHandler((object a, EventArgs b) => { block.BackColor = PolyEngine_StyleManager.styleElement_DefaultElementColor; });

            // The true flag here differs from the false passed by the click handlers, so immediate
            // selection and click selection reach the window as distinct calls.
            if (select)
                workingWindow.hexaINTERNAL_SelectElement(block, true);
            else
                block.Enabled = true;

            // Unique ID Generation
            TextBox ELEMENT_Input_UniqueID = new TextBox();
            // The ID lives in a hidden, disabled text box so it travels with the block as an
            // ordinary child and can be read back under the ID name.
            block.Controls.Add(ELEMENT_Input_UniqueID);

            ELEMENT_Input_UniqueID.Location = new Point(0, 0);
            ELEMENT_Input_UniqueID.Size = new Size(100, 20);
            ELEMENT_Input_UniqueID.SendToBack();

            ELEMENT_Input_UniqueID.Name = hexaElements_IDMacro;
            // The ID is the editor's current child count followed by the random number, joined as
            // text. With 7 controls on the editor and a draw of 402, it is "7402". The count is
            // taken before this block is added to the editor.
            ELEMENT_Input_UniqueID.Text = EditorSender.Controls.Count.ToString() + hexaElements_GeneratedID().ToString();
            ELEMENT_Input_UniqueID.Visible = false;
            ELEMENT_Input_UniqueID.Enabled = false;

            // Execution Init
            TextBox ELEMENT_Input_OrderNumber = null;

            if (includeGrabber)
            {
                // A strip 6 pixels high, docked to the bottom edge, so it spans the block width
                // and follows later size changes. It is tagged "VAR".
                Panel ELEMENT_Grabber = new Panel();
                block.Controls.Add(ELEMENT_Grabber);

                ELEMENT_Grabber.Name = "GrabAssignator";
                ELEMENT_Grabber.Tag = "VAR";
                ELEMENT_Grabber.Size = new Size(block.Width, 6);
                ELEMENT_Grabber.BackColor = PolyEngine_StyleManager.styleElement_DefaultGrabColor;
                ELEMENT_Grabber.Dock = DockStyle.Bottom;
                ELEMENT_Grabber.Location = new Point(0, block.Height - ELEMENT_Grabber.Height);

                // Clicking the strip hands the whole block to hexaINTERNAL_GrabElement, then
                // resets the strip colour, because the mouse-enter handler left it in the
                // selection colour.
                ELEMENT_Grabber.Click += new EventHandler((object a, EventArgs b) => {
                    workingWindow.hexaINTERNAL_GrabElement(block); ELEMENT_Grabber.BackColor = PolyEngine_StyleManager.styleElement_DefaultGrabColor;
                });
                ELEMENT_Grabber.MouseEnter += new EventHandler((object a, EventArgs b) => { ELEMENT_Grabber.BackColor = PolyEngine_StyleManager.styleElement_DefaultSelectionColor; });
                ELEMENT_Grabber.MouseLeave += new EventHandler((object a, EventArgs b) => { ELEMENT_Grabber.BackColor = PolyEngine_StyleManager.styleElement_DefaultGrabColor; });

                ELEMENT_Grabber.Enabled = true;
                // Brought to the front of the block's z-order so it is drawn over other children
                // along the bottom edge.
                ELEMENT_Grabber.BringToFront();

                // Hidden function-name box named "FUNCTION", defaulting to "Start". The order
                // count reads other blocks' copies of this box, so only blocks built with a
                // grabber take part in that count.
                TextBox ELEMENT_Input_FunctionName = new TextBox();
                block.Controls.Add(ELEMENT_Input_FunctionName);

                ELEMENT_Input_FunctionName.Location = new Point(0, 0);
                ELEMENT_Input_FunctionName.Size = new Size(100, 20);
                ELEMENT_Input_FunctionName.SendToBack();

                ELEMENT_Input_FunctionName.Name = "FUNCTION";
                ELEMENT_Input_FunctionName.Text = "Start";  // default for functions

                ELEMENT_Input_FunctionName.Visible = false;
                ELEMENT_Input_FunctionName.Enabled = false;

                // Only non-VAR blocks get an order number; variable blocks are neither numbered
                // nor counted.
                if (tag_ != "VAR")
                {
                    ELEMENT_Input_OrderNumber = new TextBox();
                    block.Controls.Add(ELEMENT_Input_OrderNumber);

                    ELEMENT_Input_OrderNumber.Enabled = false;
                    ELEMENT_Input_OrderNumber.Size = new Size(11, 5);
                    // Top-right corner: x is the block width minus the box width minus 2, and y is
                    // -2, so the box sits slightly above the top edge. A block 80 wide gives x 67.
                    // The box is moved again at the end, because the type switch may change the
                    // width.
                    ELEMENT_Input_OrderNumber.Location = new Point(block.Width - ELEMENT_Input_OrderNumber.Width - 2, -2);
                    ELEMENT_Input_OrderNumber.Font = new Font("Arial", 6.5f);
                    ELEMENT_Input_OrderNumber.BringToFront();

                    ELEMENT_Input_OrderNumber.Name = "ORDER";
                    // Counts the editor's other controls tagged "STAT" whose FUNCTION child reads
                    // "Start" or "Update". The new block shows that count, so with three such
                    // blocks already present it shows "3". The block itself is skipped, and
                    // controls without a FUNCTION child are ignored.
                    int statementAmount = 0;
                    foreach (Control ele in EditorSender.Controls)
                        if (ele != block && ele.Tag == "STAT" && ele.Controls["FUNCTION"] != null && (ele.Controls["FUNCTION"].Text == "Start" || ele.Controls["FUNCTION"].Text == "Update"))
                            statementAmount++;
                    ELEMENT_Input_OrderNumber.Text = statementAmount.ToString();
                }
            }

            // Variable layout: a lime type title, a VarName input just below it, then a value
            // control whose kind depends on the type.
            if (tag_ == "VAR")
            {
                // The cast holds because the wide-label helper always creates a Label.
                Label ELEMENT_Title_TypeIndicator = (Label)hexaInternal_CreateElement_SingleWideLabel(workingWindow, block, hexaElements_MainElementNameMacro, type_, Color.Lime, null, 8);

                TextBox ELEMENT_Input_VarName = (TextBox)hexaInternal_CreateElement_SingleWideTextbox(
                    workingWindow, block, hexaElements_VarNameMacro, "VarName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                );

                switch (type_)
                {
                    // A Bool value is a checkbox rather than text. It is still named VARVALUE, so
                    // lookups by that name find it whatever the variable type.
                    case "Bool":
                        CheckBox ELEMENT_Input_VarValue = new CheckBox();
                        block.Controls.Add(ELEMENT_Input_VarValue);

                        // y is the VarName box's y plus 16 plus 4. For example, it is 37 when
                        // VarName sits at 17. The x of 5 is fixed and does not follow VarName.
                        ELEMENT_Input_VarValue.Location = new Point(5, ELEMENT_Input_VarName.Location.Y + hexaElements_DefaultElementSize.y + 4);
                        ELEMENT_Input_VarValue.Checked = false;
                        ELEMENT_Input_VarValue.Text = "Enabled";

                        ELEMENT_Input_VarValue.Name = hexaElements_VarValueMacro;
                        break;
                    // Any other variable type gets a VARVALUE text box with "NULL".
                    default:
                        // The offset of -3 pulls the value box up 3 pixels, closer to the VarName
                        // box it hangs from.
                        hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_VarValueMacro, "NULL", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Input_VarName, new Vector2(0, -3)
                        );
                        break;
                }
            }

            else
            {
                // Statement layout: a light blue type title, then inputs chosen by type. A type
                // not listed in the switch gets only the title.
                Label ELEMENT_Title_TypeIndicator = (Label)hexaInternal_CreateElement_SingleWideLabel(workingWindow, block, hexaElements_MainElementNameMacro, type_, Color.LightBlue, null, 8);

                switch (type_)
                {
                    // Console
                    case "Console-Out":
                        // One input named "I", placed under the title with the standard padding.
                        hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "Text", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        break;
                    case "Console-Clear":
                        // No inputs, so the block becomes 25 pixels shorter and 10 wider.
                        block.Height -= 25; block.Width += 10;
                        break;
                    // Misc
                    case "Substring":
                        // Extra height is added first to make room for a second row. The variable
                        // name goes in I3 under the title. The Index caption and its I1 box sit on
                        // the left, and the Length caption and its I2 box sit on the right, each
                        // box under its own caption. Defaults are 0 and 2.
                        block.Height += 25;
                        Control pr3 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "3", "VarName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        Control pr4 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "1", "Index", Color.Red, VectorDirection.Left, pr3);
                        // sizeOffset (2, 0) makes the box 42 pixels wide (40 + 2) and as tall as
                        // the caption above it.
                        Control pr5 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "0", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, pr4, new Vector2(2, 0));
                        // A right caption aligns its right edge with the right edge of the I3 box,
                        // mirroring the left caption.
                        Control pr6 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "2", "Length", Color.Lime, VectorDirection.Right, pr3);
                        Control pr7 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "2", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Right, pr6, new Vector2(2, 0));
                        break;
                    // Same arrangement as Substring: From in I1, To in I2 and the name in I3.
                    case "Replace":
                        block.Height += 25;
                        Control ex3 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "3", "VarName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        Control ex4 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "1", "From", Color.Red, VectorDirection.Left, ex3);
                        Control ex5 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "0", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, ex4, new Vector2(2, 0));
                        Control ex6 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "2", "To", Color.Lime, VectorDirection.Right, ex3);
                        Control ex7 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "2", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Right, ex6, new Vector2(2, 0));
                        break;
                    // Width is increased before any child exists, because wide text boxes read
                    // parent.Width only once, when created. Growing the block afterwards would
                    // leave them at the old width. The path goes in I, the file name in I1 and the
                    // extension in I2, each under a left-aligned caption.
                    case "FileStream-Create":
                        block.Height += 70;
                        block.Width += 30;

                        Control fw3 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "Path", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        Control fw4 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileName", "File Name", Color.LightGoldenrodYellow, VectorDirection.Left, fw3);
                        // Attached to the caption with no offset, so the box starts at the
                        // caption's x directly below it, and stretches to the block's matching
                        // right margin.
                        Control fw5 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), fw4);
                        Control fw6 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileExt", "File Extension", Color.LightGoldenrodYellow, VectorDirection.Left, fw5);
                        Control fw7 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), fw6);
                        break;
                    // Same as Create, plus a third caption and box for the content in I3, hence
                    // 100 extra pixels of height instead of 70.
                    case "FileStream-Write":
                        block.Height += 100;
                        block.Width += 30;

                        Control fx3 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "Path", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        Control fx4 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileName", "File Name", Color.LightGoldenrodYellow, VectorDirection.Left, fx3);
                        Control fx5 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), fx4);
                        Control fx6 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileExt", "File Extension", Color.LightGoldenrodYellow, VectorDirection.Left, fx5);
                        Control fx7 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), fx6);
                        Control fx8 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileCont", "File Content", Color.LightGoldenrodYellow, VectorDirection.Left, fx7);
                        Control fx9 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "3", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), fx8);
                        break;
                    // Same inputs as Create: path in I, name in I1, extension in I2.
                    case "FileStream-Delete":
                        block.Height += 70;
                        block.Width += 30;

                        Control fy3 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "Path", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        Control fy4 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileName", "File Name", Color.LightGoldenrodYellow, VectorDirection.Left, fy3);
                        Control fy5 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), fy4);
                        Control fy6 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileExt", "File Extension", Color.LightGoldenrodYellow, VectorDirection.Left, fy5);
                        Control fy7 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), fy6);
                        break;
                    // Same as Write, except the I3 box sits under a caption naming a string
                    // variable to receive output.
                    case "FileStream-Read":
                        block.Height += 100;
                        block.Width += 30;

                        Control fz3 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "Path", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        Control fz4 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileName", "File Name", Color.LightGoldenrodYellow, VectorDirection.Left, fz3);
                        Control fz5 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), fz4);
                        Control fz6 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileExt", "File Extension", Color.LightGoldenrodYellow, VectorDirection.Left, fz5);
                        Control fz7 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), fz6);
                        Control fz8 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileCont", "Output To String Variable", Color.LightGoldenrodYellow, VectorDirection.Left, fz7);
                        Control fz9 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "3", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), fz8);
                        break;
                    // Same layout as Read, with the I3 box under a caption naming an object
                    // variable.
                    case "FileStream-ImgRead":
                        block.Height += 100;
                        block.Width += 30;

                        Control ga3 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "Path", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        Control ga4 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileName", "File Name", Color.LightGoldenrodYellow, VectorDirection.Left, ga3);
                        Control ga5 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ga4);
                        Control ga6 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileExt", "File Extension", Color.LightGoldenrodYellow, VectorDirection.Left, ga5);
                        Control ga7 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ga6);
                        Control ga8 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LabelFileCont", "Output To Object Variable", Color.LightGoldenrodYellow, VectorDirection.Left, ga7);
                        Control ga9 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "3", "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ga8);
                        break;
                    case "Sleep":
                        hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "500", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        break;
                    // Math & Logic
                    case "Operators":
                        // The OPERATOR combo sits under the title and starts on its first item, "+
                        // Addition".
                        Control ELEMENT_Combobox_Operators = hexaInternal_CreateElement_SingleWideComboBox(
                            workingWindow, block, hexaElements_OperatorMacro, PolyEngine_StyleManager.styleElementText_DefaultColor, new string[] { "+ Addition", "- Subtraction", "* Multiplication", "/ Division", "= Equation" }, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                        );
                        // I1 and I2 go under the combo, left and right. sizeOffset (6, 0) makes
                        // each box 46 pixels wide and as tall as the combo, and attachOffset (0,
                        // 2) adds a 2-pixel gap.
                        hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "Input1", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, ELEMENT_Combobox_Operators, new Vector2(6, 0), new Vector2(0,2)
                        );
                        hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "Input2", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Right, ELEMENT_Combobox_Operators, new Vector2(6, 0), new Vector2(0, 2)
                        );
                        break;
                    case "Condition":
                        // The CONDITION combo starts on its first entry. Inputs under it are 53
                        // pixels wide (40 + 13).
                        Control ELEMENT_Combobox_Condition = hexaInternal_CreateElement_SingleWideComboBox(
                            workingWindow, block, hexaElements_ConditionMacro, PolyEngine_StyleManager.styleElementText_DefaultColor, new string[] { "= Equal", "!= Not Equal", "> Greater", "< Less", ")= Greater or Equal", "(= Less or Equal", "1 Is True", "0 Is False" }, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                        );
                        Control ELEMENT_Input_ConditionInput1 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "Input1", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, ELEMENT_Combobox_Condition, new Vector2(13, 0), new Vector2(0, 2)
                        );
                        Control ELEMENT_Input_ConditionInput2 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "Input2", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Right, ELEMENT_Combobox_Condition, new Vector2(13, 0), new Vector2(0, 2)
                        );
                        // attachOffset_ (0, -2) pulls the False caption 2 pixels up toward the
                        // left input.
                        Control ELEMENT_Title_False = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LFalse", "False", Color.Red, VectorDirection.Left, ELEMENT_Input_ConditionInput1, attachOffset_: new Vector2(0,-2)
                        );
                        // EFALSE is a red panel 48 pixels wide (40 + 8) under the False caption.
                        // Clicks on it are reported through hexaINTERNAL_DropElement with the
                        // panel as target.
                        Control ELEMENT_Condition_False = hexaInternal_CreateElement_SingleHalfPanel(
                            workingWindow, block, "EFALSE", Color.Red, VectorDirection.Left, ELEMENT_Title_False, new Vector2(8,0)
                        );

                        // Hover colours for the branch panel. Leave restores the exact colour
                        // passed at creation, so the two values must change together.
                        ELEMENT_Condition_False.MouseEnter += new EventHandler((object a, EventArgs b) => { ELEMENT_Condition_False.BackColor = Color.MediumVioletRed; });
                        ELEMENT_Condition_False.MouseLeave += new EventHandler((object a, EventArgs b) => { ELEMENT_Condition_False.BackColor = Color.Red; });

                        Control ELEMENT_Title_True = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LTrue", "True", Color.Lime, VectorDirection.Right, ELEMENT_Input_ConditionInput2, attachOffset_: new Vector2(0, -2)
                        );
                        // Mirror of the False branch on the right: a lime ETRUE panel under the
                        // True caption, right-aligned to the right input.
                        Control ELEMENT_Condition_True = hexaInternal_CreateElement_SingleHalfPanel(
                            workingWindow, block, "ETRUE", Color.Lime, VectorDirection.Right, ELEMENT_Title_True, new Vector2(8, 0)
                        );

                        ELEMENT_Condition_True.MouseEnter += new EventHandler((object a, EventArgs b) => { ELEMENT_Condition_True.BackColor = Color.Green; });
                        ELEMENT_Condition_True.MouseLeave += new EventHandler((object a, EventArgs b) => { ELEMENT_Condition_True.BackColor = Color.Lime; });
                        break;
                    // Functions
                    case "FunctionCall":
                        hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        break;
                    // Built exactly like FunctionCall; only the panel's Name, the type string,
                    // tells the two apart.
                    case "FunctionJump":
                        hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        break;
                    case "Function":
                        // Shortened by 10 and given a FUNCTNAME box holding "FunctionName". That
                        // box is separate from the hidden FUNCTION box made with the grabber,
                        // which still holds "Start" and is the one the order count reads.
                        block.Height -= 10;
                        hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_FunctionNameMacro, "FunctionName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        break;
                    // Graphics
                    case "CreateObject":
                        // Grows by 20 in width and 135 in height before any child is built,
                        // because wide children size themselves from the block width at creation.
                        block.Width += 20; block.Height += 130 + 5;

                        // Object kind combo named OBJTYPE, with "Panel" selected at first.
                        Control oj2 = hexaInternal_CreateElement_SingleWideComboBox(
                            workingWindow, block, "OBJTYPE", PolyEngine_StyleManager.styleElementText_DefaultColor, new string[] { "Panel", "Text", "Label", "Button", "TrackBar" }, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                        );

                        // Caption and OBJNAME box stacked under the combo, both starting at the
                        // combo's x.
                        Control oj3 = hexaInternal_CreateElement_SingleWideLabel(
                            workingWindow, block, "LOBJNAME", "Object Name", Color.LightGoldenrodYellow, oj2
                        );
                        Control oj4 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, "OBJNAME", "MyObject", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), oj3
                        );

                        // Position and size pairs. Each caption is anchored to the control above
                        // it, and each box to its caption, with the left column in red and the
                        // right column in lime. POSX and POSY are 50 wide (40 + 10); SIZEX and
                        // SIZEY, with no size offset, are 40.
                        Control oj5 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LPOSX", "Loc X", Color.Red, VectorDirection.Left, oj4
                        );
                        Control oj6 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "POSX", "100", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, oj5, new Vector2(10, 0)
                        );
                        Control oj7 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LPOSY", "Loc Y", Color.Lime, VectorDirection.Right, oj4
                        );
                        Control oj8 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "POSY", "100", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Right, oj7, new Vector2(10, 0)
                        );

                        Control oj9 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LSIZEX", "Width", Color.Red, VectorDirection.Left, oj6
                        );
                        Control oj10 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "SIZEX", "50", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, oj9
                        );
                        Control oj11 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LSIZEY", "Height", Color.Lime, VectorDirection.Right, oj8
                        );
                        Control oj12 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "SIZEY", "50", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Right, oj11
                        );

                        // Anchored under SIZEX, so its x is that box's x. Its width is the block
                        // width minus twice that x, giving equal margins, and its height is 16 + 8
                        // = 24.
                        Control oj13 = hexaInternal_CreateElement_SingleWideButton(
                            workingWindow, block, "OBJCOLOR", "Object Color", Color.White, Vector2.Empty(), oj10, Vector2.Empty(), new Vector2(0,8)
                        );
                        // The three colour boxes share one row under the button, placed left,
                        // centre and right. Each is 32 pixels wide (40 - 8), defaults to "255" and
                        // uses dark red, green or blue text.
                        Control oj14 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "OBJCR", "255", Color.DarkRed, VectorDirection.Left, oj13, new Vector2(-8, 0)
                        );
                        Control oj15 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "OBJCG", "255", Color.DarkGreen, VectorDirection.Center, oj13, new Vector2(-8, 0)
                        );
                        Control oj16 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "OBJCB", "255", Color.DarkBlue, VectorDirection.Right, oj13, new Vector2(-8, 0)
                        );

                        // Copies the chosen colour into the button text colour and into the R, G
                        // and B boxes as decimal text from 0 to 255. A cancel changes nothing.
                        oj13.Click += new EventHandler((object a, EventArgs b) => {
                            ColorDialog cd = new ColorDialog();
                            if (cd.ShowDialog() != DialogResult.OK) return;

                            oj13.ForeColor = cd.Color;
                            oj14.Text = cd.Color.R.ToString();
                            oj15.Text = cd.Color.G.ToString();
                            oj16.Text = cd.Color.B.ToString();
                        });
                        break;
                    case "RemoveObject":
                        hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "ObjectName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                        );
                        break;
                    case "SetLocation":
                        // Grows before layout. The object name goes in I3, X in I1 and Y in I2,
                        // under red and lime captions, in boxes 48 pixels wide.
                        block.Width += 15;
                        block.Height += 55;

                        Control sl2 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "3", "ObjectName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                        );
                        Control sl3 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "1", "Loc X", Color.Red, VectorDirection.Left, sl2
                        );
                        Control sl4 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "100", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, sl3, new Vector2(8,0)
                        );
                        Control sl5 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "2", "Loc Y", Color.Lime, VectorDirection.Right, sl2
                        );
                        Control sl6 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "100", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Right, sl5, new Vector2(8, 0)
                        );
                        // A centred caption under the Y box, raised 4 pixels. For a block 95 wide
                        // and a caption 30 wide, x is 47 - 15 = 32.
                        Control sl7 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "1", "Center", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Center, sl6, attachOffset_: new Vector2(0,-4)
                        );
                        // A centred VARVALUE box limited to one character, with centred text and
                        // default "1".
                        Control sl8 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_VarValueMacro, "1", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Center, sl7, new Vector2(8,0), Vector2.Empty(), true, true
                        );
                        break;
                    case "SetText":
                        // Grows by 15 to fit a second row.
                        block.Height += 15;

                        Control st1 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "ObjectName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                        );
                        Control st2 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "Text", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), st1, new Vector2(0,-3)
                        );
                        break;
                    case "SetColor":
                        // Name in I, then an OBJCOLOR button under it, then R, G and B boxes in
                        // I1, I2 and I3.
                        block.Height += 40; block.Width += 15;

                        Control sc1 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "ObjectName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                        );
                        Control sc2 = hexaInternal_CreateElement_SingleWideButton(
                            workingWindow, block, "OBJCOLOR", "Object Color", Color.White, Vector2.Empty(), sc1, Vector2.Empty(), new Vector2(0,8)
                        );
                        Control sc3 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "255", Color.DarkRed, VectorDirection.Left, sc2, new Vector2(-8, 0)
                        );
                        Control sc4 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "255", Color.DarkGreen, VectorDirection.Center, sc2, new Vector2(-8, 0)
                        );
                        Control sc5 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "3", "255", Color.DarkBlue, VectorDirection.Right, sc2, new Vector2(-8, 0)
                        );

                        // Same picker behaviour as the CreateObject button. Here the values land
                        // in the generic input names I1, I2 and I3 instead of OBJCR, OBJCG and
                        // OBJCB, so anything reading this block must use those names.
                        sc2.Click += new EventHandler((object a, EventArgs b) => {
                            ColorDialog cd = new ColorDialog();
                            if (cd.ShowDialog() != DialogResult.OK) return;

                            sc2.ForeColor = cd.Color;
                            sc3.Text = cd.Color.R.ToString();
                            sc4.Text = cd.Color.G.ToString();
                            sc5.Text = cd.Color.B.ToString();
                        });
                        break;
                    case "SetSize":
                        // Name in I3, Width in I1 and Height in I2, in 48-pixel boxes under red
                        // and lime captions.
                        block.Height += 25; block.Width += 15;

                        Control sz1 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "3", "ObjectName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                        );
                        Control sz2 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "1", "Width", Color.Red, VectorDirection.Left, sz1
                        );
                        Control sz3 = hexaInternal_CreateElement_SingleHalfTextbox(
                           workingWindow, block, hexaElements_TextBoxInputMacro + "1", "100", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, sz2, new Vector2(8, 0)
                        );
                        Control sz4 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "2", "Height", Color.Lime, VectorDirection.Right, sz1
                        );
                        Control sz5 = hexaInternal_CreateElement_SingleHalfTextbox(
                           workingWindow, block, hexaElements_TextBoxInputMacro + "2", "100", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Right, sz4, new Vector2(8, 0)
                        );
                        break;
                    case "SetActive":
                        // Name in I, then a centred one-character VARVALUE box defaulting to "1",
                        // as in SetLocation.
                        block.Height += 15;

                        Control sa1 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "ObjectName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                        );
                        Control sa2 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_VarValueMacro, "1", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Center, sa1, new Vector2(8,0), Vector2.Empty(), true, true
                        );
                        break;
                    case "SwitchImage":
                        // Name in I; the image file name goes in I1 with the default
                        // "ImageName.png", raised 3 pixels.
                        block.Height += 15;

                        Control si1 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "ObjectName", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding
                        );
                        Control si2 = hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "ImageName.png", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), si1, new Vector2(0,-3)
                        );
                        break;
                    // Performance
                    case "Tick":
                        block.Height -= 10;
                        hexaInternal_CreateElement_SingleWideTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro, "100", PolyEngine_StyleManager.styleElementText_DefaultColor, Vector2.Empty(), ELEMENT_Title_TypeIndicator, hexaElements_DefaultTitlePadding);
                        break;
                    // Start and Stop take no input; only the height drops by 25.
                    case "Start":
                        block.Height -= 25;
                        break;
                    case "Stop":
                        block.Height -= 25;
                        break;
                    // Settings
                    case "SetWindowSize":
                        // Both captions hang directly off the title at font size 7 with the
                        // standard padding. Width is on the left, in red.
                        block.Width += 20; block.Height += 5;

                        Control ws1 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "1", "Width", Color.Red, VectorDirection.Left, ELEMENT_Title_TypeIndicator, 7, hexaElements_DefaultTitlePadding
                        );
                        // Boxes under each caption are 50 pixels wide and default to "600".
                        Control ws2 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "1", "600", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, ws1, new Vector2(10, 0)
                        );
                        // The Height caption is right-aligned to the title's right edge, then
                        // pushed 18 pixels right. With the title at x 2 and 60 wide, and the
                        // caption 30 wide, x is 2 + 60 - 30 + 18 = 50.
                        Control ws3 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "L" + hexaElements_TextBoxInputMacro + "2", "Height", Color.Lime, VectorDirection.Right, ELEMENT_Title_TypeIndicator, 7, new Vector2(18, hexaElements_DefaultTitlePadding.y)
                        );
                        Control ws4 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, hexaElements_TextBoxInputMacro + "2", "600", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Right, ws3, new Vector2(10, 0)
                        );
                        break;
                    // No input; the height drops by 25.
                    case "ClearEditor":
                        block.Height -= 25;
                        break;
                    case "Draw":
                        // Both position captions use the Left direction under the title, with the
                        // Y caption shifted 50 pixels right, so one anchor yields two columns.
                        block.Width += 12; block.Height += 90;

                        Control ws5 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LPOSX", "Loc X", Color.Red, VectorDirection.Left, ELEMENT_Title_TypeIndicator, 7, hexaElements_DefaultTitlePadding
                        );
                        Control ws6 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "POSX", "100", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, ws5, new Vector2(8, 0)
                        );
                        Control ws7 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LPOSY", "Loc Y", Color.Lime, VectorDirection.Left, ELEMENT_Title_TypeIndicator, 7, new Vector2(50, hexaElements_DefaultTitlePadding.y)
                        );
                        Control ws8 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "POSY", "100", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Left, ws7, new Vector2(8, 0)
                        );
                        // Size caption and SIZE box are centred in the block under the POSY box,
                        // with a default of 50 and width 40.
                        Control ws9 = hexaInternal_CreateElement_SingleHalfLabel(
                            workingWindow, block, "LSIZE", "Size", Color.Lime, VectorDirection.Center, ws8
                        );
                        Control ws10 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "SIZE", "50", PolyEngine_StyleManager.styleElementText_DefaultColor, VectorDirection.Center, ws9
                        );

                        // The brush-colour button is anchored under the SIZE box and shifted 30
                        // pixels left. Because its width is the block width minus twice its x,
                        // moving left also widens it. For a block 110 wide with SIZE at x 35, x
                        // becomes 5 and the width 100.
                        Control ws11 = hexaInternal_CreateElement_SingleWideButton(
                            workingWindow, block, "OBJCOLOR", "Brush Color", Color.White, Vector2.Empty(), ws10, new Vector2(-30,0), new Vector2(0, 8)
                        );
                        Control ws12 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "OBJCR", "255", Color.DarkRed, VectorDirection.Left, ws11, new Vector2(-8, 0)
                        );
                        Control ws13 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "OBJCG", "255", Color.DarkGreen, VectorDirection.Center, ws11, new Vector2(-8, 0)
                        );
                        Control ws14 = hexaInternal_CreateElement_SingleHalfTextbox(
                            workingWindow, block, "OBJCB", "255", Color.DarkBlue, VectorDirection.Right, ws11, new Vector2(-8, 0)
                        );

                        // Stores the picked colour in OBJCR, OBJCG and OBJCB, as CreateObject
                        // does, and shows it in the button text.
                        ws11.Click += new EventHandler((object a, EventArgs b) => {
                            ColorDialog cd = new ColorDialog();
                            if (cd.ShowDialog() != DialogResult.OK) return;

                            ws11.ForeColor = cd.Color;
                            ws12.Text = cd.Color.R.ToString();
                            ws13.Text = cd.Color.G.ToString();
                            ws14.Text = cd.Color.B.ToString();
                        });

                        break;
                    // No input; the height drops by 25.
                    case "ClearDraw":
                        block.Height -= 25;
                        break;
                }
            }

            // Recomputes the position against the final width. A block widened from 80 to 110
            // moves the number from x 67 to x 97.
            if (ELEMENT_Input_OrderNumber != null)
                ELEMENT_Input_OrderNumber.Location = new Point(block.Width - ELEMENT_Input_OrderNumber.Width - 2, -2);

            // Returned without a parent; the caller must add it to the editor for it to appear.
            return block;
        }

        /// <summary>
        /// Adds an auto-sized label in the global font and positions it after adding it. With an
        /// anchor, it goes at the anchor's x plus the offset, just below the anchor's bottom edge
        /// plus the offset. Without an anchor, it goes at (2, 1), the title position. A click
        /// selects and drops the parent, as a click on the block does, and hovering recolours the
        /// parent.
        /// </summary>
        public static Control hexaInternal_CreateElement_SingleWideLabel(
            PolyScript_Window source, Control parent, string name_, string text_, 
            Color color_, Control attachLayout, 
            int fontSize_ = 7, Vector2 attachOffset_ = new Vector2())
        {
            Label wideLabel = new Label();
            wideLabel.Text = text_; wideLabel.Name = name_; wideLabel.AutoSize = true;
            wideLabel.Font = new Font(hexaElements_GlobalFont, fontSize_);
            parent.Controls.Add(wideLabel);
            if (attachLayout != null)
                wideLabel.Location = new Point(attachLayout.Location.X + attachOffset_.x, attachLayout.Location.Y + attachLayout.Height + attachOffset_.y);
            else
                wideLabel.Location = new Point(2, 1);
            wideLabel.ForeColor = color_;

            wideLabel.Click += new EventHandler((object a, EventArgs b) => { source.hexaINTERNAL_SelectElement(parent, false); source.hexaINTERNAL_DropElement(parent, parent); });
            wideLabel.MouseEnter += new EventHandler((object a, EventArgs b) => { parent.BackColor = PolyEngine_StyleManager.styleElement_DefaultSelectionColor; });
            wideLabel.MouseLeave += new EventHandler((object a, EventArgs b) => { parent.BackColor = PolyEngine_StyleManager.styleElement_DefaultElementColor; });
            // Sent to the back so the inputs added after it are drawn above it.
            wideLabel.SendToBack();

            return wideLabel;
        }

        /// <summary>
        /// Like the wide label, but aligned to one side of the anchor, which must not be null
        /// because its position is read unconditionally. The label is added before its x is
        /// computed, so its Width is available for the Right and Center cases.
        /// </summary>
        public static Control hexaInternal_CreateElement_SingleHalfLabel(PolyScript_Window source, Control parent, string name_, string text_, 
            Color color_, VectorDirection vectorDir_, Control attachLayout,
            int fontSize_ = 7, Vector2 attachOffset_ = new Vector2())
        {
            Label halfLabel = new Label();
            halfLabel.Text = text_; halfLabel.Name = name_; halfLabel.AutoSize = true;
            halfLabel.Font = new Font(hexaElements_GlobalFont, fontSize_);
            parent.Controls.Add(halfLabel);

            // Left uses the anchor's x. Right simplifies to anchor x + anchor width - label width,
            // aligning right edges: an anchor at 3 and 74 wide with a label 30 wide gives 47.
            // Center is half the parent width minus half the label width, using integer division:
            // 80 and 30 give 25. Any other direction leaves x at 0.
            int x = 0;
            if (vectorDir_ == VectorDirection.Right)
                x = parent.Width - halfLabel.Width - (parent.Width - (attachLayout.Location.X + attachLayout.Width));
            else if (vectorDir_ == VectorDirection.Left)
                x += attachLayout.Location.X;
            else if (vectorDir_ == VectorDirection.Center)
                x = parent.Width / 2 - halfLabel.Width / 2;

            halfLabel.Location = new Point(x + attachOffset_.x, attachLayout.Location.Y + attachLayout.Height + attachOffset_.y);

            halfLabel.ForeColor = color_;

            // Same click and hover wiring as the wide label, so captions act as part of the
            // block's surface.
            halfLabel.Click += new EventHandler((object a, EventArgs b) => { source.hexaINTERNAL_SelectElement(parent, false); source.hexaINTERNAL_DropElement(parent, parent); });
            halfLabel.MouseEnter += new EventHandler((object a, EventArgs b) => { parent.BackColor = PolyEngine_StyleManager.styleElement_DefaultSelectionColor; });
            halfLabel.MouseLeave += new EventHandler((object a, EventArgs b) => { parent.BackColor = PolyEngine_StyleManager.styleElement_DefaultElementColor; });
            halfLabel.SendToBack();

            return halfLabel;
        }

        /// <summary>
        /// Places the button at (3, 1) when Vector2.IsEmpty reports location_ as empty, otherwise
        /// at location_. A non-null anchor overrides both with the below-the-anchor rule. No click
        /// handler is attached here; callers add their own.
        /// </summary>
        public static Control hexaInternal_CreateElement_SingleWideButton(
            PolyScript_Window source, Control parent, string name_, string text_,
            Color forecolor_, Vector2 location_ = new Vector2(), Control attachLayout = null, Vector2 attachOffset_ = new Vector2(), Vector2 sizeOffset_ = new Vector2())
        {
            Button wideButton = new Button();
            parent.Controls.Add(wideButton);

            if (Vector2.IsEmpty(location_))
                wideButton.Location = new Point(3, 1);
            else
                wideButton.Location = new Point(location_.x, location_.y);

            if (attachLayout != null)
                wideButton.Location = new Point(attachLayout.Location.X + attachOffset_.x, attachLayout.Location.Y + attachLayout.Height + attachOffset_.y);

            // Width is the parent width minus twice x, plus sizeOffset_.x. Height is 16 plus
            // sizeOffset_.y. A parent 100 wide with x 3 gives a button 94 wide.
            wideButton.Size = new Size(parent.Width - (wideButton.Location.X * 2) + sizeOffset_.x, hexaElements_DefaultElementSize.y+sizeOffset_.y);
            wideButton.BringToFront();

            wideButton.Name = name_; wideButton.Text = text_; wideButton.ForeColor = forecolor_;

            return wideButton;
        }

        /// <summary>
        /// Full-width text box placed by the same rules as the wide button. Its width comes from
        /// parent.Width at this moment only, so the block must reach its final width before these
        /// boxes are built.
        /// </summary>
        public static Control hexaInternal_CreateElement_SingleWideTextbox(
            PolyScript_Window source, Control parent, string name_, string text_,
            Color forecolor_, Vector2 location_ = new Vector2(), Control attachLayout = null, Vector2 attachOffset_ = new Vector2())
        {
            TextBox wideTextBox = new TextBox();
            parent.Controls.Add(wideTextBox);

            if (Vector2.IsEmpty(location_))
                wideTextBox.Location = new Point(3, 1);
            else
                wideTextBox.Location = new Point(location_.x, location_.y);

            if (attachLayout != null)
                wideTextBox.Location = new Point(attachLayout.Location.X + attachOffset_.x, attachLayout.Location.Y + attachLayout.Height + attachOffset_.y);

            // Equal margins on both sides: a parent 110 wide with x 3 gives a box 104 wide and 16
            // high.
            wideTextBox.Size = new Size(parent.Width - (wideTextBox.Location.X * 2), hexaElements_DefaultElementSize.y);
            wideTextBox.BringToFront();

            wideTextBox.Name = name_; wideTextBox.Text = text_; wideTextBox.ForeColor = forecolor_;
            wideTextBox.Font = new Font(hexaElements_GlobalFont, 9);
            wideTextBox.BackColor = PolyEngine_StyleManager.styleGlobal_DefaultInputFieldsColor;
            wideTextBox.BorderStyle = BorderStyle.None;

            // Hover switches the text to the input-field colour. Leave restores forecolor_, which
            // the closure captured, not whatever colour was set since.
            wideTextBox.MouseEnter += new EventHandler((object a, EventArgs b) => { wideTextBox.ForeColor = PolyEngine_StyleManager.styleElementText_InputFieldColor; });
            wideTextBox.MouseLeave += new EventHandler((object a, EventArgs b) => { wideTextBox.ForeColor = forecolor_; });

            // A single click reports this box to hexaINTERNAL_DropElement as the target inside
            // parent. A double click passes it to hexaINTERNAL_ProcessDropElementVariations with
            // true.
            wideTextBox.Click += new EventHandler((object a, EventArgs b) => { source.hexaINTERNAL_DropElement(parent, wideTextBox); });
            wideTextBox.DoubleClick += new EventHandler((object a, EventArgs b) => { source.hexaINTERNAL_ProcessDropElementVariations(parent, wideTextBox, true); });

            return wideTextBox;
        }

        /// <summary>
        /// Half-width text box, 40 pixels plus sizeOffset_.x wide and as tall as the anchor plus
        /// sizeOffset_.y. middleText centres the text, and oneChar allows a single character. Event
        /// wiring matches the wide text box.
        /// </summary>
        public static Control hexaInternal_CreateElement_SingleHalfTextbox(
            PolyScript_Window source, Control parent, string name_, string text_,
            Color forecolor_, VectorDirection vectorDir_, Control attachLayout, Vector2 sizeOffset_ = new Vector2(), Vector2 attachOffset_ = new Vector2()
            ,bool middleText = false, bool oneChar = false)
        {
            TextBox halfTextBox = new TextBox();
            parent.Controls.Add(halfTextBox);
            // The size is set before x is computed, because the Right and Center rules subtract
            // this box's width.
            halfTextBox.Size = new Size(hexaElements_DefaultElementSize.x / 2 + sizeOffset_.x, attachLayout.Height+sizeOffset_.y);

            int x = 0;
            if (vectorDir_ == VectorDirection.Right)
                x = parent.Width - halfTextBox.Width - (parent.Width - (attachLayout.Location.X + attachLayout.Width));
            else if (vectorDir_ == VectorDirection.Left)
                x += attachLayout.Location.X;
            else if (vectorDir_ == VectorDirection.Center)
                x = parent.Width / 2 - halfTextBox.Width / 2;

            halfTextBox.Location = new Point(x+attachOffset_.x, attachLayout.Location.Y + attachLayout.Height + attachOffset_.y);
            halfTextBox.BringToFront();

            halfTextBox.Name = name_; halfTextBox.Text = text_; halfTextBox.ForeColor = forecolor_;
            halfTextBox.Font = new Font(hexaElements_GlobalFont, 9);
            halfTextBox.BackColor = PolyEngine_StyleManager.styleGlobal_DefaultInputFieldsColor;
            halfTextBox.BorderStyle = BorderStyle.None;
            halfTextBox.TextAlign = (middleText)? HorizontalAlignment.Center : HorizontalAlignment.Left;
            // oneChar limits input to 1 character; otherwise a large fixed limit applies.
            halfTextBox.MaxLength = (oneChar) ? 1 : 1073741791;

            halfTextBox.MouseEnter += new EventHandler((object a, EventArgs b) => { halfTextBox.ForeColor = PolyEngine_StyleManager.styleElementText_InputFieldColor; });
            halfTextBox.MouseLeave += new EventHandler((object a, EventArgs b) => { halfTextBox.ForeColor = forecolor_; });

            halfTextBox.Click += new EventHandler((object a, EventArgs b) => { source.hexaINTERNAL_DropElement(parent, halfTextBox); });
            halfTextBox.DoubleClick += new EventHandler((object a, EventArgs b) => { source.hexaINTERNAL_ProcessDropElementVariations(parent, halfTextBox, true); });

            return halfTextBox;
        }

        /// <summary>
        /// Half-width coloured panel, sized and placed by the same rules as the half text box and
        /// filled with color_. Its only handler reports clicks to hexaINTERNAL_DropElement with the
        /// panel as target; callers add any hover colours.
        /// </summary>
        public static Control hexaInternal_CreateElement_SingleHalfPanel(PolyScript_Window source, Control parent, string name_, Color color_, 
            VectorDirection vectorDir_, Control attachLayout, Vector2 sizeOffset_ = new Vector2(), Vector2 attachOffset_ = new Vector2()
            )
        {
            Panel widePanelHalf = new Panel();
            parent.Controls.Add(widePanelHalf);
            widePanelHalf.Size = new Size(hexaElements_DefaultElementSize.x / 2 + sizeOffset_.x, attachLayout.Height + sizeOffset_.y);

            int x = 0;
            if (vectorDir_ == VectorDirection.Right)
                x = parent.Width - widePanelHalf.Width - (parent.Width - (attachLayout.Location.X + attachLayout.Width));
            else if (vectorDir_ == VectorDirection.Left)
                x += attachLayout.Location.X;
            else if (vectorDir_ == VectorDirection.Center)
                x = parent.Width / 2 - widePanelHalf.Width / 2;

            widePanelHalf.Location = new Point(x+attachOffset_.x, attachLayout.Location.Y + attachLayout.Height + attachOffset_.y);
            widePanelHalf.BringToFront();

            widePanelHalf.Name = name_; widePanelHalf.BackColor = color_;
            widePanelHalf.Click += new EventHandler((object a, EventArgs b) => { source.hexaINTERNAL_DropElement(parent, widePanelHalf); });

            return widePanelHalf;
        }

        /// <summary>
        /// Combo box at (1, 1) by default, at location_ when given, and under the anchor when one
        /// is passed. Its width is the parent width minus twice its x.
        /// </summary>
        public static Control hexaInternal_CreateElement_SingleWideComboBox(
            PolyScript_Window source, Control parent, string name_, Color forecolor_, string[] items_,
            Vector2 location_ = new Vector2(), Control attachLayout = null, Vector2 attachOffset_ = new Vector2())
        {
            ComboBox wideComboBox = new ComboBox();
            parent.Controls.Add(wideComboBox);

            if (Vector2.IsEmpty(location_))
                wideComboBox.Location = new Point(1, 1);
            else
                wideComboBox.Location = new Point(location_.x, location_.y);

            if (attachLayout != null)
                wideComboBox.Location = new Point(attachLayout.Location.X + attachOffset_.x, attachLayout.Location.Y + attachLayout.Height + attachOffset_.y);

            wideComboBox.Size = new Size(parent.Width - (wideComboBox.Location.X * 2), hexaElements_DefaultElementSize.y);
            wideComboBox.Font = new Font(hexaElements_GlobalFont, 7);
            wideComboBox.Name = name_;
            wideComboBox.ForeColor = forecolor_;
            // Items are added before selecting index 0, so items_ must be non-null and non-empty.
            // An empty array makes the SelectedIndex assignment throw ArgumentOutOfRangeException.
            wideComboBox.Items.AddRange(items_);
            wideComboBox.BringToFront();
            wideComboBox.SelectedIndex = 0;

            // The handler is attached after the initial selection, so choosing index 0 here does
            // not call hexaINTERNAL_ComboElementChanged; only later changes do.
            wideComboBox.SelectedValueChanged += new EventHandler((object a, EventArgs b) => { source.hexaINTERNAL_ComboElementChanged(wideComboBox); });

            return wideComboBox;
        }
    }
}
