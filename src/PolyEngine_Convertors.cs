/*
 * Converts between line-based script text and a window of visual editor controls, in both
 * directions. Loading goes through three steps: ConvertToVisual clears the window,
 * ConvertToVisual_ConditionsFixer moves each if/else body to the end of the text behind a
 * generated ID, and ConvertToVisual_GeneralConvertion walks the rewritten lines. That walk creates
 * one control per statement, fills it through ConvertToVisual_FulfillElement, and jumps out to a
 * condition's moved bodies and back again. During the walk, class fields hold a stack of open
 * conditions, an index to its top, a skip flag and the list of placed controls. Saving runs
 * ConvertToSource on one control at a time, and its variable check needs scriptSource to be set
 * first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PolyEngine;

namespace PolyEngine {
    /// <summary>
    /// The fields below carry state across one load. ConvertToVisual resets the condition stack,
    /// its index and the placed-control list before each load, so one instance can run successive
    /// loads but not two interleaved ones.
    /// </summary>
    class PolyEngine_Convertors {
        #region SourceToVisual
        /// <summary>
        /// ConvertToVisual_GeneralConvertion reports per-line failures through this instance.
        /// ConvertToVisual_FulfillElement declares its own local one with the same name and reports
        /// through that instead.
        /// </summary>
        PolyEngine_SourceCode source = new PolyEngine_SourceCode();
        /// <summary>
        /// Holds the controls created during the current load, in creation order. The last one is
        /// passed as the previous branch, and the whole array goes to the position helper so it can
        /// place each new control relative to the earlier ones.
        /// </summary>
        List<Control> sourceToVisual_RegisteredElements = new List<Control>();
        /// <summary>
        /// Parsing state for one Condition element whose block is still open in the walk. An entry
        /// is pushed when the "if" line's control is created and popped at the "}" that closes its
        /// else part.
        /// </summary>
        public class ConvertToVisual_GeneralConversionPARAMS
        {
            /// <summary>
            /// Set when the walk reaches this condition's else line. After that, a placeholder
            /// jumps to the FALSE body instead of the TRUE body, and the next line starting with
            /// "}" closes the condition.
            /// </summary>
            public bool pElsePassed;
            /// <summary>
            /// The ID is read only from the first placeholder met, which is the TRUE one, and the
            /// FALSE jump reuses the same ID.
            /// </summary>
            public bool pConditionIDGet;
            /// <summary>
            /// This is the control created for the "if" line. Its "ID" child holds the generated ID
            /// that is used to build the body header names searched for during jumps.
            /// </summary>
            public Control pConditionElement;

            /// <summary>
            /// True while the walk is inside a moved body that it reached by a jump. The first
            /// blank line ends it.
            /// </summary>
            public bool pReadingConditionContent;
            /// <summary>
            /// Index of the placeholder line the walk jumped from. When the walk returns, the loop
            /// resumes at the line after it.
            /// </summary>
            public int pStoredIndex;
        }
        /// <summary>
        /// Used as a stack of open conditions. New entries are added at the end and removed from
        /// the end, so nested conditions close innermost first.
        /// </summary>
        public List<ConvertToVisual_GeneralConversionPARAMS> ConvertToVisual_ConversionPARAMS = new List<ConvertToVisual_GeneralConversionPARAMS>();
        /// <summary>
        /// Points at the top of the stack: 0 when the stack is empty or holds one entry, otherwise
        /// Count - 1. The push in GeneralConvertion and the pop at a closing "}" keep it in step.
        /// </summary>
        public int ConvertToVisual_CurrentConversionIndex = 0;
        /// <summary>
        /// Makes the walk skip lines until the next blank line. It is set when a moved body's
        /// header is met in plain sequence rather than through a jump. ConvertToVisual does not
        /// reset it.
        /// </summary>
        public bool ConvertToVisual_IgnoreConditionContent = false;
        /// <summary>
        /// ConvertToSource_EditorCheckIfVariableExists reads the project name from this window, so
        /// it must be assigned before any ConvertToSource call.
        /// </summary>
        public PolyScript_Window scriptSource;
        /// <summary>
        /// Sender must be a PolyScript_Window, or the cast below throws. The order matters: the
        /// window is cleared and the condition state reset before the source is rewritten and
        /// walked, because the walk reads that state from its first line.
        /// </summary>
        public void ConvertToVisual(string[] SourceCode, Form Sender)
        {
            // Emptied before the walk so that positioning never refers to controls from an earlier
            // load.
            sourceToVisual_RegisteredElements.Clear();
            PolyScript_Window win = (PolyScript_Window)Sender;
            //clear
            for (int i = win.Controls.Count - 1; i >= 0; i--)
            {
                // Walking from the last index down lets Remove run inside the loop without
                // skipping the control that slides into the removed slot.
                var c = win.Controls[i];
                // The START control is kept by its exact name and the update control in any
                // casing. Every other control is removed only if its Tag is one of the three
                // element tags, so other window controls stay.
                if (c.Name != "START" && c.Name.ToLower() != "update")
                {
                    
                    if (c.Tag == "VAR" || c.Tag == "STAT" || c.Tag == "FUNCT")
                        win.Controls.Remove(c);
                }
            }

            //load
            Sender.Refresh();

            // Clears condition entries left by an earlier load, since the walk treats any entry as
            // an open condition from the first line on.
            ConvertToVisual_ConversionPARAMS.Clear();
            ConvertToVisual_CurrentConversionIndex = 0;

            // The same rewritten array goes to both the window and the walk, so placeholder and
            // header positions agree between them.
            string[] M_SourceCode = ConvertToVisual_ConditionsFixer(SourceCode);
            // The window receives the rewritten lines, with moved bodies and placeholders, rather
            // than the input as given.
            win.hexaEXTERNAL_LoadEditedScript(M_SourceCode);
            ConvertToVisual_GeneralConvertion(M_SourceCode, win);
        }

        /// <summary>
        /// Moves each if/else body out of line. Given "if a = b then", "{", x, y, "}", "else {", z,
        /// "}", it returns "if a = b then", "{", "%ConditionTRUE_id_", "}", "else {",
        /// "%ConditionFALSE_id_", "}", then at the end "", "-ConditionTRUE_id_", x, y, "",
        /// "-ConditionFALSE_id_", z, "". The id is freshly generated for each rewritten block.
        /// </summary>
        public string[] ConvertToVisual_ConditionsFixer(string[] SourceCode)
        {
            // Holds a working copy that is edited in place. The caller's SourceCode array is only
            // read.
            List<string> M_SourceCode = new List<string>();
            M_SourceCode.AddRange(SourceCode);

            // Scans the input array, not the list being edited, so i and the block indexes below
            // are positions in the input. Insertions and removals happen on M_SourceCode, and
            // shift is how far the blocks rewritten so far moved the later lines there.
            int shift = 0;
            for (int i = 0; i < SourceCode.Length; i++)
            {
                var currentLine = SourceCode[i];
                // Treats any line starting with "if" as a block opener. The code expects the next
                // line to be "{" and the if body to start two lines further down.
                if(currentLine.StartsWith("if"))
                {
                    int redirectionCallIndex = i + 2 + shift;
                    int ifContentLength = 0;
                    List<string> ifContent = new List<string>();

                    int elseIndexStart = 0;
                    int elseContentLength = 0;
                    List<string> elseContent = new List<string>();

                    bool elsePassed = false;
                    bool ignore = true;
                    int mainIndex = 0;
                    // Collects if-body lines until the first "}". If the line after that "}" is an
                    // else line, it then collects else-body lines until the next "}". mainIndex
                    // ends on the last line scanned.
                    for (int j = i + 2; j < SourceCode.Length; j++)
                    {
                        mainIndex = j;
                        var line = SourceCode[j];

                        if (!elsePassed)
                        {
                            if(line == "}")
                            {
                                // Spaces are removed before the test, so "else {" and " else{"
                                // both count. The bounds check stops a "}" on the last line from
                                // reading past the end.
                                if (j + 1 < SourceCode.Length && SourceCode[j + 1].Replace(" ", "").StartsWith("else"))
                                {
                                    elsePassed = true;
                                    // Steps j onto the else line so the loop's j++ lands on the
                                    // first else-body line. Example: "if" at 0, body at 2 and 3,
                                    // "}" at 4 and "else {" at 5 give elseIndexStart 6 when shift
                                    // is 0.
                                    j++;
                                    elseIndexStart = j + 1 + shift;
                                    continue;
                                }
                                // A "}" with no else after it closes the block, and elsePassed
                                // stays false.
                                break;
                            }
                            ifContentLength++;
                            ifContent.Add(line);
                        }
                        else
                        {
                            // The first "}" after the else line closes the else body.
                            if (line == "}")
                            {
                                break;
                            }
                            elseContentLength++;
                            elseContent.Add(line);
                        }
                        
                    }

                    //conditions above conditions
                    if(ifContent.Count > 0)
                    {
                        //est se voudra peut être plus tard , si pas on ignore la condition via else
                        if(ifContent.Count == 1 && ifContent[0].ToLower().StartsWith("%condition"))
                            ignore = false;
                    }
                    // ignore starts true, which here means the block gets rewritten. It turns
                    // false when the if body or the else body is a single %condition line, which
                    // is the shape ConvertToSource writes, so a saved block is not moved a second
                    // time.
                    if (elseContent.Count > 0)
                    {
                        if (elseContent.Count == 1 && elseContent[0].ToLower().StartsWith("%condition"))
                            ignore = false;
                    }
                    // A block without an else is always rewritten, even when its body is already a
                    // placeholder.
                    if (!elsePassed && !ignore)
                        ignore = true;

                    if (ignore)
                    {
                        // A fresh ID is generated for each rewritten block. The same ID ties the
                        // two placeholders to the two body headers appended below.
                        string hexaID = PolyScript_ElementManager.hexaElements_GeneratedID().ToString();

                        // Without an else, an empty one is inserted after the if's "}". Example:
                        // body at 2 and 3 puts "}" at 4, so "else {" goes to 5 and "}" to 6, with
                        // elseIndexStart 6 and an empty else body.
                        if (!elsePassed)
                        {
                            M_SourceCode.Insert(redirectionCallIndex + ifContentLength + 1, "else {");
                            M_SourceCode.Insert(redirectionCallIndex + ifContentLength + 2, "}");
                            elseIndexStart = redirectionCallIndex + ifContentLength + 2;
                            elseContentLength = 0;
                        }
                        // Removes the if body first, so later positions shift left by
                        // ifContentLength. That shift is why the else position is reduced by
                        // ifContentLength. Example: if body 2..3 and else body at 6 leaves the
                        // else body at 4.
                        M_SourceCode.RemoveRange(redirectionCallIndex, ifContentLength);
                        M_SourceCode.RemoveRange(elseIndexStart - ifContentLength, elseContentLength);

                        // The TRUE placeholder takes the place of the removed if body, between "{"
                        // and "}".
                        M_SourceCode.Insert(redirectionCallIndex, "%ConditionTRUE_" + hexaID + "_");
                        // With the example numbers, 6 - 2 + 1 = 5 lands right after "else {". The
                        // ifContentLength lines removed and the one line inserted at 2 together
                        // fix the offset.
                        M_SourceCode.Insert(elseIndexStart - ifContentLength + 1, "%ConditionFALSE_" + hexaID + "_");
                        // Two placeholders in, both bodies out, and "else {" and "}" if they were
                        // added.
                        shift += 2 - ifContentLength - elseContentLength + (elsePassed ? 0 : 2);

                        // With the shift just added, a two-line if body and a one-line else body
                        // give 2 - 2 - 1 + 0 = -1, so later input lines sit one place earlier in
                        // M_SourceCode. A two-line if with no else gives 2 - 2 - 0 + 2 = +2.
                        ifContent.Insert(0, "-ConditionTRUE_" + hexaID + "_");
                        // Both headers are written even when the else body is empty, so each
                        // placeholder has a section to jump to.
                        elseContent.Insert(0, "-ConditionFALSE_" + hexaID + "_");

                        //free space so different conditions won't conflict
                        M_SourceCode.Add("");
                        // Each moved section is a header followed by its body and ends at a blank
                        // line. The walk uses that blank line to know where to return from a jump.
                        M_SourceCode.AddRange(ifContent);
                        M_SourceCode.Add("");
                        M_SourceCode.AddRange(elseContent);
                        // The blank line ends the last moved body, as it ends every other one.
                        M_SourceCode.Add("");
                        // Resumes scanning after the block's last scanned line, since the for
                        // loop's i++ moves past it. Lines inside the block are not scanned again
                        // as "if" openers; nested blocks moved to the end are not scanned either,
                        // because the loop only reads the input array.
                        i = mainIndex;
                    }
                }
            }
            // Returns the lines as rewritten. When no block was rewritten, the result has the same
            // lines as the input.
            return M_SourceCode.ToArray();
        }
        /// <summary>
        /// Walks the rewritten lines once and creates one editor control per statement. At a
        /// condition's placeholder, the loop index jumps to that condition's moved body, and at the
        /// body's blank line it jumps back. This works only on text shaped by
        /// ConvertToVisual_ConditionsFixer, where every body is reachable through a header.
        /// </summary>
        public void ConvertToVisual_GeneralConvertion(string[] SourceCode, PolyScript_Window sourceWin)
        {
            // Holds the condition controls created so far, in order. The last one is used as a
            // sibling when a later element belongs to the same function.
            List<Control> ControlToTriggers = new List<Control>();
            for (int i = 0; i < SourceCode.Length; i++)
            {
                string currline = SourceCode[i];
                // Comment lines are dropped before any condition state is checked or changed.
                if (currline.StartsWith("//"))
                    continue;
                
                if (ConvertToVisual_ConversionPARAMS.Count > 0)
                {
                    // A "}" after the top condition's else line closes that condition and pops it.
                    // The line itself creates no control.
                    if (ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pElsePassed && currline.Replace(" ", "").StartsWith("}"))
                    {
                        // Popping the last entry and decrementing keeps the index at Count - 1.
                        // With one entry left, the index goes back to 0 and the stack becomes
                        // empty.
                        if(ConvertToVisual_ConversionPARAMS.Count > 1)
                        {
                            ConvertToVisual_ConversionPARAMS.RemoveAt(ConvertToVisual_ConversionPARAMS.Count - 1);
                            ConvertToVisual_CurrentConversionIndex--;
                        }
                        else
                        {
                            ConvertToVisual_CurrentConversionIndex = 0;
                            ConvertToVisual_ConversionPARAMS.RemoveAt(0);
                        }
                        continue;
                    }
                    // Marks the top condition so that its next placeholder jumps to the FALSE
                    // body. The else line itself is skipped below.
                    if(!ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pElsePassed && currline.StartsWith("else"))
                        ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pElsePassed = true;
                }

                // Each line is handled in its own try block, so a failure is reported for that
                // line and the walk moves on to the next one.
                try
                {
                    //assoc
                    if (ConvertToVisual_ConversionPARAMS.Count > 0)
                    {
                        // A blank line ends the moved body being read. i goes back to the
                        // placeholder index, and because this blank line is then skipped below,
                        // the loop's i++ resumes at the line after the placeholder.
                        if (ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pReadingConditionContent && string.IsNullOrWhiteSpace(currline))
                        {
                            ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pReadingConditionContent = false;
                            i = ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pStoredIndex;
                        }
                    }
                    
                    // Moved bodies reached in order rather than through a jump are skipped up to
                    // their blank line. They are built only when a placeholder jumps to them, so
                    // nothing is created twice.
                    if (ConvertToVisual_IgnoreConditionContent)
                    {
                        if (string.IsNullOrWhiteSpace(currline))
                            ConvertToVisual_IgnoreConditionContent = false;
                        continue;
                    }

                    // Blank lines, "-Update", braces, lines starting with "for" and else lines
                    // create no control.
                    if (string.IsNullOrWhiteSpace(currline) || currline == "-Update" || currline.StartsWith("{") || currline.StartsWith("}") || currline.StartsWith("for") || currline.StartsWith("else"))
                        continue;
                    // A header met in sequence starts the skip. A header reached by a jump is
                    // never read, because the loop continues at the line after the index that the
                    // jump returns.
                    if (currline.ToLower().StartsWith("-condition"))
                    {
                        ConvertToVisual_IgnoreConditionContent = true;
                        continue;
                    }
                    if (ConvertToVisual_ConversionPARAMS.Count > 0)
                    {
                        // The open condition's own placeholder is found while the walk is not
                        // already inside one of its bodies.
                        if (currline.ToLower().StartsWith("%condition") && !ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pReadingConditionContent)
                        {
                            if (!(ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pConditionIDGet))
                            {
                                // Sets the condition control's "ID" text from the placeholder,
                                // once per condition. The FALSE jump later builds its header name
                                // from that same text.
                                ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pConditionElement.Controls["ID"].Text = PolyScript_Utilities.VisualConverter_Utilities.ToVisual_ReturnConditionID(currline);
                                ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pConditionIDGet = true;
                            }

                            // Saves the placeholder's position before the jump, so the blank line
                            // that ends the body can bring the walk back here.
                            ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pStoredIndex = i;
                            ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pReadingConditionContent = true;

                            // Jumps to the TRUE or FALSE header, depending on whether the else
                            // line has been passed. The loop's i++ makes the next line processed
                            // the one after the index returned.
                            if (!ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pElsePassed)
                                i = PolyScript_Utilities.VisualConverter_Utilities.ToVisual_FindFunctionIndex(SourceCode, "-ConditionTRUE_" + ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pConditionElement.Controls["ID"].Text + "_");
                            else
                                i = PolyScript_Utilities.VisualConverter_Utilities.ToVisual_FindFunctionIndex(SourceCode, "-ConditionFALSE_" + ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pConditionElement.Controls["ID"].Text + "_");
                            // Skips the rest of this iteration so that the placeholder line
                            // creates no control of its own.
                            continue;
                        }
                    }
                    //ignore
                    if (currline.ToLower().StartsWith("%condition"))
                        continue;

                    //get var position (later I'll need it for graphic grid showing)
                    Point BranchPos = new Point(15, 140);

                    //get var type
                    string foundType = PolyScript_Utilities.Type_Manager.Getter_GetTypeName(currline);
                    string typeTag = PolyScript_Utilities.Type_Manager.Getter_GetTypeTag(foundType);

                    //create var control
                    var PanelSender = sourceWin.SS_GLOBAL_CreateEditorElement(foundType, typeTag, false);

                    // Fills the control's fields from the line. For VAR and STAT this also sets
                    // the FUNCTION child that is read a few lines below.
                    ConvertToVisual_FulfillElement(PanelSender, foundType, currline, SourceCode, i);

                    Control previousBranch = null;
                    bool previousbranchInArrays = false;
                    Control previousSimilarBranch = null;
                    string tmpFunctionSearched = "";
                    //get latest branch
                    if (sourceToVisual_RegisteredElements.Count > 0)
                        previousBranch = sourceToVisual_RegisteredElements[sourceToVisual_RegisteredElements.Count - 1];

                    //test if is in a function if not grab it
                    if (typeTag != "FUNCT")
                    {
                        //set var to its function
                        tmpFunctionSearched = PanelSender.Controls["FUNCTION"].Text;

                        //if element is conversionparam condition , put it into the last created condition array
                        if (ConvertToVisual_ConversionPARAMS.Count > 0)
                        {
                            // Inside a moved body, the element is grouped under the condition's
                            // section instead of its function. The section is named like the
                            // header without its leading "-", for example "ConditionTRUE_<id>_".
                            if (ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pReadingConditionContent)
                            {
                                previousbranchInArrays = true;
                                if (!ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pElsePassed)
                                    tmpFunctionSearched = "ConditionTRUE_" + ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pConditionElement.Controls["ID"].Text + "_";
                                else
                                    tmpFunctionSearched = "ConditionFALSE_" + ConvertToVisual_ConversionPARAMS[ConvertToVisual_CurrentConversionIndex].pConditionElement.Controls["ID"].Text + "_";
                            }
                            else if (ControlToTriggers.Count > 0 && tmpFunctionSearched == ControlToTriggers[ControlToTriggers.Count - 1].Controls["FUNCTION"].Text)
                                previousSimilarBranch = ControlToTriggers[ControlToTriggers.Count - 1];
                        }
                    }

                    // The helper gets the new control, the last placed control, all placed
                    // controls, the group name and the default point. The control is then moved to
                    // the point it returns.
                    BranchPos = PolyScript_Utilities.VisualConverter_Utilities.ToVisual_GetMyBranchPosition(PanelSender, previousBranch, sourceToVisual_RegisteredElements.ToArray(), tmpFunctionSearched, BranchPos, previousbranchInArrays, previousSimilarBranch);
                    PanelSender.Location = BranchPos;
                    
                    // A Condition is pushed only after it has been placed, so the condition itself
                    // sits in the enclosing section while its body elements go into its own
                    // sections.
                    if(foundType == "Condition")
                    {
                        ConvertToVisual_ConversionPARAMS.Add(new ConvertToVisual_GeneralConversionPARAMS() { pConditionElement = PanelSender });
                        // The first entry keeps index 0, and every later push moves the index to
                        // the new top, Count - 1.
                        if (ConvertToVisual_ConversionPARAMS.Count > 1)
                            ConvertToVisual_CurrentConversionIndex++;

                        ControlToTriggers.Add(PanelSender);
                    }
                    // Every created control is registered, conditions included, so the next
                    // element uses it as its previous branch.
                    sourceToVisual_RegisteredElements.Add(PanelSender);
                }
                catch(Exception e)
                {
                    // Reports the failing line index with the exception message. The control
                    // created before the failure, if any, stays on the window.
                    source.SOURCE_SyntaxError(i, "Error while getting visual editor.\n" + e.Message);
                }
                
            }
        }
        /// <summary>
        /// Copies one line's arguments into the matching child controls of PanelSender, chosen by
        /// the element tag and the type name. Any exception is caught and reported with the line
        /// index, type and line text, leaving the fields set so far in place.
        /// </summary>
        void ConvertToVisual_FulfillElement(Control PanelSender, string typeName, string currline, string[] SourceCode, int InLine)
        {
            //settle
            PolyEngine_SourceCode source = new PolyEngine_SourceCode();
            try
            {
                if (PanelSender.Tag == "VAR")
                {
                    //get datas
                    string[] currVarSplittedLine = currline.Split(' ');
                    string VarName = currVarSplittedLine[1];

                    string VarValue = currVarSplittedLine[2];

                    //load settings type
                    PanelSender.Controls["FUNCTION"].Text = PolyScript_Utilities.VisualConverter_Utilities.ToVisual_GetMyFunction(SourceCode, InLine);
                    PanelSender.Controls[PolyScript_ElementManager.hexaElements_VarNameMacro].Text = VarName;
                    // These four types show the value as text. Other VAR types only get their name
                    // and function filled.
                    if (typeName == "Int" || typeName == "Float" || typeName == "String" || typeName == "Object")
                        PanelSender.Controls[PolyScript_ElementManager.hexaElements_VarValueMacro].Text = VarValue;
                    else if (typeName == "Bool")
                    {
                        ((CheckBox)(PanelSender.Controls[PolyScript_ElementManager.hexaElements_VarValueMacro])).Checked = (VarValue == "True" || VarValue == "1");
                    }
                }

                // Each statement case strips its own keyword and splits the rest. Most cases
                // remove "@" so the fields show bare names, and ConvertToSource adds "@" back for
                // names that match project variables.
                if (PanelSender.Tag == "STAT")
                {
                    //load settings type
                    PanelSender.Controls["FUNCTION"].Text = PolyScript_Utilities.VisualConverter_Utilities.ToVisual_GetMyFunction(SourceCode, InLine);
                    switch (typeName)
                    {
                        case "Console-Out":
                            {
                                // Takes everything after the type name and one separator. Example:
                                // "Console-Out hi there" gives "hi there". An empty or blank rest
                                // shows as "NULL".
                                string result = currline.Substring(typeName.Length + 1, currline.Length - typeName.Length - 1);
                                if (string.IsNullOrWhiteSpace(result)) result = "NULL";
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = result;
                            }
                            break;
                        case "Substring":
                            {

                                // Removes the keyword and then every space, and splits on commas
                                // into result, target and value. Example: "Substring @r, @s, 3"
                                // gives r, s and 3.
                                string ResultSubstring = currline.Replace("Substring ", "").Replace(" ", "");
                                string[] ResultSubstringSplitted = ResultSubstring.Split(',');
                                string SubstringResult = ResultSubstringSplitted[0].Replace("@", "");
                                string SubstringTarget = ResultSubstringSplitted[1].Replace("@", "");
                                string SubstringValue = ResultSubstringSplitted[2].Replace("@", "");

                                // The field numbering is 3 for the result, 1 for the target and 2
                                // for the value, the same fields that ConvertToSource reads back
                                // in that order.
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text = SubstringResult;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = SubstringTarget;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = SubstringValue;
                            }
                            break;
                        case "Replace":
                            {

                                // Same layout as Substring: result, target and replacement go into
                                // fields 3, 1 and 2.
                                string RepResult = currline.Replace("Replace ", "").Replace(" ", "");
                                string[] RepResultSplitted = RepResult.Split(',');
                                string ReplaceResult = RepResultSplitted[0].Replace("@", "");
                                string ReplaceTarget = RepResultSplitted[1].Replace("@", "");
                                string ReplaceWith = RepResultSplitted[2].Replace("@", "");

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text = ReplaceResult;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = ReplaceTarget;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = ReplaceWith;
                            }
                            break;
                        case "Sleep":
                            {

                                // The whole rest of the line, with spaces and "@" removed, becomes
                                // the single field.
                                string splRes = currline.Replace("Sleep ", "").Replace(" ", "");
                                string sleepTimer = splRes.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = sleepTimer;
                            }
                            break;
                        case "Tick":
                            {

                                // Same handling as Sleep: the interval is the rest of the line
                                // without spaces or "@".
                                string splTick = currline.Replace("Tick ", "").Replace(" ", "");
                                string tickInterval = splTick.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = tickInterval;
                            }
                            break;
                        case "Operators":
                            {

                                // Drops the first character and every ";". Example: "@a>+5;"
                                // becomes "a>+5", which gives result "a", operator "+" (the one
                                // character after ">") and value "5".
                                string operatorValues = currline.Substring(1, currline.Length - 1).Replace(";", "");
                                string operatorRes = operatorValues.Split('>')[0];
                                string operatorExpr = operatorValues.Substring(operatorRes.Length + 1, 1);
                                // The value starts after the name, the ">" and the one operator
                                // character: 1 + 1 + 1 = 3 in the example, with length 4 - 3 = 1.
                                string operatorValue = operatorValues.Substring(operatorRes.Length + operatorExpr.Length + 1, operatorValues.Length - operatorRes.Length - operatorExpr.Length - 1);

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = operatorRes;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = operatorValue;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_OperatorMacro].Text = operatorExpr;
                            }
                            break;
                        case "Condition":
                            {

                                // Drops the leading "if " and splits on spaces. Example: "if @a =
                                // 5 then" gives a, "=" and 5, and the trailing "then" token is
                                // ignored.
                                string conditionSpl = currline.Substring(3, currline.Length - 3);
                                string[] conditionSplitted = conditionSpl.Split(' ');
                                string conditionValue1 = conditionSplitted[0].Replace("@", "");
                                string conditionCondition = conditionSplitted[1].Replace("@", "");
                                string conditionValue2 = conditionSplitted[2].Replace("@", "");

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = conditionValue1;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_ConditionMacro].Text = conditionCondition;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = conditionValue2;

                            }
                            break;
                        case "FunctionCall":
                            {
                                // Drops the line's first character, the call or jump marker, and
                                // shows the rest as the name.
                                string funname = currline.Substring(1, currline.Length - 1);
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = funname;
                            }
                            break;
                        case "FunctionJump":
                            {
                                string funname = currline.Substring(1, currline.Length - 1);
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = funname;
                            }
                            break;
                        case "FileStream-Create":
                            {
                                // Spaces are removed, but "@" is kept in all three fields, unlike
                                // most other cases.
                                string splRes = currline.Replace("FileStream-Create ", "").Replace(" ", "");
                                string[] spltd = splRes.Split(',');
                                string Result = spltd[0];
                                string Pathing = spltd[1];

                                string Content = spltd[2];

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = Result;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = Pathing;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = Content;
                            }
                            break;

                        case "FileStream-Write":
                            {
                                // Four fields in the order result, path, overwrite flag and
                                // content, each shown with any "@" kept.
                                string splRes = currline.Replace("FileStream-Write ", "").Replace(" ", "");
                                string[] spltd = splRes.Split(',');
                                string Result = spltd[0];
                                string Pathing = spltd[1];

                                string Overwrite = spltd[2];

                                string Content = spltd[3];

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = Result;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = Pathing;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = Overwrite;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text = Content;
                            }
                            break;

                        case "FileStream-Delete":
                            {
                                // Three fields in the order result, path and failsafe, each shown
                                // with any "@" kept.
                                string splRes = currline.Replace("FileStream-Delete ", "").Replace(" ", "");
                                string[] spltd = splRes.Split(',');
                                string Result = spltd[0];
                                string Pathing = spltd[1];

                                string Failsafe = spltd[2];

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = Result;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = Pathing;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = Failsafe;
                            }
                            break;

                        case "FileStream-Read":
                            {
                                // Four fields. Only the last one, the variable, has "@" removed.
                                string splRes = currline.Replace("FileStream-Read ", "").Replace(" ", "");
                                string[] spltd = splRes.Split(',');
                                string Result = spltd[0];
                                string Pathing = spltd[1];

                                string Failsafe = spltd[2];
                                string Variable = spltd[3].Replace("@", "");

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = Result;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = Pathing;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = Failsafe;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text = Variable;
                            }
                            break;
                        case "FileStream-ImgRead":
                            {
                                // Parsed exactly like FileStream-Read: result, path, failsafe,
                                // then the variable with "@" removed.
                                string splRes = currline.Replace("FileStream-ImgRead ", "").Replace(" ", "");
                                string[] spltd = splRes.Split(',');
                                string Result = spltd[0];
                                string Pathing = spltd[1];

                                string Failsafe = spltd[2];
                                string Variable = spltd[3].Replace("@", "");

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = Result;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = Pathing;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = Failsafe;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text = Variable;
                            }
                            break;
                        case "CreateObject":
                            {
                                // Needs at least four comma fields: type, name, x and y. Spaces
                                // are removed first.
                                string splRes = currline.Replace("CreateObject ", "").Replace(" ", "");
                                string[] spltd = splRes.Split(',');
                                string Type = spltd[0];
                                string Name = spltd[1];

                                string posX = spltd[2];
                                string posY = spltd[3];
                                
                                string sizeX, sizeY;
                                // With more than four fields, field 4 is the colour and fields 5
                                // and 6 are the sizes. With exactly four, white and 50 by 50 are
                                // filled in.
                                if (spltd.Length > 4)
                                {
                                    string Color = spltd[4];
                                    // The "#r-g-b-" form that ConvertToSource writes: "#10-20-30-"
                                    // becomes "10-20-30-" and splits into 10, 20, 30 and an empty
                                    // last part, which is not used.
                                    if (Color.StartsWith("#"))
                                    {
                                        Color = Color.Replace("#", "");
                                        string[] rgb = Color.Split('-');
                                        
                                        PanelSender.Controls["OBJCR"].Text = rgb[0].Replace("@", "");
                                        PanelSender.Controls["OBJCG"].Text = rgb[1].Replace("@", "");
                                        PanelSender.Controls["OBJCB"].Text = rgb[2].Replace("@", "");
                                    }
                                    else
                                    {
                                        // Any other colour text is read as a colour name, and its
                                        // R, G and B components fill the three fields.
                                        System.Drawing.Color rgb = System.Drawing.Color.FromName(Color);
                                        PanelSender.Controls["OBJCR"].Text = rgb.R.ToString().Replace("@", "");
                                        PanelSender.Controls["OBJCG"].Text = rgb.G.ToString().Replace("@", "");
                                        PanelSender.Controls["OBJCB"].Text = rgb.B.ToString().Replace("@", "");
                                    }

                                    sizeX = spltd[5];
                                    sizeY = spltd[6];
                                }
                                else
                                {
                                    PanelSender.Controls["OBJCR"].Text = "255";
                                    PanelSender.Controls["OBJCG"].Text = "255";
                                    PanelSender.Controls["OBJCB"].Text = "255";
                                    sizeX = "50";
                                    sizeY = "50";
                                }


                                PanelSender.Controls["OBJTYPE"].Text = Type.Replace("@", "");
                                PanelSender.Controls["OBJNAME"].Text = Name.Replace("@", "");
                                PanelSender.Controls["POSX"].Text = posX.Replace("@", "");
                                PanelSender.Controls["POSY"].Text = posY.Replace("@", "");
                                PanelSender.Controls["SIZEX"].Text = sizeX.Replace("@", "");
                                PanelSender.Controls["SIZEY"].Text = sizeY.Replace("@", "");
                            }
                            break;
                        case "RemoveObject":
                            {
                                // Only the keyword and "@" are removed, so spaces in the name
                                // stay.
                                string splRes = currline.Replace("RemoveObject ", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = splRes.Replace("@", "");
                            }
                            break;
                        case "SetLocation":
                            {
                                string splRes = currline.Replace("SetLocation ", "").Replace(" ", "");
                                string splName = splRes.Split(',')[0];
                                string splX = splRes.Split(',')[1];
                                string splY = splRes.Split(',')[2];
                                string splCenter = "";
                                // The centre flag is optional. When it is missing the flag field
                                // shows "0".
                                if (splRes.Split(',').Length > 3)
                                    splCenter = splRes.Split(',')[3];

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text = splName.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = splX.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = splY.Replace("@", "");

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_VarValueMacro].Text = String.IsNullOrEmpty(splCenter) ? "0" : splCenter;
                            }
                            break;
                        case "SetText":
                            {
                                // The keyword is removed but spaces are kept. The name loses "@",
                                // and the text is the second comma field exactly as written.
                                string splRes = currline.Replace("SetText ", "");
                                string splName = splRes.Split(',')[0];
                                string splText = splRes.Split(',')[1];

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = splName.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = splText;
                            }
                            break;
                        case "SetSize":
                            {
                                // Like SetLocation without the centre flag: the name goes into
                                // field 3, and x and y into fields 1 and 2.
                                string splRes = currline.Replace("SetSize ", "").Replace(" ", "");
                                string splName = splRes.Split(',')[0];
                                string splX = splRes.Split(',')[1];
                                string splY = splRes.Split(',')[2];


                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text = splName.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = splX.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = splY.Replace("@", "");
                            }
                            break;
                        case "SetColor":
                            {
                                string splRes = currline.Replace("SetColor ", "");
                                string[] splRess = splRes.Split(',');
                                string splName = "";
                                string splR = "";
                                string splG = "";
                                string splB = "";
                                // Two fields mean a name and a colour name, which is converted to
                                // R, G and B. Four fields mean a name and R, G, B as written. Any
                                // other count leaves all four fields empty.
                                if (splRess.Length == 2)
                                { 
                                    //0 - Name , 1 - Color
                                    splName = splRess[0];
                                    splR = splRess[1];
                                    System.Drawing.Color rgb = System.Drawing.Color.FromName(splR);
                                    splR = rgb.R.ToString();
                                    splG = rgb.G.ToString();
                                    splB = rgb.B.ToString();
                                }
                                else if (splRess.Length == 4)
                                {
                                    //0 : Name , 1 : R , 2 : G , 3 : B
                                    splName = splRess[0];
                                    splR = splRess[1];
                                    splG = splRess[2];
                                    splB = splRess[3];
                                }

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = splName.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text = splR;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text = splG;
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text = splB;
                            }
                            break;
                        case "SetActive":
                            {
                                string splRes = currline.Replace("SetActive ", "");
                                string splName = splRes.Split(',')[0];
                                string splBool = splRes.Split(',')[1];
                                bool resBool = false;

                                // "1" and "0" become "True" and "False", and an "@" prefix is
                                // removed. The resulting text is what the value field shows.
                                if (splBool == "1")
                                    splBool = "True";
                                else if (splBool == "0")
                                    splBool = "False";
                                else if (splBool.StartsWith("@"))
                                    splBool = splBool.Replace("@", "");

                                bool.TryParse(splBool, out resBool);

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = splName.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_VarValueMacro].Text = splBool;
                            }
                            break;
                        case "SwitchImage":
                            {
                                // Name and image path from the first two comma fields. Only the
                                // name loses "@", and spaces are kept.
                                string splRes = currline.Replace("SwitchImage ", "");
                                string splName = splRes.Split(',')[0];
                                string splPath = splRes.Split(',')[1];

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text = splName.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1" ].Text = splPath;
                            }
                            break;
                        case "SetWindowSize":
                            {
                                // Two fields, width and height, go into fields 1 and 2 after
                                // spaces are removed.
                                string splRes = currline.Replace("SetWindowSize ", "").Replace(" ", "");
                                string splX = splRes.Split(',')[0];
                                string splY = splRes.Split(',')[1];

                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1" ].Text = splX.Replace("@", "");
                                PanelSender.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2" ].Text = splY.Replace("@", "");
                            }
                            break;
                        case "Draw":
                            {
                                // x and y are required. Size and colour are optional, filled only
                                // when a third and a fourth field exist.
                                string splRes = currline.Replace("Draw ", "").Replace(" ", "");
                                string[] sptd = splRes.Split(',');
                                string posX = sptd[0];
                                string posY = sptd[1];
                                if (sptd.Length > 2)
                                    PanelSender.Controls["SIZE"].Text = sptd[2].Replace("@", "");

                                // The colour field uses the same "#r-g-b-" or colour-name forms as
                                // CreateObject. Without it, white is filled in.
                                if (sptd.Length > 3)
                                {
                                    string Color = sptd[3];
                                    if (Color.StartsWith("#"))
                                    {
                                        Color = Color.Replace("#", "");
                                        string[] rgb = Color.Split('-');

                                        PanelSender.Controls["OBJCR"].Text = rgb[0].Replace("@", "");
                                        PanelSender.Controls["OBJCG"].Text = rgb[1].Replace("@", "");
                                        PanelSender.Controls["OBJCB"].Text = rgb[2].Replace("@", "");
                                    }
                                    else
                                    {
                                        System.Drawing.Color rgb = System.Drawing.Color.FromName(Color);
                                        PanelSender.Controls["OBJCR"].Text = rgb.R.ToString().Replace("@", "");
                                        PanelSender.Controls["OBJCG"].Text = rgb.G.ToString().Replace("@", "");
                                        PanelSender.Controls["OBJCB"].Text = rgb.B.ToString().Replace("@", "");
                                    }
                                }
                                //default values
                                else
                                {
                                    PanelSender.Controls["OBJCR"].Text = "255";
                                    PanelSender.Controls["OBJCG"].Text = "255";
                                    PanelSender.Controls["OBJCB"].Text = "255";
                                }

                                PanelSender.Controls["POSX"].Text = posX.Replace("@", "");
                                PanelSender.Controls["POSY"].Text = posY.Replace("@", "");
                            }
                            break;
                    }
                }

                if (PanelSender.Tag == "FUNCT")
                {
                    if (typeName == "Function")
                    {
                        // The function's name is the line without its first character.
                        string funname = currline.Substring(1, currline.Length - 1);
                        PanelSender.Controls[PolyScript_ElementManager.hexaElements_FunctionNameMacro].Text = funname;
                    }
                }
            }
            catch (Exception e)
            {
                // The message includes the type name and the raw line, so a bad line can be found
                // in the source.
                source.SOURCE_SyntaxError(InLine, "Error while getting visual editor.\nException: " + e.Message + "\nType: " + typeName + ", Line: " + currline);
            }
        }
        #endregion
        #region VisualToSource
        /// <summary>
        /// Returns true when entry equals a variable of scriptSource's project, or when entry has
        /// an "_" and the part from its first "_" on is one of the available variable connectors.
        /// The connector test runs inside the loop over project variables, so with no project
        /// variables the result is false. The list is fetched from storage on each call.
        /// </summary>
        bool ConvertToSource_EditorCheckIfVariableExists(string entry , List<string> regVars)
        {
            string[] projvars = PolyEngine_Streaming.Streaming_GetAllProjectScriptVariables(scriptSource.ss_ProjectName, true);

            foreach (var projvar in projvars)
            {
                if (projvar == entry) return true;
                if (entry.Contains("_"))
                {
                    // Example: "pos_x" gives the prefix "pos" and the suffix "_x". The method
                    // returns true if "_x" is one of the connectors, without checking the prefix
                    // against the variable list.
                    string varName = entry.Substring(0, entry.IndexOf("_"));
                    foreach (var  pattern in PolyEngine_SourceCode.SEMANTICS_AvailableVariableConnectors)
                    {
                        if(pattern == entry.Substring(varName.Length,entry.Length - varName.Length))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the source line for one editor control, chosen by the control's Name. A Condition
        /// gives a multi-line block. An unknown name returns an empty string. Most cases prefix "@"
        /// to values that name project variables, which is the marker
        /// ConvertToVisual_FulfillElement removes on load.
        /// </summary>
        public string ConvertToSource(Control c , List<string> E_registeredVariables)
        {
            string src = "";
            switch (c.Name)
            {
                case "Console-Out":
                    // The keyword comes from the control's TYPE child, followed by the text field
                    // as written.
                    src = c.Controls["TYPE"].Text + " " + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                    break;
                case "Console-Clear":
                    src = c.Controls["TYPE"].Text + "()";
                    break;
                case "Substring":
                    var substR = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    var substrV = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                    var substrRes = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) substR = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) substrV = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                    // The result field (field 3) is written without "@" in both branches, matching
                    // how the TRUE branch assigns the plain text.
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text, E_registeredVariables)) substrRes = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;
                    src = c.Controls["TYPE"].Text + " " + substrRes + "," + substR + "," + substrV;
                    break;
                case "Replace":
                    var repTar = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    var repWith = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                    var repRes = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;
                    // Same layout as Substring: the target and replacement get "@" when they name
                    // variables, and the result field is written as is.
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) repTar = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) repWith = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text, E_registeredVariables)) repRes = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;
                    src = c.Controls["TYPE"].Text + " " + repRes + "," + repTar + "," + repWith;
                    break;
                case "Sleep":
                    src = c.Controls["TYPE"].Text + " " + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                    break;
                case "Operators":
                    var Oprnd = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                    // An operand that already starts with "@" is left as it is. Otherwise "@" is
                    // added when the operand names a variable.
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) Oprnd = (Oprnd.StartsWith("@") ? c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text : "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text);
                    // Only the first character of the operator text is written. Example: fields
                    // "a", "+" and "5" give "@a>+5;".
                    src = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text + ">" + c.Controls[PolyScript_ElementManager.hexaElements_OperatorMacro].Text.Substring(0, 1) + (Oprnd) + ";";
                    break;
                case "Condition":
                    string condVar1 = "", condVar2 = "";
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) condVar1 = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) condVar2 = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                    if (String.IsNullOrEmpty(condVar1)) condVar1 = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    if (String.IsNullOrEmpty(condVar2)) condVar2 = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;

                    // Example with ID 7: "if @a = 5 then", "{", "%ConditionTRUE_7_", "}", "else
                    // {", "%ConditionFALSE_7_", "}". Each body is a single placeholder, which is
                    // the shape ConvertToVisual_ConditionsFixer leaves untouched on the next load.
                    src = "if " + condVar1 + " " + c.Controls[PolyScript_ElementManager.hexaElements_ConditionMacro].Text.Substring(0,1) + " " + condVar2 + " then\n{\n%ConditionTRUE_" + c.Controls["ID"].Text + "_"
                        + "\n}\nelse {\n%ConditionFALSE_" + c.Controls["ID"].Text + "_\n}";
                    break;
                case "FunctionJump":
                    // The jump and call elements differ only in their first character, "#" or "%",
                    // which ConvertToVisual_FulfillElement drops on load.
                    src = "#" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                    break;
                case "FunctionCall":
                    src = "%" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                    break;
                case "FileStream-Create":
                    {
                        string fsResvar = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                        string fsPath = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                        string fsFS = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;

                        // Each of the three fields is checked on its own and prefixed with "@"
                        // when it names a variable.
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text, E_registeredVariables)) fsResvar = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) fsPath = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) fsFS = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;

                        src = c.Controls["TYPE"].Text + " " + fsResvar + "," + fsPath + "," + fsFS;
                    }
                    break;
                case "FileStream-Write":
                    {
                        string fsResvar = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                        string fsPath = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                        string fsOverwrite = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                        string fsRep = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;

                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text, E_registeredVariables)) fsResvar = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) fsPath = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) fsOverwrite = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text, E_registeredVariables)) fsRep = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;

                        src = c.Controls["TYPE"].Text + " " + fsResvar + "," + fsPath + "," + fsOverwrite + "," + fsRep;
                    }
                    break;
                case "FileStream-Delete":
                    {
                        string fsResvar = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                        string fsPath = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                        string fsFS = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;

                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text, E_registeredVariables)) fsResvar = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) fsPath = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) fsFS = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;

                        src = c.Controls["TYPE"].Text + " " + fsResvar + "," + fsPath + "," + fsFS;
                    }
                    break;
                case "FileStream-Read":
                    {
                        string fsResvar = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                        string fsPath = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                        string fsFS = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                        string fsVar = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;

                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text, E_registeredVariables)) fsResvar = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) fsPath = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) fsFS = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                        // The variable field gets no "@" even when it matches a project variable.
                        // This is the same field that loading strips of "@".
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text, E_registeredVariables)) fsVar = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;

                        src = c.Controls["TYPE"].Text + " " + fsResvar + "," + fsPath + "," + fsFS + "," + fsVar;
                    }
                    break;
                case "FileStream-ImgRead":
                    {
                        string fsResvar = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                        string fsPath = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                        string fsFS = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                        string fsVar = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;

                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text, E_registeredVariables)) fsResvar = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) fsPath = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) fsFS = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                        if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text, E_registeredVariables)) fsVar = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;

                        src = c.Controls["TYPE"].Text + " " + fsResvar + "," + fsPath + "," + fsFS + "," + fsVar;
                    }
                    break;
                // copos and copos2 are declared in this section, and C# scopes them to the whole
                // switch. The later cases assign them before use, so they depend on these
                // declarations staying here.
                case "CreateObject":
                    string cotype = c.Controls["OBJTYPE"].Text;
                    string coname = c.Controls["OBJNAME"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(coname, E_registeredVariables)) coname = "@" + coname;
                    string copos = c.Controls["POSX"].Text;
                    string copos2 = c.Controls["POSY"].Text;
                    // Empty position and size fields are written as "NULL", and empty colour
                    // fields as "0". Each value then goes through the variable check.
                    if (String.IsNullOrEmpty(copos)) copos = "NULL";
                    if (String.IsNullOrEmpty(copos2)) copos2 = "NULL";
                    if (ConvertToSource_EditorCheckIfVariableExists(copos, E_registeredVariables)) copos = "@" + copos;
                    if (ConvertToSource_EditorCheckIfVariableExists(copos2, E_registeredVariables)) copos2 = "@" + copos2;

                    string cosizeX = c.Controls["SIZEX"].Text;
                    string cosizeY = c.Controls["SIZEY"].Text;
                    if (String.IsNullOrEmpty(cosizeX)) cosizeX = "NULL";
                    if (String.IsNullOrEmpty(cosizeY)) cosizeY = "NULL";
                    if (ConvertToSource_EditorCheckIfVariableExists(cosizeX, E_registeredVariables)) cosizeX = "@" + cosizeX;
                    if (ConvertToSource_EditorCheckIfVariableExists(cosizeY, E_registeredVariables)) cosizeY = "@" + cosizeY;

                    string cor = c.Controls["OBJCR"].Text;
                    string cog = c.Controls["OBJCG"].Text;
                    string cob = c.Controls["OBJCB"].Text;
                    if (String.IsNullOrEmpty(cor)) cor = "0";
                    if (String.IsNullOrEmpty(cog)) cog = "0";
                    if (String.IsNullOrEmpty(cob)) cob = "0";
                    if (ConvertToSource_EditorCheckIfVariableExists(cor, E_registeredVariables)) cor = "@" + cor;
                    if (ConvertToSource_EditorCheckIfVariableExists(cog, E_registeredVariables)) cog = "@" + cog;
                    if (ConvertToSource_EditorCheckIfVariableExists(cob, E_registeredVariables)) cob = "@" + cob;

                    // Example: type Box, name n, position 10 and 20, colour 255, 0, 0 and size 50
                    // by 50 give "CreateObject Box,n,10,20,#255-0-0-,50,50". That is seven fields,
                    // the layout CreateObject loading reads.
                    src = "CreateObject " + cotype + "," + coname + "," + copos + "," + copos2 + ",#" + cor +"-" + cog + "-" + cob + "-," + cosizeX + "," + cosizeY;
                    break;
                case "RemoveObject":
                    copos = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                    // The object name is written exactly as entered, with no variable check.
                    src = "RemoveObject " + copos;
                    break;
                case "SetLocation":
                    copos = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    copos2 = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) copos = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) copos2 = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                    // The variable check runs before the empty defaults, so an empty field is
                    // checked as "" and then becomes "0".
                    if (String.IsNullOrEmpty(copos)) copos = "0";
                    if (String.IsNullOrEmpty(copos2)) copos2 = "0";

                    string coCenter = c.Controls[PolyScript_ElementManager.hexaElements_VarValueMacro].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(coCenter, E_registeredVariables)) coCenter = "@" + coCenter;
                    // Always writes a centre flag, so a reload never falls back to the "0"
                    // default unless the field is empty.
                    src = "SetLocation " + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text + "," + copos + "," + copos2 + "," + coCenter;
                    break;
                case "SetText":
                    copos = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    copos2 = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                    // Both the name and the text are written as entered, with no "@" added.
                    src = "SetText " + copos2 + "," + copos;
                    break;
                case "SetSize":
                    copos = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    copos2 = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) copos = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) copos2 = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;

                    if (String.IsNullOrEmpty(copos)) copos = "0";
                    if (String.IsNullOrEmpty(copos2)) copos2 = "0";
                    // The name in field 3 is written as is, and an empty x or y becomes "0".
                    src = "SetSize " + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text + "," + copos + "," + copos2;
                    break;
                case "SetColor":
                    string coR = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    string coG = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;
                    string coB = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "3"].Text;
                    copos = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;

                    if (String.IsNullOrEmpty(coR)) coR = "0";
                    if (String.IsNullOrEmpty(coG)) coG = "0";
                    if (String.IsNullOrEmpty(coB)) coB = "0";
                    if (ConvertToSource_EditorCheckIfVariableExists(coR, E_registeredVariables)) coR = "@" + coR;
                    if (ConvertToSource_EditorCheckIfVariableExists(coG, E_registeredVariables)) coG = "@" + coG;
                    if (ConvertToSource_EditorCheckIfVariableExists(coB, E_registeredVariables)) coB = "@" + coB;
                    // Always writes the four-field form (name, R, G, B), so loading takes its
                    // four-field branch. The name is written as entered.
                    src = "SetColor " + copos + "," + coR + "," + coG + "," + coB;
                    break;
                case "SetActive":
                    copos = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                    copos2 = c.Controls[PolyScript_ElementManager.hexaElements_VarValueMacro].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(copos2, E_registeredVariables)) copos2 = "@" + copos2;

                    // Only the value gets "@" when it names a variable. The object name is written
                    // as entered.
                    src = "SetActive " + copos + "," + copos2;
                    break;
                case "SwitchImage":
                    copos = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    copos2 = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                    // The name comes first and the path second, the same order SwitchImage loading
                    // reads.
                    src = "SwitchImage " + copos2 + "," + copos;
                    break;
                case "SetWindowSize":
                    copos = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    copos2 = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;

                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text, E_registeredVariables)) copos = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "1"].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text, E_registeredVariables)) copos2 = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro + "2"].Text;

                    if (String.IsNullOrEmpty(copos)) copos = "0";
                    if (String.IsNullOrEmpty(copos2)) copos2 = "0";
                    // An empty width or height is written as "0" after the variable check.
                    src = "SetWindowSize " + copos + "," + copos2;
                    break;
                case "ClearEditor":
                    src = "ClearEditor()";
                    break;
                case "Tick":
                    copos = c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;
                    if (ConvertToSource_EditorCheckIfVariableExists(c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text, E_registeredVariables)) copos = "@" + c.Controls[PolyScript_ElementManager.hexaElements_TextBoxInputMacro].Text;

                    // The interval gets "@" when it names a variable. An empty field gives "Tick "
                    // with nothing after it.
                    src = "Tick " + copos; 
                    break;
                case "Start":
                    src = "Start()";
                    break;
                case "Stop":
                    src = "Stop()";
                    break;
                case "Draw":
                    string cDposx = c.Controls["POSX"].Text;
                    string cDposy = c.Controls["POSY"].Text;
                    if (String.IsNullOrEmpty(cDposx)) cDposx = "NULL";
                    if (String.IsNullOrEmpty(cDposy)) cDposy = "NULL";
                    if (ConvertToSource_EditorCheckIfVariableExists(cDposx, E_registeredVariables)) cDposx = "@" + cDposx;
                    if (ConvertToSource_EditorCheckIfVariableExists(cDposy, E_registeredVariables)) cDposy = "@" + cDposy;

                    string cDsize = c.Controls["SIZE"].Text;
                    if (String.IsNullOrEmpty(cDsize)) cDsize = "NULL";
                    if (ConvertToSource_EditorCheckIfVariableExists(cDsize, E_registeredVariables)) cDsize = "@" + cDsize;

                    string cDr = c.Controls["OBJCR"].Text;
                    string cDg = c.Controls["OBJCG"].Text;
                    string cDb = c.Controls["OBJCB"].Text;
                    if (String.IsNullOrEmpty(cDr)) cDr = "0";
                    if (String.IsNullOrEmpty(cDg)) cDg = "0";
                    if (String.IsNullOrEmpty(cDb)) cDb = "0";
                    if (ConvertToSource_EditorCheckIfVariableExists(cDr, E_registeredVariables)) cDr = "@" + cDr;
                    if (ConvertToSource_EditorCheckIfVariableExists(cDg, E_registeredVariables)) cDg = "@" + cDg;
                    if (ConvertToSource_EditorCheckIfVariableExists(cDb, E_registeredVariables)) cDb = "@" + cDb;

                    // Always writes all four parts. Example: position 5 and 6, size 3 and colour
                    // 0, 0, 255 give "Draw 5,6,3,#0-0-255-", which loading reads through its
                    // optional size and colour branches.
                    src = "Draw " + cDposx + "," + cDposy + "," + cDsize + ",#" + cDr + "-" + cDg + "-" + cDb + "-";
                    break;
                case "ClearDraw":
                    src = "ClearDraw()";
                    break;
            }
            // Returns an empty string for any control name not listed above.
            return src;
        }
        #endregion
    }
}
