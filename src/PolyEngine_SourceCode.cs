/*
 * Interprets a line-based script inside a Windows Forms editor: SOURCE_Compile loads the text into
 * xxINTERNALxLines and walks it with the shared index xxINTERNALxGeneralIndex, handing each line
 * to SOURCE_CompilerProcessing. That dispatcher treats a blank line as the end of a function and
 * handles `#` jumps and `%` calls through a stack of return indexes. Any other line goes in turn
 * to the declaration parser, the keyword dispatcher and the `for>` cycle, and each of these
 * ignores lines not meant for it. Arguments are resolved by
 * xxINTERNAL_GETTER_ReadFromBrackets_CompileContent, which turns `@name`, `$Func(...)` and
 * `Name()` tokens into text taken from the _VARIABLES list, the math helpers or the attached
 * windows. Handlers may move the shared index themselves, and SOURCE_SyntaxError ends a run by
 * pushing that index past the last line. SOURCE_SetUp must attach the windows before editor
 * statements can act.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace PolyEngine
{
    public class PolyEngine_SourceCode
    {
        //external attributes
        public PolyEngine_Window xxEXTERNALxSourceEngineEditor;
        /// <summary>
        /// Scripting window that receives console text and supplies the last key input for
        /// KeyEvent(). SOURCE_Debug and the Start, Stop, Tick and Draw statements check it for null
        /// before use.
        /// </summary>
        public PolyScript_Window xxEXTERNALxSourceScriptingEditor;
        /// <summary>
        /// Run state. Both compile entry points set Compiling and SOURCE_SyntaxError sets Error;
        /// while it is Error, every later SOURCE_SyntaxError call returns at once, so only the
        /// first error of a run is reported.
        /// </summary>
        public _xxINTERNALxSourceState xxINTERNALxSourceState = _xxINTERNALxSourceState.Neutral;
        
        //internal attributes
        public List<_VARIABLES> xxINTERNALxVariables = new List<_VARIABLES>();
        /// <summary>
        /// Script lines in execution order, indexed by xxINTERNALxGeneralIndex. The list is edited
        /// during a run: SOURCE_Compile appends a blank sentinel, `%` calls inside conditions can
        /// insert a "." line, and SOURCE_SyntaxError prefixes a marker to the failing line. Indexes
        /// after an insertion therefore shift by one until the next compile.
        /// </summary>
        public List<string> xxINTERNALxLines = new List<string>();
        /// <summary>
        /// Stack of return addresses. Each `%` call pushes the index of its own line, and the blank
        /// line that ends the called function pops the top entry; SOURCE_ESS_Conditions may add to
        /// the top entry so that execution resumes after the condition's block.
        /// </summary>
        private readonly List<int> xxINTERNALxRegisteredFunctsStoredIndexes = new List<int>();
        /// <summary>
        /// Shared program counter. The driving loops increment it after each line, so a handler
        /// that sets it to N makes N + 1 the next line processed; setting it to
        /// xxINTERNALxLines.Count stops the loops.
        /// </summary>
        private int xxINTERNALxGeneralIndex = 0;
        /// <summary>
        /// Set while a `for&gt;` cycle replays its body, so that a second `for&gt;` met during the
        /// replay is refused.
        /// </summary>
        private bool xxINTERNALxCycleRunning = false;
        /// <summary>
        /// Holds the true and false line paths of the current condition; the single instance is
        /// cleared and refilled by each `if`.
        /// </summary>
        private xxINTERNAL_ConditionLogic_ xxINTERNAL_ConditionLogic = new xxINTERNAL_ConditionLogic_();
        /// <summary>
        /// Images loaded by SwitchImage, found again by their Tag (the resource name). RemoveObject
        /// checks membership here so that it does not dispose an image that other controls may
        /// still show.
        /// </summary>
        private List<Image> xxINTERNALxstoredImages = new List<Image>();


        /// <summary>
        /// Attaches the two windows with `as` casts, so a form of another type leaves the field
        /// null; statements that need the engine window then report an error or do nothing.
        /// </summary>
        public void SOURCE_SetUp(Form SourceEngine, Form SourceCode)
        {
            xxEXTERNALxSourceEngineEditor = SourceEngine as PolyEngine_Window;
            xxEXTERNALxSourceScriptingEditor = SourceCode as PolyScript_Window;
        }

        /// <summary>
        /// Reports a script error once per run. It switches the state to Error, moves the shared
        /// index to the end so every driving loop stops after the current step, and stops the
        /// engine's update. When line is a valid index, the user sees the failing line and may save
        /// a log that lists the declared variables and all script lines; otherwise only a short
        /// message appears.
        /// </summary>
        public void SOURCE_SyntaxError(int line, string reason)
        {
            // The Error state works as a latch, so later calls in the same run show nothing.
            if (xxINTERNALxSourceState != _xxINTERNALxSourceState.Error)
            {
                // Every driving loop tests index < Count, so this ends the run once the current
                // call chain unwinds.
                xxINTERNALxGeneralIndex = xxINTERNALxLines.Count;
                xxINTERNALxSourceState = _xxINTERNALxSourceState.Error;
                if (xxEXTERNALxSourceEngineEditor != null)
                    xxEXTERNALxSourceEngineEditor.EDITOR_Code_STOP();

                // An out-of-range line, such as Count after a run has already ended, cannot be
                // shown, so only the number and the reason are displayed.
                if (line < xxINTERNALxLines.Count)
                {
                    if (MessageBox.Show("SYNTAX ERROR. Line: " + line + "\n\n" + xxINTERNALxLines[line] + "\n\n" + reason + "\n\nWould you like to save the log?", "Syntax Error", MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                

                    // The log starts with a header, then one "type-name" entry per variable, such
                    // as "Integer-score", then all script lines.
                    List<string> outputlog = new List<string>
                    {
                        "--------Syntax Error at line " + line + "--------" + "\nRegistered Variables:" + "\n--------------------------"
                    };
                    foreach (var variable in xxINTERNALxVariables)
                        outputlog.Add(variable.VariableType + "-" + variable.NAME);


                    outputlog.Add("--------------------------" + "\nGenerated Code Log:\n");
                    // Marks the failing line in the stored list itself, so the marker stays in
                    // xxINTERNALxLines until the next compile clears it.
                    for (var index = 0; index < xxINTERNALxLines.Count; index++)
                    {
                        if (index == line)
                        {
                            xxINTERNALxLines[index] = "- - - - - - - > > E R R O R > >" + xxINTERNALxLines[index];
                            break;
                        }
                    }
                    outputlog.AddRange(xxINTERNALxLines);


                    var save = new SaveFileDialog
                    {
                        Title = @"Select Directory To Save Log Code", Filter = @"Text Files | *.txt"
                    };

                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        // File.Create followed by Dispose leaves an empty file at the chosen path,
                        // and WriteAllLines then writes the log into it.
                        File.Create(save.FileName).Dispose();
                        File.WriteAllLines(save.FileName, outputlog.ToArray());
                    }
                    save.Dispose();
                }
                else
                    MessageBox.Show(@"SYNTAX ERROR. Line: " + line + "\n" + reason);
            }
        }

        /// <summary>
        /// Writes a diagnostic line to the scripting window's console; without that window the text
        /// is dropped.
        /// </summary>
        public void SOURCE_Debug(string text)
        {
            if(xxEXTERNALxSourceScriptingEditor != null)
                xxEXTERNALxSourceScriptingEditor.ExConsoleOutput.AppendText(text + "\n");
        }

        /// <summary>
        /// Entry point for a full run. After the reset, the lines plus one blank sentinel are
        /// executed from index 0 until a blank line is met with an empty call stack, an error
        /// occurs, or the list ends.
        /// </summary>
        public void SOURCE_Compile(string[] xxContentToCompile)
        {
            // A compile resets variables, lines, pending calls and the image cache, so nothing
            // carries over from the previous run.
            xxINTERNALxSourceState = _xxINTERNALxSourceState.Compiling;
            xxINTERNALxVariables.Clear();
            xxINTERNALxLines.Clear();
            xxINTERNALxRegisteredFunctsStoredIndexes.Clear();
            xxINTERNALxstoredImages.Clear();
            xxINTERNALxGeneralIndex = 0;
            
            // An empty script leaves the state at Compiling and only posts a console message.
            if (xxContentToCompile.Length == 0)
            {
                SOURCE_Debug("There is nothing to compile...");
                return;
            }
            
            xxINTERNALxLines.AddRange(xxContentToCompile);
            // Blank sentinel. When execution falls off the last line, SOURCE_CompilerProcessing
            // sees a blank line and either returns to a pending caller or ends the run, so the
            // last function needs no blank line of its own.
            xxINTERNALxLines.Add(Environment.NewLine);
            // The loop header and SOURCE_CompilerProcessing share the index; handlers that move it
            // (jumps, calls, conditions, errors) decide which line the increment reaches next.
            for (xxINTERNALxGeneralIndex = 0; xxINTERNALxGeneralIndex < xxINTERNALxLines.Count; xxINTERNALxGeneralIndex++)
                SOURCE_CompilerProcessing(xxINTERNALxLines[xxINTERNALxGeneralIndex]);
        }

        /// <summary>
        /// Runs one named function, or a numeric line index, against the lines and variables left
        /// by the last SOURCE_Compile. Nothing is reset, so variables keep their values between
        /// calls.
        /// </summary>
        public void SOURCE_CompileFromFunction(string FromFunction)//called from ui
        {
            
            if (string.IsNullOrEmpty(FromFunction))
                return;
            
            // The state becomes Compiling even when there are no lines, which also clears an
            // earlier Error latch.
            xxINTERNALxSourceState = _xxINTERNALxSourceState.Compiling;
            if (xxINTERNALxLines.Count == 0)
                return;
            
            var funcindex = xxINTERNAL_GETTER_FindFunctIndexAsGeneral(FromFunction); //this will also set the property GeneralIndex
            // -1 means "not found"; a function may start on line 0.
            if (funcindex < 0)
                SOURCE_Debug("Function '" + FromFunction + "' was not found");
            else
            {
                //start "compilation" in the selected function
                xxINTERNALxGeneralIndex = funcindex;
                // Starts on the function's header line itself; a "-Name" line matches no statement
                // keyword, so processing it has no effect.
                for (; xxINTERNALxGeneralIndex < xxINTERNALxLines.Count; xxINTERNALxGeneralIndex++)
                {
                    SOURCE_CompilerProcessing(xxINTERNALxLines[xxINTERNALxGeneralIndex]);
                    
                    //the var exists because the compiler processing can change the GeneralIndex.
                    if (xxINTERNALxGeneralIndex < xxINTERNALxLines.Count && string.IsNullOrWhiteSpace(xxINTERNALxLines[xxINTERNALxGeneralIndex]))
                    {
                        // Clearing the key input means a later KeyEvent() returns "NULL" until the
                        // window supplies new input.
                        xxEXTERNALxSourceScriptingEditor.ss_ExternalKeyEventInput = "";
                        return;
                    }
                }
                //run complete from 1 function
                xxEXTERNALxSourceScriptingEditor.ss_ExternalKeyEventInput = "";
            }
        }


        /// <summary>
        /// Executes one line. A blank line ends the current function: it resumes the most recent
        /// `%` caller or, with no caller, ends the run. Otherwise comments are skipped, an `else`
        /// outside an active condition is stepped over, and jumps and calls move the index. Any
        /// other line is offered in turn to declarations, keyword statements and the `for&gt;`
        /// cycle.
        /// </summary>
        private void SOURCE_CompilerProcessing(string line)
        {
            if (string.IsNullOrWhiteSpace(line))
            {
                if (xxINTERNALxRegisteredFunctsStoredIndexes.Count > 0)
                {
                    // The popped value is the index of the `%` line, so the caller's loop
                    // increment continues on the line after the call.
                    xxINTERNALxGeneralIndex = xxINTERNALxRegisteredFunctsStoredIndexes[xxINTERNALxRegisteredFunctsStoredIndexes.Count - 1];
                    xxINTERNALxRegisteredFunctsStoredIndexes.RemoveAt(xxINTERNALxRegisteredFunctsStoredIndexes.Count - 1);
                    line = xxINTERNALxLines[xxINTERNALxGeneralIndex];
                }
                else
                    xxINTERNALxGeneralIndex = xxINTERNALxLines.Count;
            }
            else
            {
                //bypass the comment
                if (line.StartsWith("//"))
                    return;

                // An `else` line met while xxINTERNAL_CalledCondition is false is skipped: this
                // happens before any `if` has run, or after a jump or call ended a condition path.
                // The index moves to the next line that is exactly "}", and the increment steps
                // past that brace. Without such a line, the `else` falls through to the other
                // handlers.
                if (line.Length >= 4 && line.Substring(0, 4) == "else" && !xxINTERNAL_CalledCondition)
                {
                    for (var index = xxINTERNALxGeneralIndex; index < xxINTERNALxLines.Count; index++)
                    {
                        if (xxINTERNALxLines[index] == "}")
                        {
                            xxINTERNALxGeneralIndex = index;
                            return;
                        }
                    }
                }
                
                //processing function jump
                if(xxINTERNAL_GETTER_FindFunctIndexAsDefault_ReadFromBrackets(line, xxINTERNALxLines.ToArray()) >= 0)
                {
                    //jump
                    if(line.StartsWith("#"))
                    {
                        // A `#` jump sets the terminate flag so that an enclosing condition stops
                        // running its path, then moves the index to the target header without
                        // pushing a return address. A numeric target such as "#12" sets the index
                        // to 12, so index 13 runs next.
                        xxINTERNAL_TerminateCondition = true;
                        xxINTERNAL_GETTER_FindFunctIndexAsGeneral_ReadFromBrackets(line);
                        return;
                    }
                    
                    //call
                    if (line.StartsWith("%"))
                    {
                        // A `%` call marks the condition as both terminated and index-changing,
                        // which tells SOURCE_ESS_Conditions to shift the pushed return index past
                        // its block.
                        xxINTERNAL_TerminateCondition = true;
                        xxINTERNAL_CalledForIndexChange = true;
                        
                        // Inside a condition whose next script line is also a `%` call, as with a
                        // one-line `if` followed by its call, a "." line is inserted at the
                        // current index unless one already precedes it. On the first pass this
                        // moves the `if` down by one, so the return index (the pushed value plus
                        // 2) points at the call line and execution resumes after it. The "." line
                        // itself matches no handler.
                        if (xxINTERNALxGeneralIndex + 1 < xxINTERNALxLines.Count && xxINTERNALxLines[xxINTERNALxGeneralIndex+ 1].StartsWith("%") && xxINTERNAL_CalledCondition)
                            if (xxINTERNALxLines[xxINTERNALxGeneralIndex - 1] != ".")
                                xxINTERNALxLines.Insert(xxINTERNALxGeneralIndex, ".");

                        // Return address: the index of this call line, popped again by the blank
                        // line that ends the callee.
                        xxINTERNALxRegisteredFunctsStoredIndexes.Add(xxINTERNALxGeneralIndex);
                        xxINTERNAL_GETTER_FindFunctIndexAsGeneral_ReadFromBrackets(line);
                        return;
                    }
                }
                
                
                // Each handler checks for its own form (a type keyword, a statement keyword or
                // "for>"), so a line is normally claimed by only one of them.
                SOURCE_SEM_Variables(line);
                SOURCE_SEM_Statements(line);
                SOURCE_ESS_Cycle(line);
            }
        }
        

        /// <summary>
        /// Scans the line left to right, skipping whitespace and appending every other character to
        /// Definition until it equals a statement keyword. The matching branch then handles the
        /// rest of the line and Definition restarts. A keyword is therefore recognised only as the
        /// first non-blank text: "Sleep 500" matches at "Sleep", while "x Sleep" never matches
        /// because Definition already holds "x".
        /// </summary>
        private void SOURCE_SEM_Statements(string Line)
        {
            var Definition = "";
            var Stat = 0;

            while (Stat < Line.Length)
            {
                if (string.IsNullOrWhiteSpace(Line.Substring(Stat, 1)))
                {
                    //nothing
                }
                else
                {
                    Definition += Line.Substring(Stat, 1);
                    // Console receives the text after the keyword: in "Console-Out hi" the keyword
                    // ends at index 6, so "-Out hi" is passed on. The length check only requires
                    // the line to be longer than the keyword.
                    if (Definition == "Console")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_ESSSTATS_Console(Line.Substring(Stat + 1, Line.Length - Stat - 1));
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Console assignment");
                        Definition = "";
                    }

                    else if (Definition == "Sleep")
                    {
                        // Requires "Sleep", a space and at least one more character. The argument
                        // starts two characters after the keyword's last letter and is resolved
                        // before parsing, so "Sleep @delay" works; the wait blocks the thread that
                        // runs the script for TimeOut milliseconds.
                        if (Line.Length > 6)
                        {
                            var xxContent = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(Line.Substring(Stat + 2, Line.Length - Stat - 2));
                            var TimeOut = 0;
                            if (xxINTERNAL_GETTER_ConvertStringToInt(xxContent, ref TimeOut))
                                Thread.Sleep(TimeOut);
                            else
                                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Sleep assignment [" + xxContent + "]");
                            Definition = "";
                        }
                    }

                    else if (Definition == "Restart")
                    {
                        // Disposes the build window and the engine window, then asks Windows Forms
                        // to restart the application; the bare line "Restart" (seven characters)
                        // already passes the length check.
                        if (Line.Length > 6)
                        {
                            xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.Dispose();
                            xxEXTERNALxSourceEngineEditor.Dispose();
                            Application.Restart();
                            Definition = "";
                        }
                    }

                    else if (Definition == "FileStream")
                    {
                        // Same slicing as Console: "FileStream-Read a,b,c,v" passes "-Read
                        // a,b,c,v".
                        if (Definition.Length < Line.Length)
                            SOURCE_ESSSTATS_FileStream(Line.Substring(Stat + 1, Line.Length - Stat - 1));
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid File Stream assignment");
                        Definition = "";
                    }

                    else if (Definition == "Substring")
                    {
                        // Substring and Replace skip one more character, the separator after the
                        // keyword, so "Substring s,1,3" passes "s,1,3".
                        if (Definition.Length < Line.Length)
                            SOURCE_ESSSTATS_Substring(Line.Substring(Stat + 2, Line.Length - Stat - 2));
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Substring assignment");
                        Definition = "";
                    }

                    else if (Definition == "Replace")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_ESSSTATS_Replace(Line.Substring(Stat + 2, Line.Length - Stat - 2));
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Replace assignment");
                        Definition = "";
                    }

                    else if (Definition == "@")
                    {
                        // A line whose first non-blank character is "@" is an operation; the text
                        // after the "@" ("x>+1;" for "@x>+1;") goes to SOURCE_ESS_Operations.
                        if (Definition.Length < Line.Length)
                            SOURCE_ESS_Operations(Line.Substring(Stat + 1, Line.Length - Stat - 1));
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid operation assignment");
                        Definition = "";
                    }

                    else if (Definition == "if")
                    {
                        // `if` takes no argument here: SOURCE_ESS_Conditions rereads the current
                        // line through the shared index and may move that index past the whole
                        // block.
                        SOURCE_ESS_Conditions();
                        Definition = "";
                    }


                    else if (Definition == "CreateObject")
                    {
                        // The engine statements receive the whole line and strip the keyword by
                        // the length of the EngineComponents name. The keyword must therefore
                        // start at column 0, and each enum name must stay spelled exactly like its
                        // keyword.
                        if (Definition.Length < Line.Length)
                            SOURCE_EngineComponents(EngineComponents.CreateObject, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid CreateObject assignment");
                        Definition = "";
                    }

                    else if (Definition == "RemoveObject")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_EngineComponents(EngineComponents.RemoveObject, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid RemoveObject assignment");
                        Definition = "";
                    }

                    else if (Definition == "SetLocation")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_EngineComponents(EngineComponents.SetLocation, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetLocation assignment");
                        Definition = "";
                    }

                    else if (Definition == "SetText")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_EngineComponents(EngineComponents.SetText, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetText assignment");
                        Definition = "";
                    }

                    else if (Definition == "SetColor")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_EngineComponents(EngineComponents.SetColor, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetColor assignment");
                        Definition = "";
                    }

                    else if (Definition == "SetActive")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_EngineComponents(EngineComponents.SetActive, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetActive assignment");
                        Definition = "";
                    }

                    else if (Definition == "SetSize")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_EngineComponents(EngineComponents.SetSize, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetSize assignment");
                        Definition = "";
                    }

                    else if (Definition == "SwitchImage")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_EngineComponents(EngineComponents.SwitchImage, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SwitchImage assignment");
                        Definition = "";
                    }

                    else if (Definition == "PlaySound")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_EngineComponents(EngineComponents.PlaySound, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid PlaySound assignment");
                        Definition = "";
                    }

                    else if (Definition == "SetWindowSize")
                    {
                        if (Definition.Length < Line.Length)
                            SOURCE_EngineComponents(EngineComponents.SetWindowSize, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetWindowSize assignment");
                        Definition = "";
                    }

                    else if (Definition == "ClearEditor()")
                    {
                        // ClearEditor(), ClearDraw(), Start() and Stop() include their parentheses
                        // in the keyword, so they match only when written with them.
                        SOURCE_EngineComponents(EngineComponents.ClearEditor, Line);
                        Definition = "";
                    }

                    else if (Definition == "Start()")
                    {
                        // `<=` lets the bare line "Start()" through, since the keyword and the
                        // line then have equal length.
                        if (Definition.Length <= Line.Length)
                            SOURCE_EngineComponents(EngineComponents.StartUpdate, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Start[Update] assignment");
                        Definition = "";
                    }

                    else if (Definition == "Stop()")
                    {
                        if (Definition.Length <= Line.Length)
                            SOURCE_EngineComponents(EngineComponents.StopUpdate, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Stop[Update] assignment");
                        Definition = "";
                    }

                    else if (Definition == "Tick")
                    {
                        // Tick and Draw accept a line that equals the keyword; their handlers then
                        // check the argument form themselves.
                        if (Definition.Length <= Line.Length)
                            SOURCE_EngineComponents(EngineComponents.TickUpdate, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Tick[Update] assignment");
                        Definition = "";
                    }

                    else if (Definition == "Draw")
                    {
                        if (Definition.Length <= Line.Length)
                            SOURCE_EngineComponents(EngineComponents.Draw, Line);
                        else
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Draw interface syntax");
                        Definition = "";
                    }

                    else if (Definition == "ClearDraw()")
                    {
                        SOURCE_EngineComponents(EngineComponents.ClearDraw, Line);
                        Definition = "";
                    }
                }

                // Scanning goes on after a match, so text that follows a handled keyword can form
                // another keyword: "Start()Stop()" runs both.
                Stat++;
            }

        }

        /// <summary>
        /// Resolves parameterless built-ins written as "Name()" to text: mouse flags as "1"/"0",
        /// the window size, the cursor position and the application start-up folder. An unknown
        /// name, or one whose window is missing, returns "NULL", which
        /// ReadFromBrackets_CompileContent turns into an empty string.
        /// </summary>
        private string SOURCE_SEM_ReturnFlexibleStatement(string FormalEntry)
        {
            // KeyEvent() yields the scripting window's last key input; once that input has been
            // cleared it yields "NULL" instead.
            if (FormalEntry == "KeyEvent()" && !string.IsNullOrEmpty(xxEXTERNALxSourceScriptingEditor.ss_ExternalKeyEventInput))
                return xxEXTERNALxSourceScriptingEditor.ss_ExternalKeyEventInput;
            
            if(FormalEntry == "MouseDown()" && xxEXTERNALxSourceEngineEditor != null && xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild != null)
                return xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.build_Event_MouseDown ? "1" : "0";
            
            if(FormalEntry == "MouseDownR()" && xxEXTERNALxSourceEngineEditor != null && xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild != null)
                return xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.build_Event_MouseDownR ? "1" : "0";
            
            if(FormalEntry == "MouseOver()" && xxEXTERNALxSourceEngineEditor != null && xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild != null)
                return xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.build_Event_MouseOver ? "1" : "0";
            
            if (FormalEntry == "WindowWidth()" && xxEXTERNALxSourceEngineEditor!= null)
                return xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.Width.ToString();
            
            if (FormalEntry == "WindowHeight()" && xxEXTERNALxSourceEngineEditor != null)
                return xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.Height.ToString();
            
            // Cursor position relative to the build window: the screen position minus the window
            // location minus a fixed 8 (X) or 30 (Y). With the cursor at screen X 500 and the
            // window at X 100, CursorX() returns 392.
            if (FormalEntry == "CursorX()" && xxEXTERNALxSourceEngineEditor != null)
                return (Cursor.Position.X - xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.Location.X - 8).ToString();
            
            if (FormalEntry == "CursorY()" && xxEXTERNALxSourceEngineEditor != null)
                return (Cursor.Position.Y - xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.Location.Y - 30).ToString();
            
            // The S variants return raw screen coordinates, with no window offset.
            if (FormalEntry == "CursorXS()" && xxEXTERNALxSourceEngineEditor != null)
                return (Cursor.Position.X).ToString();
            
            if (FormalEntry == "CursorYS()" && xxEXTERNALxSourceEngineEditor != null)
                return (Cursor.Position.Y).ToString();
            
            if (FormalEntry == "AppPath()" && xxEXTERNALxSourceEngineEditor != null)
                return Application.StartupPath;

            return "NULL";
        }

        /// <summary>
        /// Evaluates a `$Name(args)` call. Parentheses are stripped wherever they occur and the
        /// rest is split on commas, so arguments cannot contain calls or commas. Each argument is
        /// resolved with isJustVariable: a bare or @-prefixed variable name becomes its value, and
        /// a leading "NEG" becomes a minus sign. Unknown names and failed calls return "NULL".
        /// </summary>
        private string SOURCE_SEM_ReturnFlexibleExtendedStatement(string Entry)
        {
            var functionName = Entry;
            if (functionName.Contains("("))
                functionName = Entry.Substring(0, Entry.IndexOf('('));
            
            switch (functionName)
            {
                // Picks an integer from `from` up to but not including `to`, so $Random(1,6) gives
                // 1 to 5. When from > to, from becomes to - 1, so $Random(9,4) always gives 3;
                // equal bounds return that bound. A new generator is seeded from the current
                // millisecond on every call.
                case "$Random":

                    var from = 0;
                    var to = 0;
                    var randentry = Entry.Replace("$Random", "").Replace("(", "").Replace(")", "");
                    var splitrand = randentry.Split(',');
                    if (splitrand.Length == 2)
                    {
                        //@var_Value && @var_Value / StringValue 
                        splitrand[0] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splitrand[0], true);
                        splitrand[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splitrand[1], true);
                        // Bounds that do not parse end as 0, because the conversion helper writes
                        // 0 on failure.
                        xxINTERNAL_GETTER_ConvertStringToInt(splitrand[0], ref from);
                        xxINTERNAL_GETTER_ConvertStringToInt(splitrand[1], ref to);
                        if (from > to)
                            from = to - 1;
                        
                        var randomize = new Random(DateTime.Now.Millisecond);
                        var randomvalue = randomize.Next(from, to);
                        return randomvalue.ToString();
                    }

                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Random [" + splitrand.Length + " of 2]");
                    break;

                // Linear interpolation (1 - t)·a + t·b with t not limited to 0..1:
                // $Lerp(0,10,0.25) gives 2.5, and t = 2 gives 20.
                case "$Lerp":
                    var lerpV1 = 0.0f;
                    var lerpV2 = 0.0f;
                    var lerpTime = 0.0f;

                    var lerpentry = Entry.Replace("$Lerp", "").Replace("(", "").Replace(")", "");
                    var splitlerp = lerpentry.Split(',');
                    if (splitlerp.Length == 3)
                    {
                        //@var_Value && @var_Value / StringValue 
                        //int or float
                        splitlerp[0] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splitlerp[0], true);
                        splitlerp[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splitlerp[1], true);
                        splitlerp[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splitlerp[2], true);
                        xxINTERNAL_GETTER_ConvertStringToFloat(splitlerp[0], ref lerpV1);
                        xxINTERNAL_GETTER_ConvertStringToFloat(splitlerp[1], ref lerpV2);
                        xxINTERNAL_GETTER_ConvertStringToFloat(splitlerp[2], ref lerpTime);
                        
                        return (((1 - lerpTime) * lerpV1 + lerpTime * lerpV2)).ToString();
                    }

                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Linear Interpolation (Lerp) [" + splitlerp.Length + " of 3 - a-b-t]");
                    break;

                // Sine of the argument in radians, formatted with five decimals in the current
                // culture. An argument that does not parse reports an error, and the result is
                // then the sine of 0. The float helper maps "," back to "." when such text is read
                // again.
                case "$Sin":
                    var sin = 0.0f;
                    var sinentry = Entry.Replace("$Sin", "").Replace("(", "").Replace(")", "");
                    if (!string.IsNullOrWhiteSpace(sinentry))
                    {
                        sinentry = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(sinentry, true);
                        if (!xxINTERNAL_GETTER_ConvertStringToFloat(sinentry, ref sin))
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Sin - Nan");
                        return Math.Sin(sin).ToString("0.00000");
                    }
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Sin - NULL");
                    break;

                // Same handling as $Sin, using cosine.
                case "$Cos":
                    var cos = 0.0f;
                    var cosentry = Entry.Replace("$Cos", "").Replace("(", "").Replace(")", "");
                    if (!string.IsNullOrWhiteSpace(cosentry))
                    {
                        cosentry = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(cosentry, true);
                        if (!xxINTERNAL_GETTER_ConvertStringToFloat(cosentry, ref cos))
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Cos - Nan");
                        return Math.Cos(cos).ToString("0.00000");
                    }
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Cos - NULL");
                    break;

                // Limits the first value to [lower, upper]: $Clamp(15,0,10) gives 10 and
                // $Clamp(-3,0,10) gives 0. The lower limit is applied last, so when lower > upper
                // the result is always the lower limit.
                case "$Clamp":
                    var clampValueConvert = 0.0f;
                    var clampLowerLimit = 0.0f;
                    var clampUpperLimit = 0.0f;
                    var clampentry = Entry.Replace("$Clamp", "").Replace("(", "").Replace(")", "");
                    var splitclamp = clampentry.Split(','); 
                    if (splitclamp.Length == 3)
                    {
                        //@var_Value && @var_Value / StringValue 
                        //clamp entry int or float
                        splitclamp[0] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splitclamp[0], true);
                        splitclamp[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splitclamp[1], true);
                        splitclamp[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splitclamp[2], true);
                        xxINTERNAL_GETTER_ConvertStringToFloat(splitclamp[0], ref clampValueConvert);
                        xxINTERNAL_GETTER_ConvertStringToFloat(splitclamp[1], ref clampLowerLimit);
                        xxINTERNAL_GETTER_ConvertStringToFloat(splitclamp[2], ref clampUpperLimit);
                        if (clampValueConvert > clampUpperLimit)
                            clampValueConvert = clampUpperLimit;
                        if (clampValueConvert < clampLowerLimit)
                            clampValueConvert = clampLowerLimit;
                        return clampValueConvert.ToString();
                    }

                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Clamp [" + splitclamp.Length + " of 3]");
                    break;

                // Same handling as $Sin, using tangent.
                case "$Tan":
                    var tan = 0.0f;
                    var tanentry = Entry.Replace("$Tan", "").Replace("(", "").Replace(")", "");
                    if (!string.IsNullOrWhiteSpace(tanentry))
                    {
                        tanentry = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(tanentry, true);
                        if (!xxINTERNAL_GETTER_ConvertStringToFloat(tanentry, ref tan))
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Tan - Nan");
                        return Math.Tan(tan).ToString("0.00000");
                    }
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Tan - NULL");
                    break;

                // Math.Round rounds halves to the even neighbour: $Round(2.5) gives 2 and
                // $Round(3.5) gives 4.
                case "$Round":
                    var roundValue = 0.0f;
                    var entryround = Entry.Replace("$Round", "").Replace("(", "").Replace(")", "");
                    if (!string.IsNullOrWhiteSpace(entryround))
                    {
                        entryround = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(entryround, true);
                        if (!xxINTERNAL_GETTER_ConvertStringToFloat(entryround, ref roundValue))
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Round - Nan");
                        return Math.Round(roundValue).ToString();
                    }
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Round - NULL");
                    break;

                // π rounded to six decimals as text, with any comma separator turned into a dot:
                // "3.141593".
                case "$PI":
                    var PI = (decimal) Math.PI;
                    return Math.Round(PI, 6).ToString().Replace(",", ".");
                
                // Tests the object variable named first for overlap with a second operand. An
                // Object variable as the second operand is passed as a control, a variable of
                // another type is replaced by its value, and anything else is passed as written.
                // The helper's result is mapped to "1"/"0". When a third argument names a variable
                // and the helper returns a touched control, that control is stored under that name
                // as an Object variable, replacing any variable with the same name.
                case "$Overlap":
                    var overlapEntry = Entry.Replace("$Overlap", "").Replace("(", "").Replace(")", "");
                    var splitoverlap = overlapEntry.Split(',');
                    if (splitoverlap.Length < 2)
                    {
                        SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of Overlap [" + splitoverlap.Length + " of 2 or 3]");
                        return "False";
                    }   
                    
                    var ov_control1 = (Control) xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromVars(splitoverlap[0]);
                    Control ov_control2 = null;
                    
                    //check if var exists
                    if (xxINTERNAL_CHECKER_CheckIfVariableExist(splitoverlap[1]))
                    {
                        //if string
                        if (xxINTERNAL_GETTER_GetVarType(splitoverlap[1]) != _VARIABLES._VariablesType.Object)
                            splitoverlap[1] = xxINTERNAL_GETTER_GetVarValue(splitoverlap[1]);
                        else
                           ov_control2 = (Control) xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromVars(splitoverlap[1]);
                    }

                    var overlapResult = PolyScript_Utilities.ObjectAttributes.ObjectOverlap(xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild, ov_control1, ov_control2, splitoverlap[1], out var outcontrol).ToString() == "True" ? "1" : "0";
                    
                    var saverValue = "NULL";
                    if (splitoverlap.Length > 2)
                        saverValue = splitoverlap[2];
                    
                    if (saverValue != "NULL" && overlapResult == "1" && outcontrol != null)
                    {
                        // The target name may use `^`: "hit^i" with i = 2 stores into "hit2".
                        xxINTERNAL_GETTER_AdditionalPseudoArrayConvertor(saverValue, ref saverValue);
                        foreach (var ssVars in xxINTERNALxVariables)
                        {
                            if (ssVars.NAME == saverValue)
                            {
                                xxINTERNALxVariables.Remove(ssVars);
                                break;
                            }
                        }

                        var v = new _VARIABLES
                        {
                            VariableType = _VARIABLES._VariablesType.Object,
                            NAME = saverValue,
                            OBJECT_Value = outcontrol
                        };
                        xxINTERNALxVariables.Add(v);
                    }
                    
                    return overlapResult;
                
                // Checks the screen pixel at (x, y) against a colour given either by name, as in
                // "$TouchPixel(10,20,Red)", or as R,G,B, as in "$TouchPixel(10,20,255,0,0)".
                // Unknown names fall back to gray and RGB parts are clamped to 0..255. Coordinates
                // must be integers; otherwise an error is raised and "0" is returned.
                case "$TouchPixel":
                    var touchPixelEntry = Entry.Replace("$TouchPixel", "").Replace("(", "").Replace(")", "");
                    var splittouchpixel = touchPixelEntry.Split(',');
                    if (splittouchpixel.Length < 3)
                    {
                        SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid TouchPixel syntax [values length " + splittouchpixel.Length + ", required length 3 or 5]");
                        return "0";
                    }
                    
                    splittouchpixel[0] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splittouchpixel[0]);
                    splittouchpixel[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splittouchpixel[1]);
                    if (xxINTERNAL_CHECKER_Decimal(splittouchpixel[0], "int") == false ||
                        xxINTERNAL_CHECKER_Decimal(splittouchpixel[1], "int") == false)
                    {
                        SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid TouchPixel input [One of the inputs is not a number]");
                        return "0";
                    }

                    // The colour name is read from the raw third argument; in the five-argument
                    // form it is then replaced by the RGB colour below.
                    var TouchPixelColor = Color.FromName(splittouchpixel[2]);
                    if (!TouchPixelColor.IsKnownColor)
                        TouchPixelColor = Color.Gray;

                    if (splittouchpixel.Length == 5)
                    {
                        splittouchpixel[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splittouchpixel[2]);
                        splittouchpixel[3] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splittouchpixel[3]);
                        splittouchpixel[4] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(splittouchpixel[4]);

                        int.TryParse(splittouchpixel[2], out int vr);
                        int.TryParse(splittouchpixel[3], out int vg);
                        int.TryParse(splittouchpixel[4], out int vb);

                        vr = Math.Min(Math.Max(vr, 0), 255);
                        vg = Math.Min(Math.Max(vg, 0), 255);
                        vb = Math.Min(Math.Max(vb, 0), 255);

                        TouchPixelColor = Color.FromArgb(vr, vg, vb);
                    }
                    
                    var TouchPixelX = 0;
                    var TouchPixelY = 0;
                    xxINTERNAL_GETTER_ConvertStringToInt(splittouchpixel[0], ref TouchPixelX);
                    xxINTERNAL_GETTER_ConvertStringToInt(splittouchpixel[1], ref TouchPixelY);

                    var overlapResult2 = PolyScript_Utilities.CursorColor.CheckIfColorOverPixel(new PolyScript_Utilities.POINT(TouchPixelX, TouchPixelY), TouchPixelColor).ToString();
                    return overlapResult2 == "True" ? "1" : "0";
            }

            return "NULL";
        }


        /// <summary>
        /// Evaluates "name_Connector", with or without a leading "@", on a declared variable.
        /// Object variables are handed with the connector to
        /// ObjectAttributes.GetAttributeAssignation. For the other types the switch supports
        /// _Length, _IsNum, _IsNumF, _ToInt, _ToFloat, _Abs, _VarName and _VarType. When nothing
        /// answers, an error is raised and the input comes back unchanged.
        /// </summary>
        public string SOURCE_SEM_ReturnVariableConnector(string EntryFunct)
        {
            var helpstorevars = "";
            string nameVar;
            // With "@", the index of "_" is taken on the original text, so one is subtracted for
            // the removed "@": "@score_Length" has "_" at 6 and yields "score" (five characters).
            if (EntryFunct.StartsWith("@"))
                nameVar = EntryFunct.Replace("@", "").Substring(0, EntryFunct.IndexOf("_") - 1);
            else
                nameVar = EntryFunct.Substring(0, EntryFunct.IndexOf("_"));

            xxINTERNAL_GETTER_AdditionalPseudoArrayConvertor(nameVar, ref nameVar);
            // The connector keeps its underscore, so it compares directly against case labels such
            // as "_Length".
            var connector = EntryFunct.Substring(EntryFunct.IndexOf('_'), EntryFunct.Length - EntryFunct.IndexOf('_'));

            foreach (var variable in xxINTERNALxVariables)
            {
                if (nameVar != variable.NAME)
                    continue;

                if (variable.VariableType == _VARIABLES._VariablesType.Object)
                {
                    // The "name-ControlName " text passed along identifies the variable and its
                    // control, or shows NULL when the variable holds none.
                    if (variable.OBJECT_Value != null)
                        helpstorevars += variable.NAME + "-" + ((Control) variable.OBJECT_Value).Name + " ";
                    else
                        helpstorevars += variable.NAME + "-NULL ";
                    return PolyScript_Utilities.ObjectAttributes.GetAttributeAssignation(nameVar + connector, xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild, helpstorevars);
                }

                switch (connector)
                {
                    // _Length measures the value as text: an int holding 1234 gives "4".
                    case "_Length":
                        return xxINTERNAL_GETTER_GetVarValue(variable.NAME).Length.ToString();
                    // _IsNum and _IsNumF return "True"/"False": "12.5" is False for _IsNum and
                    // True for _IsNumF.
                    case "_IsNum":
                        return xxINTERNAL_CHECKER_Decimal(xxINTERNAL_GETTER_GetVarValue(variable.NAME), "int").ToString();
                    case "_IsNumF":
                        return xxINTERNAL_CHECKER_Decimal(xxINTERNAL_GETTER_GetVarValue(variable.NAME), "float").ToString();
                    // _ToInt rounds through the int helper ("2.5" gives "2"); text that does not
                    // parse gives "0".
                    case "_ToInt":
                        var conv1 = 0;
                        xxINTERNAL_GETTER_ConvertStringToInt(xxINTERNAL_GETTER_GetVarValue(variable.NAME), ref conv1);
                        return conv1.ToString();
                    case "_ToFloat":
                        var conv2 = 0.0f;
                        xxINTERNAL_GETTER_ConvertStringToFloat(xxINTERNAL_GETTER_GetVarValue(variable.NAME), ref conv2);
                        return conv2.ToString();
                    // _Abs works only on numeric variables. For other types the switch falls
                    // through and the search goes on, ending in the error below if no variable
                    // answers.
                    case "_Abs":
                        if (variable.VariableType == _VARIABLES._VariablesType.Float)
                            return Math.Abs((decimal) variable.FLOAT_Value).ToString();
                        if (variable.VariableType == _VARIABLES._VariablesType.Integer)
                            return Math.Abs((decimal) variable.INT_Value).ToString();
                        break;
                    case "_VarName":
                        return variable.NAME;
                    case "_VarType":
                        return variable.VariableType.ToString();
                }
            }

            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid use of variable connector! [VName:" + nameVar + ", Connector:" + connector + "]");
            return EntryFunct;
        }


        /// <summary>
        /// Handles declarations of the form "type name value", where type is the lower-cased Key of
        /// a VAR entry in SEMANTICS (int, float, string, bool, object). The value is resolved,
        /// normalised and stored as a new _VARIABLES record after any variable with the same name
        /// is removed, so redeclaring replaces it. Non-string declarations need exactly three
        /// space-separated parts; string values may contain spaces.
        /// </summary>
        private void SOURCE_SEM_Variables(string Line)
        {
            //init checker
            var AcceptedRoute = false;
            foreach (var sem in SEMANTICS)
            {
                // The keyword and one space must come first on the line, so "int x 5" is accepted
                // while " int x 5" and "Int x 5" are not.
                if (sem.Tag != "VAR" || !Line.StartsWith(sem.Key.ToLower() + " "))
                    continue;
                AcceptedRoute = true;
                break;
            }

            if (!AcceptedRoute)
                return;

            //init
            var VariableDataType = "";
            var varname = "";
            var varvalue = "";


            //split
            var line = Line.Split(' ');
            var SpaceExceptionPermitted = true;
            if (line.Length >= 1 && line[0] == "string") //only time to use the method because, strings can contain spaces
                SpaceExceptionPermitted = true;
            else if (line.Length != 3)
                SpaceExceptionPermitted = false;

            if (!SpaceExceptionPermitted)
            {
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid variables syntax [" + line.Length + " of 3]");
            }
            else
            {
                VariableDataType = line[0];
                varname = line[1];
                // `^` builds a name from an index variable: "cell^i" with i = 3 declares "cell3".
                xxINTERNAL_GETTER_AdditionalPseudoArrayConvertor(varname, ref varname);
                // The value is the remainder after "type name ". Example: "string s hi there"
                // gives "hi there". The name length is that of the text written, before "^"
                // conversion.
                varvalue = Line.Substring(VariableDataType.Length + 1 + line[1].Length + 1,
                    Line.Length - VariableDataType.Length - 1 - line[1].Length - 1);

                //handle variable
                foreach (var variable in xxINTERNALxVariables)
                    if (variable.NAME == varname)
                    {
                        xxINTERNALxVariables.Remove(variable);
                        break;
                    }


                // Non-string values lose all spaces before resolution, while string values keep
                // theirs. Resolution turns @name, $Func(...), Name() and connectors into text, and
                // NULL into an empty string.
                varvalue = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(varvalue, removeSpaces: VariableDataType != "string");
                // A plain `^` value is replaced by the composed name, not by that variable's
                // value: "arr^i" with i = 3 becomes the text "arr3".
                if (!varvalue.Contains("_") && !varvalue.StartsWith("@")) 
                    xxINTERNAL_GETTER_AdditionalPseudoArrayConvertor(varvalue, ref varvalue);
                // Commas become dots for every type, so "float f 1,5" stores 1.5 and a string
                // declared as "a,b" stores "a.b".
                varvalue = varvalue.Replace(",",".");
                if (varvalue == "NULL" && (VariableDataType == "int" || VariableDataType == "float"))
                    varvalue = "0";

                if (VariableDataType == "object" && xxEXTERNALxSourceEngineEditor == null)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Unable to use Object datatype: missing Engine Editor");
                    return;
                }

                // An int value may not contain a dot after that replacement, so "int x 2.5" and
                // "int x 2,5" are both rejected.
                if (VariableDataType == "int" && varvalue.Contains("."))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid datatype assignment [" + VariableDataType + "!]");
                    return;
                }
                
                // The name is checked after `^` conversion, so "cell^i" passes even though "^" is
                // an invalid character.
                if (!xxGLOBAL_CHECKER_CheckValidName(varname))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid datatype assignment [The entered variable name '" + varname + "' is not allowed]");
                    return;
                }
                

                switch (VariableDataType)
                {
                    case "int":
                        // TryParse leaves 0 for values that do not parse, such as an empty value
                        // or "abc".
                        int.TryParse(varvalue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var intvar);
                        var storevint = new _VARIABLES
                        {
                            VariableType = _VARIABLES._VariablesType.Integer,
                            NAME = varname,
                            INT_Value = intvar
                        };
                        xxINTERNALxVariables.Add(storevint);
                        return;
                    case "float":
                        float.TryParse(varvalue, NumberStyles.Float, CultureInfo.InvariantCulture, out var floatvar);
                        var storevfloat = new _VARIABLES
                        {
                            VariableType = _VARIABLES._VariablesType.Float,
                            NAME = varname,
                            FLOAT_Value = floatvar
                        };
                        xxINTERNALxVariables.Add(storevfloat);
                        return;
                    case "bool":
                        // Only "1", "0", "True" and "False" are accepted, exactly as written; a
                        // lower-case "true" is rejected by the check below.
                        if (varvalue == "1")
                            varvalue = "True";
                        else if (varvalue == "0")
                            varvalue = "False";

                        if (varvalue != "True" && varvalue != "False")
                        {
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid datatype assignment [" + VariableDataType + "!]");
                            return;
                        }


                        var storebool = new _VARIABLES
                        {
                            VariableType = _VARIABLES._VariablesType.Bool,
                            NAME = varname,
                            BOOL_Value = bool.Parse(varvalue)
                        };
                        xxINTERNALxVariables.Add(storebool);
                        return;
                    case "string":
                        var storestring = new _VARIABLES
                        {
                            VariableType = _VARIABLES._VariablesType.String,
                            NAME = varname,
                            STRING_Value = varvalue
                        };
                        xxINTERNALxVariables.Add(storestring);
                        return;
                    case "object":
                        // Object declarations look up a control by name among the build window's
                        // top-level controls; a missing control is stored as null without an
                        // error.
                        var storevobj = new _VARIABLES
                        {
                            VariableType = _VARIABLES._VariablesType.Object,
                            NAME = varname,
                            OBJECT_Value = xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromSource(varvalue, false)
                        };
                        xxINTERNALxVariables.Add(storevobj);
                        return;
                }
            }
        }

        /// <summary>
        /// Tests whether text parses under the invariant culture. "int" means an integer, and
        /// "float" means a float after commas become dots. Any other type uses NumberStyles.Number,
        /// which accepts thousands separators but no exponent. So "1e3" passes "float" but fails
        /// the default, and "1,000" fails "int".
        /// </summary>
        private bool xxINTERNAL_CHECKER_Decimal(string entry, string type = "any")
        {
            if (type == "int")
                return int.TryParse(entry, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
            if (type == "float")
            {
                entry = entry.Replace(",", ".");
                return float.TryParse(entry, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
            }

            return float.TryParse(entry, NumberStyles.Number, CultureInfo.InvariantCulture, out _);
        }

        private bool xxINTERNAL_CHECKER_CheckIfVariableExist(string entry)
        {
            if (entry.StartsWith("@"))
                entry = entry.Remove(0, 1);
            if(entry.Contains("_"))
                entry = entry.Substring(0, entry.IndexOf('_'));
            
            foreach (var item in xxINTERNALxVariables)
            {
                if (entry == item.NAME)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Rejects a name that contains any character of SEMANTICS_InvalidCharacters; an empty name
        /// passes.
        /// </summary>
        public static bool xxGLOBAL_CHECKER_CheckValidName(string entry)
        {
            for (var i = 0; i < SEMANTICS_InvalidCharacters.Length; i++)
            {
                if (entry.Contains(SEMANTICS_InvalidCharacters[i]))
                    return false;
            }
            
            return true;
        }

        /// <summary>
        /// Parses text to int under the invariant culture. Failing that, commas become dots, and a
        /// parsed double is rounded by Convert.ToInt32, which rounds halves to even ("2.5" gives 2,
        /// "3.5" gives 4). A double outside the int range makes Convert.ToInt32 throw
        /// OverflowException.
        /// </summary>
        private bool xxINTERNAL_GETTER_ConvertStringToInt(string entry, ref int result)
        {
            // TryParse writes 0 to result when it fails, so a caller's preset value does not
            // survive a failed conversion: it ends as 0.
            if (int.TryParse(entry, NumberStyles.Integer, CultureInfo.InvariantCulture, out result)) //no converting needed
                return true;
            
            if (!string.IsNullOrEmpty(entry))
                entry = entry.Replace(",",".");
            
            if (double.TryParse(entry, NumberStyles.Float, CultureInfo.InvariantCulture,
                out var parsedDouble)) //if contains something like 1,2, ..... convert to thise format 10
            {
                result = Convert.ToInt32(parsedDouble);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses text to float under the invariant culture after turning commas into dots, so
        /// "1,5" gives 1.5; on failure TryParse leaves result at 0.
        /// </summary>
        private bool xxINTERNAL_GETTER_ConvertStringToFloat(string entry, ref float result)
        {
            entry = entry.Replace(",", ".");

            if (float.TryParse(entry, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) //no converting needed
                return true;

            if (int.TryParse(entry, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed2))
            {
                result = parsed2;
                return true;
            }
            
            return false;
        }
        /// <summary>
        /// Turns "name^index" into the name followed by the value of the variable called index,
        /// dropping any connector after the index name. With i = 2, "cell^i" becomes "cell2", and
        /// an undeclared index gives just "cell". Text without "^" leaves result untouched, which
        /// is why callers pass the same variable as entry and result.
        /// </summary>
        private void xxINTERNAL_GETTER_AdditionalPseudoArrayConvertor(string entry, ref string result)
        {
            if (!entry.Contains("^"))
                return;
            var arrayName = entry.Substring(0, entry.IndexOf('^'));
            var indexName = entry.Substring(entry.IndexOf('^') + 1, entry.Length - entry.IndexOf('^') - 1);
            if (indexName.Contains("_"))
                indexName = indexName.Substring(0, indexName.IndexOf("_"));
            result = arrayName + xxINTERNAL_GETTER_GetVarValue(indexName);
        }

        /// <summary>
        /// Returns a variable's value as text. Ints and floats use ToString in the current culture,
        /// bools give "True"/"False", and other types give the string field. A leading "@" and
        /// surrounding spaces are removed and `^` names are composed first. An unknown name, or an
        /// empty variable list, gives "".
        /// </summary>
        private string xxINTERNAL_GETTER_GetVarValue(string varName)
        {
            //variables
            //remap
            if (varName.StartsWith("@"))
                varName = varName.Remove(0, 1);

            varName = varName.Trim();
            var value = "";

            if (xxINTERNALxVariables.Count == 0)
                return value;


            xxINTERNAL_GETTER_AdditionalPseudoArrayConvertor(varName, ref varName);

            //read the value
            foreach (var variable in xxINTERNALxVariables)
            {
                if (varName != variable.NAME)
                    continue;

                if (variable.VariableType == _VARIABLES._VariablesType.Integer)
                    value = variable.INT_Value.ToString();
                else if (variable.VariableType == _VARIABLES._VariablesType.Float)
                    value = variable.FLOAT_Value.ToString();
                else if (variable.VariableType == _VARIABLES._VariablesType.Bool)
                    value = variable.BOOL_Value.ToString();
                else
                    value = variable.STRING_Value;
                break;
            }

            return value;
        }

        /// <summary>
        /// Returns the type of the named variable; the name must match exactly, with no "@" or `^`
        /// handling. An unknown name reports Integer, so an operation on an undeclared target takes
        /// the integer branch.
        /// </summary>
        private _VARIABLES._VariablesType xxINTERNAL_GETTER_GetVarType(string varName)
        {
            //read the value
            foreach (var variable in xxINTERNALxVariables)
            {
                if (varName != variable.NAME)
                    continue;

                if (variable.VariableType == _VARIABLES._VariablesType.Integer)
                    return _VARIABLES._VariablesType.Integer;

                if (variable.VariableType == _VARIABLES._VariablesType.Float)
                    return _VARIABLES._VariablesType.Float;

                if (variable.VariableType == _VARIABLES._VariablesType.Bool)
                    return _VARIABLES._VariablesType.Bool;

                if (variable.VariableType == _VARIABLES._VariablesType.String)
                    return _VARIABLES._VariablesType.String;

                return _VARIABLES._VariablesType.Object;
            }

            return _VARIABLES._VariablesType.Integer;
        }


        //Object GET
        private object xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromSource(string varNameID, bool allowSyntaxError = true)
        {
            // Object lookups need the engine window; without it an error is raised even when
            // allowSyntaxError is false.
            if (xxEXTERNALxSourceEngineEditor == null)
            {
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Cannot use Object datatype: missing Engine Editor");
                return null;
            }

            var objectName = varNameID.Replace("@", "");

            // Only the build window's direct child controls are searched, and the first control
            // with a matching Name wins.
            foreach (Control ctrl in xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.Controls)
            {
                if (ctrl.Name == objectName)
                    return ctrl;
            }

            if(allowSyntaxError)
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Object '" + objectName + "' could not be found 0x1");
            return null;
        }
        /// <summary>
        /// Returns the stored object of the first variable with this name, whatever its type. An
        /// unknown name raises an error and returns null, and the engine statements stop when they
        /// receive null.
        /// </summary>
        private object xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromVars(string varNameID)
        {
            var objectName = varNameID.Replace("@", "");
            xxINTERNAL_GETTER_AdditionalPseudoArrayConvertor(varNameID, ref objectName);
            foreach (var variable in xxINTERNALxVariables)
            {
                if (variable.NAME == objectName)
                    return variable.OBJECT_Value;
            }

            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Object '" + objectName + "' could not be found 0x2");
            return null;
        }

        /// <summary>
        /// Finds where a function starts and moves the shared index there. Digits are taken as a
        /// line index directly, so "7" gives 7. Otherwise the first line that is exactly "-" plus
        /// the name is used, so "Main" finds "-Main". When no header matches, it returns -1 and
        /// leaves the index alone.
        /// </summary>
        private int xxINTERNAL_GETTER_FindFunctIndexAsGeneral(string functionName)//using this method enables the InitCommand for ConditionJump method.
        {
            if (xxINTERNAL_CHECKER_Decimal(functionName, "int"))
            {
                xxINTERNALxGeneralIndex = int.Parse(functionName);
                return xxINTERNALxGeneralIndex;
            }

            for(var fndindex = 0; fndindex < xxINTERNALxLines.Count; fndindex++)
            {
                // Skips blank lines and lines longer than one character that do not start with
                // "-"; one-character lines fall through to the exact comparison below.
                if (string.IsNullOrWhiteSpace(xxINTERNALxLines[fndindex]) || (xxINTERNALxLines[fndindex].Length > 1 && xxINTERNALxLines[fndindex].Substring(0, 1) != "-"))
                    continue;
                if(xxINTERNALxLines[fndindex].Substring(0,1) == "-" && xxINTERNALxLines[fndindex].Substring(1, xxINTERNALxLines[fndindex].Length - 1) == functionName)
                {
                    xxINTERNALxGeneralIndex = fndindex;
                    return xxINTERNALxGeneralIndex;
                }
            }
            return -1;
        }


        /// <summary>
        /// Works like xxINTERNAL_GETTER_FindFunctIndexAsGeneral but takes the whole jump or call
        /// line, with every "#" and "%" removed first. A numeric target is taken as a line index
        /// only for `#` jumps, so "#7" goes to index 7 while "%7" looks for a header "-7".
        /// </summary>
        private int xxINTERNAL_GETTER_FindFunctIndexAsGeneral_ReadFromBrackets(string functionLine)//using this method enables the InitCommand for ConditionJump method. This will read the name from the jump line
        {
            //check if we dont need to read from brackets
            var jump = functionLine.Contains("#");
            functionLine = functionLine.Replace("#", "");
            functionLine = functionLine.Replace("%", "");
            if (xxINTERNAL_CHECKER_Decimal(functionLine, "int") && jump)
            {
                xxINTERNALxGeneralIndex = int.Parse(functionLine);
                return xxINTERNALxGeneralIndex;
            }

            for(var fndindex = 0; fndindex < xxINTERNALxLines.Count; fndindex++)
            {
                if (string.IsNullOrWhiteSpace(xxINTERNALxLines[fndindex]) || (xxINTERNALxLines[fndindex].Length > 1 && xxINTERNALxLines[fndindex].Substring(0, 1) != "-"))
                    continue;
                if(xxINTERNALxLines[fndindex].Substring(0,1) == "-" && xxINTERNALxLines[fndindex].Substring(1, xxINTERNALxLines[fndindex].Length - 1) == functionLine)
                {
                    xxINTERNALxGeneralIndex = fndindex;
                    return xxINTERNALxGeneralIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Side-effect-free form of the lookup above. It tests whether a line names an existing
        /// target before anything moves, and returns the target index or -1.
        /// </summary>
        private int xxINTERNAL_GETTER_FindFunctIndexAsDefault_ReadFromBrackets(string functionLine, string[] inText)
        {
            //check if we dont need to read from brackets
            var jump = functionLine.Contains("#");
            functionLine = functionLine.Replace("#", "");
            functionLine = functionLine.Replace("%", "");
            if (xxINTERNAL_CHECKER_Decimal(functionLine, "int") && jump)
            {
                return int.Parse(functionLine);
            }

            for(var fndindex = 0; fndindex < inText.Length; fndindex++)
            {
                if (string.IsNullOrWhiteSpace(inText[fndindex]) || (inText[fndindex].Length > 1 && inText[fndindex].Substring(0, 1) != "-"))
                    continue;
                if(inText[fndindex].Substring(0,1) == "-" && inText[fndindex].Substring(1, inText[fndindex].Length - 1) == functionLine)
                {
                    return fndindex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the index of the header "-" + functionName in inText, matching the whole line.
        /// An empty name or a missing header gives 0, the same result as a header on the first
        /// line.
        /// </summary>
        public int xxGLOBAL_GETTER_FindFunctIndexAsDefault(string functionName, string[] inText)//using this method enables the InitCommand for ConditionJump method.
        {
            if (string.IsNullOrEmpty(functionName))
                return 0;

            for(var fndindex = 0; fndindex < inText.Length; fndindex++)
            {
                if (inText[fndindex] == "-" + functionName)
                    return fndindex;
            }
            return 0;
        }

        public string xxGLOBAL_GETTER_ReadFromBrackets_ReadAndConvertWholeLine(string LineEntry)
        {
            var lineConvert = "";
            var checkString = "";
            for (var i = 0; i < LineEntry.Length; i++)
            {
                var currstring = LineEntry.Substring(i, 1);
                if (string.IsNullOrWhiteSpace(currstring) || currstring == ";")
                {
                    checkString = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(checkString);
                    lineConvert += checkString;
                    if (string.IsNullOrWhiteSpace(currstring))
                        lineConvert += " ";
                    checkString = "";
                }
                else
                    checkString += currstring;
            }

            lineConvert += checkString;
            return lineConvert.Replace("\\n", Environment.NewLine);
        }

        /// <summary>
        /// Resolves one argument to text. With isJustVariable, a declared name (with or without
        /// "@") gives its value or connector result, and anything else is returned as written with
        /// "NEG" turned into "-". Otherwise the form decides: "$" means a math call, a trailing
        /// "()" a built-in, and "@" a variable or connector, while plain text stays as it is. In
        /// that mode, NULL or empty results become "" and a literal \n becomes a line break.
        /// </summary>
        private string xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(string entry, bool isJustVariable = false, bool removeSpaces = true)
        {
            var vEntry = entry;
            if (removeSpaces)
                vEntry = entry.Replace(" ", "");
            if (isJustVariable)
            {
                if (xxINTERNAL_CHECKER_CheckIfVariableExist(vEntry))
                {
                    if (vEntry.Contains("_"))
                        return SOURCE_SEM_ReturnVariableConnector(vEntry);
                    return xxINTERNAL_GETTER_GetVarValue(vEntry);
                }

                // "NEG5" gives "-5".
                if (vEntry.StartsWith("NEG"))
                    vEntry = vEntry.Replace("NEG", "-");
                return vEntry;
            }

            if (vEntry.StartsWith("$"))
                vEntry = SOURCE_SEM_ReturnFlexibleExtendedStatement(vEntry);
            else if (vEntry.EndsWith("()"))
                vEntry = SOURCE_SEM_ReturnFlexibleStatement(vEntry);
            else if (vEntry.StartsWith("@") && vEntry.Contains("_"))
                vEntry = SOURCE_SEM_ReturnVariableConnector(vEntry);
            else if (vEntry.StartsWith("@"))
                vEntry = xxINTERNAL_GETTER_GetVarValue(vEntry);

            if (vEntry == "NULL" || string.IsNullOrEmpty(vEntry))
                return "";
            return vEntry.Replace("\\n", Environment.NewLine);
        }

        /// <summary>
        /// Runs "name&gt;OPvalue OPvalue ...;", the text after the leading "@". The operators = + *
        /// / - apply strictly left to right to a running value that starts as the target's current
        /// value, and each operand ends at the next operator or ";". So "x&gt;=5+3*2;" sets x to
        /// 16, not 11. The result is converted and stored into the target only after the whole line
        /// has been read.
        /// </summary>
        private void SOURCE_ESS_Operations(string Line)
        {
            // A line without ">" is not an operation and is ignored.
            if (!Line.Contains(">"))
                return;

            // The target name is the text before the first ">", with "@" removed and `^` applied.
            var opEntry = Line.Substring(0, Line.IndexOf(">")).Replace("@", "");
            xxINTERNAL_GETTER_AdditionalPseudoArrayConvertor(opEntry, ref opEntry);
            var opEntryValue = xxINTERNAL_GETTER_GetVarValue(opEntry);
            // An undeclared target reports Integer here, and the store loop below finds no
            // variable, so nothing changes.
            var variableType = xxINTERNAL_GETTER_GetVarType(opEntry);

            var actuallyStore = opEntryValue;
            var origVarWorkaround = false;
            var rightVariable = "";
            var operatorVariable = "";
            var equalPart = Line.IndexOf('>') + 1;


            // Two-phase scan. With no pending operator, the next operator character sets one and
            // other characters are skipped. With an operator pending, the characters from the
            // first non-blank one on form the operand until an operator or ";" closes it.
            while (equalPart < Line.Length)
            {
                if (string.IsNullOrEmpty(operatorVariable))
                {
                    origVarWorkaround = false;
                    if (!string.IsNullOrWhiteSpace(Line.Substring(equalPart, 1)) && Operators_CheckForOperator(Line.Substring(equalPart, 1)))
                    {
                        if (Line.Substring(equalPart, 1) == "=")
                            operatorVariable = "equal";
                        else if (Line.Substring(equalPart, 1) == "+")
                            operatorVariable = "add";
                        else if (Line.Substring(equalPart, 1) == "*")
                            operatorVariable = "multi";
                        else if (Line.Substring(equalPart, 1) == "/")
                            operatorVariable = "divid";
                        else if (Line.Substring(equalPart, 1) == "-")
                            operatorVariable = "sub";
                    }
                }
                else
                {
                    // Blanks before an operand are skipped, but blanks inside it are kept: "s>+ hi
                    // there;" appends "hi there".
                    if(!origVarWorkaround && !string.IsNullOrWhiteSpace(Line.Substring(equalPart, 1)))
                        origVarWorkaround = true;

                    if (origVarWorkaround && !Operators_CheckForRightVariableReader(Line.Substring(equalPart, 1)))
                        rightVariable += Line.Substring(equalPart, 1);
                    else if (origVarWorkaround && Operators_CheckForRightVariableReader(Line.Substring(equalPart, 1)))
                    {
                        //Convert var as var name or by connector
                        var varNegatived = rightVariable.StartsWith("NEG");
                        if (varNegatived)
                            rightVariable = rightVariable.Replace("NEG", "");

                        // Operands that start with "@" or "$", or end in "()", are resolved, and
                        // an empty result counts as "0"; other operands are used as written.
                        if (rightVariable.StartsWith("@"))
                        {
                            rightVariable = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(rightVariable);
                            if (string.IsNullOrWhiteSpace(rightVariable))
                                rightVariable = "0";
                        }
                        else if (rightVariable.StartsWith("$"))
                        {
                            rightVariable = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(rightVariable);
                            if (string.IsNullOrWhiteSpace(rightVariable))
                                rightVariable = "0";
                        }
                        else if (rightVariable.EndsWith("()"))
                        {
                            rightVariable = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(rightVariable);
                            if (string.IsNullOrWhiteSpace(rightVariable))
                                rightVariable = "0";
                        }

                        if (varNegatived)
                            rightVariable = "-" + rightVariable;

                        //if int,float operations.
                        if (variableType == _VARIABLES._VariablesType.Integer)
                        {
                            // The presets of 1 do not survive, because the conversion helper
                            // writes 0 on failure; a non-numeric operand therefore counts as 0.
                            var rightOperand = 1;
                            var leftOperand = 1;

                            xxINTERNAL_GETTER_ConvertStringToInt(rightVariable, ref rightOperand);
                            xxINTERNAL_GETTER_ConvertStringToInt(actuallyStore, ref leftOperand);

                            if (leftOperand > int.MaxValue)
                                leftOperand = 0;

                            // Integer division truncates toward zero (7 / 2 gives 3). A zero
                            // divisor raises an error and leaves the running value as it is. Any
                            // other operator, that is "=", replaces the value.
                            if (operatorVariable == "add")
                                leftOperand += rightOperand;
                            else if (operatorVariable == "multi")
                                leftOperand *= rightOperand;
                            else if (operatorVariable == "sub")
                                leftOperand -= rightOperand;
                            else if (operatorVariable == "divid" && rightOperand == 0)
                                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid operation [division by zero]");
                            else if (operatorVariable == "divid")
                                leftOperand /= rightOperand;
                            else
                                leftOperand = rightOperand;

                            actuallyStore = leftOperand.ToString();
                        }

                        //if float operations.
                        else if (variableType == _VARIABLES._VariablesType.Float)
                        {
                            // Float arithmetic has no zero check, so dividing by 0 yields
                            // infinity, or NaN for 0 / 0.
                            var rightOperand = 1.0f;
                            var leftOperand = 1.0f;

                            xxINTERNAL_GETTER_ConvertStringToFloat(rightVariable, ref rightOperand);
                            xxINTERNAL_GETTER_ConvertStringToFloat(actuallyStore, ref leftOperand);

                            if (leftOperand > float.MaxValue)
                                leftOperand = 0;

                            if (operatorVariable == "add")
                                leftOperand += rightOperand;
                            else if (operatorVariable == "multi")
                                leftOperand *= rightOperand;
                            else if (operatorVariable == "sub")
                                leftOperand -= rightOperand;
                            else if (operatorVariable == "divid")
                                leftOperand /= rightOperand;
                            else
                                leftOperand = rightOperand;

                            // The running value is kept as text and converted again on the next
                            // step; the float helper's comma-to-dot handling lets this work under
                            // any culture.
                            actuallyStore = leftOperand.ToString();
                        }
                        //if boolean
                        else if (variableType == _VARIABLES._VariablesType.Bool)
                        {
                            // "x>=!x;" is kept as the marker "!x" and turned into a toggle when
                            // stored. Otherwise "1" and "True" give True and anything else gives
                            // False, and the loop stops after the first bool operand.
                            if (rightVariable == "!" + opEntry)
                            {
                                actuallyStore = "!" + opEntry;
                                break;
                            }

                            if (rightVariable == "0")
                                actuallyStore = "False";
                            else if (rightVariable == "1")
                                actuallyStore = "True";
                            else if (rightVariable != "True" && rightVariable != "False")
                                actuallyStore = "False";
                            else
                                actuallyStore = rightVariable;
                            break;
                        }
                        //if string operations.
                        else if (variableType == _VARIABLES._VariablesType.String)
                        {
                            // Strings support + (append), = (replace) and - (drop as many trailing
                            // characters as the operand has, measured against the original value),
                            // so "hello" - "lo" gives "hel". A - whose operand is as long as the
                            // value, or longer, leaves the running value; * and / are ignored.
                            if (operatorVariable == "add")
                                actuallyStore += rightVariable;
                            else if (operatorVariable == "sub" && opEntryValue.Length > rightVariable.Length)
                                actuallyStore = opEntryValue.Substring(0, opEntryValue.Length - rightVariable.Length);
                            else if (operatorVariable == "equal")
                                actuallyStore = rightVariable;
                        }
                        
                        operatorVariable = "";
                        rightVariable = "";
                        
                        //something like the get "whitespace block" shouldnt be checked here
                        if (!string.IsNullOrWhiteSpace(Line.Substring(equalPart, 1)) && Line.Substring(equalPart, 1) != ";")
                            equalPart--;
                    }
                }

                equalPart++;
            }

            // Only after read the whole line
            foreach (var target in xxINTERNALxVariables)
            {
                if (opEntry == target.NAME)
                {
                    // Stores the result according to the target's declared type. A result that
                    // does not convert raises an error and stores 0 (or false for bools); Object
                    // targets are not changed.
                    if (target.VariableType == _VARIABLES._VariablesType.Integer)
                    {
                        var converting = 0;
                        if (!xxINTERNAL_GETTER_ConvertStringToInt(actuallyStore, ref converting))
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid variable assignment [int!]");
                        target.INT_Value = converting;
                    }

                    else if (target.VariableType == _VARIABLES._VariablesType.Float)
                    {
                        var converting = 0.0f;
                        if (!xxINTERNAL_GETTER_ConvertStringToFloat(actuallyStore, ref converting))
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid variable assignment [float!]");
                        target.FLOAT_Value = converting;
                    }

                    else if (target.VariableType == _VARIABLES._VariablesType.Bool)
                    {
                        bool converting;
                        if (actuallyStore != "!" + opEntry)
                        {
                            if (!bool.TryParse(actuallyStore, out converting))
                                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid variable assignment [bool!]");
                        }
                        else
                        {
                            // Toggle: the stored value is inverted, so true becomes false and
                            // false becomes true.
                            converting = target.BOOL_Value = !target.BOOL_Value;
                        }

                        target.BOOL_Value = converting;
                    }

                    else if (target.VariableType == _VARIABLES._VariablesType.String)
                    {
                        target.STRING_Value = actuallyStore;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// The five operator characters accepted by SOURCE_ESS_Operations.
        /// </summary>
        private bool Operators_CheckForOperator(string Entry)
        {
            if (Entry == "=" || Entry == "+" || Entry == "*" || Entry == "/" || Entry == "-")
                return true;
            
            return false;
        }

        /// <summary>
        /// Characters that close an operand: the operators plus ";".
        /// </summary>
        private bool Operators_CheckForRightVariableReader(string Entry)
        {
            if (Entry == "=" || Entry == "+" || Entry == "*" || Entry == "/" || Entry == "-" || Entry == ";")
                return true;
            return false;
        }

        /// <summary>
        /// Runs "for&gt;start&gt;end", followed by a "{" line, a body and the first "}" line after
        /// it. The body is replayed end - start - 1 times here, and the shared index is left on the
        /// `for` line, so the main loop then runs the body once more in sequence. "for&gt;0&gt;3"
        /// therefore runs the body three times in all, and "for&gt;5&gt;5" still runs it once. A
        /// body line starting with "if " stops the cycle with an error.
        /// </summary>
        private void SOURCE_ESS_Cycle(string Line)
        {
            // Needs "for>" at column 0 on a line longer than five characters.
            if (Line.Length > 5 && Line.Substring(0, 4) == "for>")
            {
                if (xxINTERNALxCycleRunning)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "'for cycle' is already running! It's not possible to use multiple 'for cycles' at once");
                    return;
                }
            
                var startindex = 0;
                var endindex = 1;
            
                var split = Line.Split('>');
                if (split.Length != 3)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid 'for cycle' syntax");
                    return;
                }
            
                // Bounds written with "@" are resolved, and bounds that do not parse become 0.
                if(split[1].Contains("@"))
                    split[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(split[1]);
            
                if(split[2].Contains("@"))
                    split[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(split[2]);
            
                int.TryParse(split[1], out startindex);
                int.TryParse(split[2], out endindex);
            
                // A start greater than the end is an error; equal bounds are allowed.
                if (startindex > endindex)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid 'for cycle' syntax [start index must be lower than the length index]");
                    return;
                }
            
                if (!xxINTERNALxLines[xxINTERNALxGeneralIndex + 1].Replace(" ", "").StartsWith("{"))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid 'for cycle' syntax [missing {]");
                    return;
                }
                var matchingIndex = 1;
                var foundmatchindex = false;
                // The body ends at the first line that reads "}" once spaces are removed.
                for (var i = xxINTERNALxGeneralIndex + 1; i < xxINTERNALxLines.Count; i++)
                {
                    if (xxINTERNALxLines[i].Replace(" ", "") == "}")
                    {
                        foundmatchindex = true;
                        matchingIndex = i;
                        break;
                    }
                }

                if (!foundmatchindex)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid 'for cycle' syntax [missing }]");
                    return;
                }
                
            
            
                //logic
                xxINTERNALxCycleRunning = true;
                // The body starts two lines below the header, after the "{" line.
                var bodyFirstIndex = xxINTERNALxGeneralIndex + 2;
                for (var li = startindex; li < endindex - 1; li++)
                {
                    for (var j = bodyFirstIndex; j < matchingIndex; j++)
                    {
                        if (xxINTERNALxLines[j].StartsWith("if "))
                        {
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Conditions are not yet allowed in the 'for cycle'!");
                            xxINTERNALxCycleRunning = false;
                            return;
                        }
                        // Body lines run through the full dispatcher, so they may declare, assign,
                        // call or jump; the replay loop itself counts with its own index j.
                        SOURCE_CompilerProcessing(xxINTERNALxLines[j]);
                    }
                }
                xxINTERNALxCycleRunning = false;
            }
        }

        /// <summary>
        /// Set when a `#` jump or `%` call runs; a condition path checks it after each line so that
        /// it can stop early.
        /// </summary>
        private bool xxINTERNAL_TerminateCondition = false;
        /// <summary>
        /// Snapshot of the two branches of the current `if`. The true path holds the body lines,
        /// and the false path holds the "else{" line followed by the else body, so its count
        /// includes that header.
        /// </summary>
        private class xxINTERNAL_ConditionLogic_
        {
            public List<string> Condit_TruePath = new List<string>();
            public List<string> Condit_FalsePath = new List<string>();

            /// <summary>
            /// Emptied at the start of every condition.
            /// </summary>
            public void Clear()
            {
                Condit_FalsePath.Clear();
                Condit_TruePath.Clear();
            }
        }

        /// <summary>
        /// Set together with the terminate flag, by `%` calls only. It tells SOURCE_ESS_Conditions
        /// that the top of the return stack must be moved past the block.
        /// </summary>
        private bool xxINTERNAL_CalledForIndexChange;
        /// <summary>
        /// True while a condition is being handled. A jump or call inside a path clears it, which
        /// lets SOURCE_CompilerProcessing skip an `else` met after the call returns.
        /// </summary>
        private bool xxINTERNAL_CalledCondition;
        /// <summary>
        /// Handles the `if` at the shared index. The branch is either the single next line or a "{"
        /// block up to the first "}", which may be followed by "else{" ... "}" in the block form
        /// only. The condition picks a path, whose lines run one by one. When no jump or call ends
        /// the path, the index moves so that the loop's next line is the closing brace, or the line
        /// after a one-line body. When a call ends it, the pushed return index is shifted instead.
        /// </summary>
        private void SOURCE_ESS_Conditions()
        {
            xxINTERNAL_TerminateCondition = false;
            xxINTERNAL_CalledForIndexChange = false;
            xxINTERNAL_CalledCondition = true;
            
            xxINTERNAL_ConditionLogic.Clear();
            var ModuleEntry = xxINTERNALxLines[xxINTERNALxGeneralIndex];
            // One-line form when the next line does not start with "{": "if @a = 1 then" followed
            // by "%Hit" runs just that line.
            bool xxOneLineTru = !xxINTERNALxLines[xxINTERNALxGeneralIndex + 1].Replace(" ", "").StartsWith("{");
            var validBlock = xxOneLineTru;
            var returnIndex = xxOneLineTru ? 0 : 1;
            if (!xxOneLineTru)
            {
                for (var i = xxINTERNALxGeneralIndex + 2; i < xxINTERNALxLines.Count; i++)
                {
                    // The block ends at the first line that reads "}" once spaces are removed; a
                    // line starting with "if" inside it is an error, so conditions do not nest.
                    if (xxINTERNALxLines[i].Replace(" ", "") == "}")
                    {
                        validBlock = true;
                        break;
                    }

                    if (xxINTERNALxLines[i].Length > 2 && xxINTERNALxLines[i].Substring(0, 2) == "if")
                    {
                        SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid condition syntax [Condition needs ending mark }]");
                        return;
                    }
                    xxINTERNAL_ConditionLogic.Condit_TruePath.Add(xxINTERNALxLines[i]);
                }
            }
            else
                xxINTERNAL_ConditionLogic.Condit_TruePath.Add(xxINTERNALxLines[xxINTERNALxGeneralIndex + 1]);

            // An empty block or a missing "}" is an error.
            if (xxINTERNAL_ConditionLogic.Condit_TruePath.Count == 0 || validBlock == false)
            {
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid condition syntax [Missing operand lines]");
                return;
            }

            //false command
            if (xxINTERNALxGeneralIndex + 2 + xxINTERNAL_ConditionLogic.Condit_TruePath.Count < xxINTERNALxLines.Count)
            {
                if (!xxOneLineTru && xxINTERNALxLines[xxINTERNALxGeneralIndex + 3 + xxINTERNAL_ConditionLogic.Condit_TruePath.Count].Replace("{", "").Replace(" ", "") == "else")
                {
                    var validBlockFalse = false;
                    
                    // Accepted else lines reduce to "else" once braces and spaces are removed and
                    // end with "{", as in "else{" or "else {".
                    if (!xxINTERNALxLines[xxINTERNALxGeneralIndex + 3 + xxINTERNAL_ConditionLogic.Condit_TruePath.Count].EndsWith("{"))
                    {
                        SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid condition syntax [Missing condition mark {]");
                        return;
                    }
                    
                    // Collection starts at the else line itself, so the false path's first entry
                    // is that header. Running it does nothing, because SOURCE_CompilerProcessing
                    // lets an `else` through while a condition is active.
                    for (var i = xxINTERNALxGeneralIndex + 3 + xxINTERNAL_ConditionLogic.Condit_TruePath.Count; i < xxINTERNALxLines.Count; i++)
                    {
                        if (xxINTERNALxLines[i].Replace(" ", "") == "}")
                        {
                            validBlockFalse = true;
                            break;
                        }

                        if (xxINTERNALxLines[i].Length > 2 && xxINTERNALxLines[i].Substring(0, 2) == "if")
                        {
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid condition syntax [Else condition needs ending mark }]");
                            return;
                        }
                        xxINTERNAL_ConditionLogic.Condit_FalsePath.Add(xxINTERNALxLines[i]);
                        
                    }

                    if (xxINTERNAL_ConditionLogic.Condit_FalsePath.Count == 0 || validBlockFalse == false)
                    {
                        SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid condition syntax");
                        return;
                    }
                }
            }


            // Each path line goes through the full dispatcher, and a path stops at the first line
            // that jumps or calls.
            if (Conditions_ConditionResult(ModuleEntry))
            {
                for (var i = 0; i < xxINTERNAL_ConditionLogic.Condit_TruePath.Count; i++)
                {
                    SOURCE_CompilerProcessing(xxINTERNAL_ConditionLogic.Condit_TruePath[i]);
                    if (xxINTERNAL_TerminateCondition)
                    {
                        // For a call from the true path, the pushed index (the `if` line) grows by
                        // 2, and after the return the loop resumes at the `if` plus 3. For a block
                        // whose first body line is the call, that is the next body line, so the
                        // remaining lines run in sequence and a following `else` is skipped.
                        if (xxINTERNAL_CalledForIndexChange)
                            xxINTERNALxRegisteredFunctsStoredIndexes[xxINTERNALxRegisteredFunctsStoredIndexes.Count-1] += 2;
                        xxINTERNAL_CalledCondition = false;
                        break;
                    }
                }
            }
            else
            {
                if (xxINTERNAL_ConditionLogic.Condit_FalsePath.Count > 0)
                {
                    for (var i = 0; i < xxINTERNAL_ConditionLogic.Condit_FalsePath.Count; i++)
                    {
                        SOURCE_CompilerProcessing(xxINTERNAL_ConditionLogic.Condit_FalsePath[i]);
                        if (xxINTERNAL_TerminateCondition)
                        {
                            if (xxINTERNAL_CalledForIndexChange)
                            {
                                // For a call from the else path, the return index grows by 3, plus
                                // the true path count, plus the position i of the call within the
                                // false path. This lands on the call line inside the else block,
                                // so execution resumes right after it.
                                xxINTERNALxRegisteredFunctsStoredIndexes[xxINTERNALxRegisteredFunctsStoredIndexes.Count-1] += 3;
                                if (xxINTERNAL_ConditionLogic.Condit_TruePath.Count > 0)
                                    xxINTERNALxRegisteredFunctsStoredIndexes[xxINTERNALxRegisteredFunctsStoredIndexes.Count-1] += xxINTERNAL_ConditionLogic.Condit_TruePath.Count + i;
                            }
                            xxINTERNAL_CalledCondition = false;
                            break;
                        }
                    }
                }
            }

            // Without a jump or call, the index skips the lines consumed: returnIndex (1 for the
            // "{" line) plus both path counts, plus 1 for the true block's closing brace when an
            // else exists.
            if (!xxINTERNAL_TerminateCondition)
            {
                xxINTERNALxGeneralIndex += (returnIndex + xxINTERNAL_ConditionLogic.Condit_TruePath.Count + xxINTERNAL_ConditionLogic.Condit_FalsePath.Count);
                if (xxINTERNAL_ConditionLogic.Condit_FalsePath.Count > 0)
                    xxINTERNALxGeneralIndex += 1;
            }
        }

        private bool Conditions_ConditionResult(string Line)
        {
            var ConditionReturn = false; //start
            // Drops the first three characters, the "if " prefix.
            if (Line.Length > 3)
                Line = Line.Substring(3, Line.Length - 3); //remove simple if
            var lastOperator = "";
            var Var1 = "";
            var Var2 = "";
            var lastConnector = "";
            // Splits on single spaces: a double space makes an empty token and shifts every later
            // group.
            var tokens = Line.Split(' ');
            if (tokens.Length < 3)
            {
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid condition syntax [params: " + tokens.Length + " of 4]");
                return false;
            }

            //loop parse v1 operator v2 operator2 v1 operator2 v2            
            var partIndex = 0;
            var previousResult = false;
            foreach (var token in tokens)
            {
                if (partIndex == 0)
                {
                    //with brackets only
                    Var1 = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(token); //state last var
                }
                else if (partIndex == 1)
                {
                    lastOperator = token;
                }
                else if (partIndex == 2)
                {
                    //with brackets only
                    Var2 = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(token); //state last var
                }

                if (partIndex > 2)
                {
                    // When one side is True or False, every '1' and '0' character of the other
                    // side is replaced, so a lone "1" compares equal to "True" and a lone "0" to
                    // "False".
                    if (Var1 == "True" || Var1 == "False")
                    {
                        Var2 = Var2.Replace("1", "True"); //reset to bool
                        Var2 = Var2.Replace("0", "False"); //reset to bool

                    }
                    if (Var2 == "True" || Var2 == "False")
                    {
                        Var1 = Var1.Replace("1", "True"); //reset to bool
                        Var1 = Var1.Replace("0", "False"); //reset to bool

                    }

                    ConditionReturn = Conditions_ConditionInternalImpact(Var1, Var2, lastOperator);
                    // & and | combine with the previous group's result; for the first group, or
                    // any other connector, the result of this group alone is kept.
                    if (lastConnector == "&")
                        ConditionReturn = previousResult & ConditionReturn;
                    else if (lastConnector == "|")
                        ConditionReturn = previousResult | ConditionReturn;

                    lastConnector = token;
                    previousResult = ConditionReturn;
                    partIndex = 0;
                }
                else
                    partIndex++;
            }

            // "then" is checked only after evaluation; a missing one raises an error and the
            // result becomes false.
            if (!Line.EndsWith("then"))
            {
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid condition syntax [missing then statement!]");
                return false;
            }

            return ConditionReturn;
        }

        /// <summary>
        /// Compares two resolved operands. When both parse as numbers in the default
        /// CHECKER_Decimal style, they are compared as floats with &gt; &lt; = !, plus ( for &lt;=
        /// and ) for &gt;=. Otherwise they are compared as text: = and ! by content, &gt; and &lt;
        /// by length, - for equal length and | for unequal length. The operators 0 and 1 test
        /// whether the first operand is "True". Unknown operators give false.
        /// </summary>
        private bool Conditions_ConditionInternalImpact(string var1, string var2, string operator_)
        {
            //check for operator type
            var returncondition = false; //start
            if (xxINTERNAL_CHECKER_Decimal(var1) && xxINTERNAL_CHECKER_Decimal(var2))
            {
                //number processing
                float value1 = 0;
                float value2 = 0;
                xxINTERNAL_GETTER_ConvertStringToFloat(var1, ref value1);
                xxINTERNAL_GETTER_ConvertStringToFloat(var2, ref value2);
                if (operator_ == ">")
                {
                    if (value1 > value2)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                if (operator_ == "<")
                {
                    if (value1 < value2)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                if (operator_ == "(")
                {
                    if (value1 <= value2)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                if (operator_ == ")")
                {
                    if (value1 >= value2)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                if (operator_ == "=")
                {
                    if (value1 == value2)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                if (operator_ == "!")
                {
                    if (value1 != value2)
                        returncondition = true;
                    else
                        returncondition = false;
                }
            }
            else
            {
                //word & bool processing
                if (operator_ == "=")
                {
                    if (var1 == var2)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                if (operator_ == ">")
                {
                    if (var1.Length > var2.Length)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                if (operator_ == "<")
                {
                    if (var1.Length < var2.Length)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                if (operator_ == "-")
                {
                    if (var1.Length == var2.Length)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                if (operator_ == "!")
                {
                    if (var1 != var2)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                if (operator_ == "|")
                {
                    if (var1.Length != var2.Length)
                        returncondition = true;
                    else
                        returncondition = false;
                }

                // "0" is true when the first operand is anything but "True"; "1" is true only when
                // it is "True".
                if (operator_ == "0")
                {
                    if (var1 == "True")
                        returncondition = false;
                    else
                        returncondition = true;
                }
                else if (operator_ == "1")
                {
                    if (var1 == "True")
                        returncondition = true;
                    else
                        returncondition = false;
                }
            }

            return returncondition;
        }

        /// <summary>
        /// Console statements: "-Out text" appends the resolved text and a line break to the
        /// console, "-Clear()" empties it, and anything else is an error.
        /// </summary>
        private void SOURCE_ESSSTATS_Console(string Line)
        {
            var AcceptedOut = false;
            if (Line.StartsWith("-Out "))
            {
                AcceptedOut = true;
                //with readers
                var xxContent = Line.Replace("-Out ", "");
                var output = xxGLOBAL_GETTER_ReadFromBrackets_ReadAndConvertWholeLine(xxContent);
                // "Console-Out NULL" prints nothing.
                if (output != "NULL")
                    xxEXTERNALxSourceScriptingEditor.ExConsoleOutput.AppendText(output + Environment.NewLine);
            }
            else if (Line.StartsWith("-Clear()"))
            {
                AcceptedOut = true;
                xxEXTERNALxSourceScriptingEditor.ExConsoleOutput.Clear();
            }

            if (!AcceptedOut)
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Console assignment");
        }

        /// <summary>
        /// "Substring name,start,length" cuts the String variable's value to length characters from
        /// start and writes it back, so "hello",1,3 gives "ell". Start and length are resolved
        /// first and must satisfy 0 &lt;= start, length &gt; 0 and start + length &lt;= the value's
        /// length. Otherwise an error is raised and the value is written back unchanged.
        /// </summary>
        private void SOURCE_ESSSTATS_Substring(string Line)
        {
            var xxDestinyVar = "";
            var StorageString = "";
            var StartText = "0";
            var LengthText = "0";

            var xxContent = Line;
            var contentsplit = xxContent.Split(',');

            if (contentsplit.Length != 3)
            {
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Substring syntax [" + contentsplit.Length + " of 3]");
            }
            else
            {
                if (!xxINTERNAL_CHECKER_CheckIfVariableExist(contentsplit[0]))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Variable doesn't exist [" + contentsplit[0] + "]");
                    return;
                }

                xxDestinyVar = contentsplit[0].Replace(" ", "");
                StorageString = xxINTERNAL_GETTER_GetVarValue(xxDestinyVar);
                StartText = contentsplit[1];
                LengthText = contentsplit[2];
                StartText = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(StartText);
                LengthText = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(LengthText);
                if (!xxINTERNAL_CHECKER_Decimal(StartText) ||
                    !xxINTERNAL_CHECKER_Decimal(LengthText))
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Substring syntax [invalid Start(" + StartText + ") or Length(" + LengthText + ") index of " + StorageString.Length + "]"); //"Invalid index"
                else
                {
                    int.TryParse(StartText, out var start);
                    int.TryParse(LengthText, out var length);
                    if (!string.IsNullOrEmpty(StorageString) && start <= StorageString.Length &&
                        start >= 0 && length + start <= StorageString.Length && length > 0)
                        StorageString = StorageString.Substring(start, length);
                    else
                        SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Substring syntax [invalid Start(" + StartText + ") or Length(" + LengthText + ") index of " + StorageString.Length + "]"); //"Invalid index"
                    foreach (var variable in xxINTERNALxVariables)
                    {
                        // Only a String variable whose name equals the first field, with spaces
                        // removed, is updated.
                        if (variable.NAME != xxDestinyVar || variable.VariableType != _VARIABLES._VariablesType.String)
                            continue;
                        variable.STRING_Value = StorageString;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// "Replace name,from,to" replaces every occurrence of from with to in the String
        /// variable's value. Both texts are resolved with their spaces removed, and an empty from
        /// makes string.Replace throw ArgumentException.
        /// </summary>
        private void SOURCE_ESSSTATS_Replace(string Line)
        {
            var xxDestinyVar = "";
            var StorageString = "";
            var replaceFrom = "";
            var replaceTo = "";

            var xxContent = Line;
            var contentsplit = xxContent.Split(',');

            if (contentsplit.Length != 3)
            {
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Replace syntax [" + contentsplit.Length + " of 3]");
            }
            else
            {
                if (!xxINTERNAL_CHECKER_CheckIfVariableExist(contentsplit[0]))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Variable doesn't exist [" + contentsplit[0] + "]");
                    return;
                }

                xxDestinyVar = contentsplit[0].Replace(" ", "");
                StorageString = xxINTERNAL_GETTER_GetVarValue(xxDestinyVar);
                replaceFrom = contentsplit[1];
                replaceTo = contentsplit[2];
                replaceFrom = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(replaceFrom);
                replaceTo = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(replaceTo);
                StorageString = StorageString.Replace(replaceFrom, replaceTo);

                foreach (var variable in xxINTERNALxVariables)
                {
                    if (variable.NAME != xxDestinyVar || variable.VariableType != _VARIABLES._VariablesType.String)
                        continue;
                    variable.STRING_Value = StorageString;
                    break;
                }
            }
        }

        /// <summary>
        /// File statements use "directory,name,extension". The path is the directory, a "/" unless
        /// it already ends in one, the name, a dot and the extension with its dots removed:
        /// "D:,hello,.txt" gives "D:/hello.txt". Create replaces any file with an empty one, and
        /// Write overwrites existing files only. Read copies a file into a String variable ("" when
        /// missing), and Delete removes it. Run hands a target to the shell, and ImgRead loads a
        /// picture for an Object variable's control. Only I/O errors, plus Win32Exception for Run,
        /// become script errors.
        /// </summary>
        private void SOURCE_ESSSTATS_FileStream(string Line)
        {
            string DirectoryPath;
            string FileName;
            string FileExt;
            string FileTextStream;

            var AcceptedFStream = false;
            if (Line.StartsWith("-Create "))
            {
                AcceptedFStream = true;
                var xxContent = Line.Replace("-Create ", "");
                var FileStreamAttributes = xxContent.Split(',');
                if (FileStreamAttributes.Length != 3)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Create syntax [" + FileStreamAttributes.Length + " of 3]");
                    return;
                }

                DirectoryPath = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[0]);
                FileName = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[1]);
                FileExt = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[2]);
                if (string.IsNullOrEmpty(DirectoryPath) || string.IsNullOrEmpty(FileName) ||
                    string.IsNullOrEmpty(FileExt))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Create syntax - One of the attributes is empty");
                    return;
                }

                FileExt = FileExt.Replace(".", "");
                try
                {
                    var fullPath = DirectoryPath + (!DirectoryPath.EndsWith("/") ? "/" : "") + FileName + "." + FileExt;
                    if (File.Exists(fullPath))
                    {
                        //deleting existing
                        File.Delete(fullPath);
                    }

                    // File.Create returns an open stream, and disposing it right away leaves an
                    // empty file.
                    File.Create(fullPath).Dispose();
                }
                catch (IOException IOEx)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Create syntax [Exception: " + IOEx.Message + "]");
                    return;
                }
            }
            else if (Line.StartsWith("-Write "))
            {
                AcceptedFStream = true;
                var xxContent = Line.Replace("-Write ", "");
                var FileStreamAttributes = xxContent.Split(',');
                if (FileStreamAttributes.Length != 4)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Write syntax [" + FileStreamAttributes.Length + " of 4]");
                    return;
                }

                DirectoryPath = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[0]);
                FileName = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[1]);
                FileExt = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[2]);
                // The text is converted like Console-Out output; because the fields are split on
                // commas, text that contains a comma fails the field count check above.
                FileTextStream = xxGLOBAL_GETTER_ReadFromBrackets_ReadAndConvertWholeLine(FileStreamAttributes[3]);
                if (string.IsNullOrEmpty(DirectoryPath) || string.IsNullOrEmpty(FileName) ||
                    string.IsNullOrEmpty(FileExt))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Write syntax - One of the attributes is empty");
                    return;
                }

                FileExt = FileExt.Replace(".", "");
                try
                {
                    var fullPath = DirectoryPath + (!DirectoryPath.EndsWith("/") ? "/" : "") + FileName + "." + FileExt;
                    // Write does nothing when the file does not exist, so the file has to be
                    // created first with FileStream-Create.
                    if (File.Exists(fullPath))
                    {
                        File.WriteAllText(fullPath, FileTextStream);
                    }
                }
                catch (IOException IOEx)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Write syntax [Exception: " + IOEx.Message + "]");
                    return;
                }
            }
            else if (Line.StartsWith("-Read "))
            {
                AcceptedFStream = true;
                var xxContent = Line.Replace("-Read ", "");
                var FileStreamAttributes = xxContent.Split(',');
                if (FileStreamAttributes.Length != 4)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Read syntax [" + FileStreamAttributes.Length + " of 4]");
                    return;
                }

                DirectoryPath = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[0]);
                FileName = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[1]);
                FileExt = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[2]);
                // The target must be a declared variable, but only a String variable is filled;
                // variables of other types are left unchanged.
                if (!xxINTERNAL_CHECKER_CheckIfVariableExist(FileStreamAttributes[3]))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Variable doesn't exist [" + FileStreamAttributes[3] + "]");
                    return;
                }

                var readVarName = FileStreamAttributes[3].Replace("@", "");
                FileTextStream = "";
                if (string.IsNullOrEmpty(DirectoryPath) || string.IsNullOrEmpty(FileName) ||
                    string.IsNullOrEmpty(FileExt) || string.IsNullOrEmpty(readVarName))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Read syntax - One of the attributes is empty");
                    return;
                }

                FileExt = FileExt.Replace(".", "");
                try
                {
                    var fullPath = DirectoryPath + (!DirectoryPath.EndsWith("/") ? "/" : "") + FileName + "." + FileExt;
                    if (File.Exists(fullPath))
                        FileTextStream = File.ReadAllText(fullPath);
                    foreach (var variable in xxINTERNALxVariables)
                    {
                        if (variable.NAME != readVarName || variable.VariableType != _VARIABLES._VariablesType.String)
                            continue;
                        variable.STRING_Value = FileTextStream;
                        break;
                    }
                }
                catch (IOException IOEx)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Read syntax [Exception: " + IOEx.Message + "]");
                    return;
                }
            }
            else if (Line.StartsWith("-Delete "))
            {
                AcceptedFStream = true;
                var xxContent = Line.Replace("-Delete ", "");
                var FileStreamAttributes = xxContent.Split(',');
                if (FileStreamAttributes.Length != 3)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Delete syntax [" + FileStreamAttributes.Length + " of 3]");
                    return;
                }

                DirectoryPath = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[0]);
                FileName = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[1]);
                FileExt = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[2]);
                if (string.IsNullOrEmpty(DirectoryPath) || string.IsNullOrEmpty(FileName) ||
                    string.IsNullOrEmpty(FileExt))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Delete syntax - One of the attributes is empty");
                    return;
                }

                FileExt = FileExt.Replace(".", "");
                try
                {
                    var fullPath = DirectoryPath + (!DirectoryPath.EndsWith("/") ? "/" : "") + FileName + "." + FileExt;
                    if (File.Exists(fullPath))
                        File.Delete(fullPath);
                }
                catch (IOException IOEx)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Delete syntax [Exception: " + IOEx.Message + "]");
                    return;
                }
            }
            else if (Line.StartsWith("-Run "))
            {
                AcceptedFStream = true;
                var xxContent = Line.Replace("-Run ", "");
                // The target is resolved as one argument, with its spaces removed.
                DirectoryPath = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxContent);
                if (string.IsNullOrEmpty(DirectoryPath))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Run syntax - One of the attributes is empty");
                    return;
                }

                try
                {
                    // The target is handed to the shell, so documents and links open with their
                    // associated program. A missing target throws Win32Exception.
                    System.Diagnostics.Process.Start(DirectoryPath);
                }
                catch (Exception IOEx) when (IOEx is IOException || IOEx is System.ComponentModel.Win32Exception)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-Run syntax [Exception: " + IOEx.Message + "]");
                    return;
                }
            }
            else if (Line.StartsWith("-ImgRead "))
            {
                string ImgVarName;

                AcceptedFStream = true;
                var xxContent = Line.Replace("-ImgRead ", "");
                var FileStreamAttributes = xxContent.Split(',');
                if (FileStreamAttributes.Length != 4)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-ImgRead syntax [" + FileStreamAttributes.Length + " of 4]");
                    return;
                }

                DirectoryPath = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[0]);
                FileName = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[1]);
                FileExt = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(FileStreamAttributes[2]);
                if (!xxINTERNAL_CHECKER_CheckIfVariableExist(FileStreamAttributes[3]))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Variable doesn't exist [" + FileStreamAttributes[3] + "]");
                    return;
                }

                ImgVarName = FileStreamAttributes[3].Replace("@", "");
                // ImgRead requires an Object variable; its control's BackgroundImage receives the
                // picture.
                if (xxINTERNAL_GETTER_GetVarType(ImgVarName) != _VARIABLES._VariablesType.Object)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid variable type [" + FileStreamAttributes[3] + "] Object required for Image Read");
                    return;
                }

                if (string.IsNullOrEmpty(DirectoryPath) || string.IsNullOrEmpty(FileName) ||
                    string.IsNullOrEmpty(FileExt) || string.IsNullOrEmpty(ImgVarName))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-ImgRead syntax - One of the attributes is empty");
                    return;
                }

                FileExt = FileExt.Replace(".", "");
                try
                {
                    Image converted = null;
                    var fullPath = DirectoryPath + (!DirectoryPath.EndsWith("/") ? "/" : "") + FileName + "." + FileExt;
                    // A copy of the file's image stays attached to the control, so the file is not
                    // kept locked. A missing file clears the control's image.
                    if (File.Exists(fullPath))
                        using (Image onDisk = Image.FromFile(fullPath)) converted = new Bitmap(onDisk);

                    foreach (var variable in xxINTERNALxVariables)
                    {
                        if (variable.NAME != ImgVarName || variable.VariableType != _VARIABLES._VariablesType.Object)
                            continue;
                        ((Control) variable.OBJECT_Value).BackgroundImage = converted;
                        break;
                    }
                }
                catch (IOException IOEx)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream-ImgRead syntax [Exception: " + IOEx.Message + "]");
                    return;
                }
            }

            if (!AcceptedFStream)
            {
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid FileStream syntax 0x1");
            }
        }

        /// <summary>
        /// Executes editor statements against the engine window, and every one of them needs that
        /// window. Most strip the keyword by the length of the enum name, remove spaces, split on
        /// commas, resolve the fields and then act on a control stored in an Object variable.
        /// Coordinates and sizes accept a NEG prefix for negatives, and a colour is either a name
        /// or "#r-g-b-" with each part clamped to 0..255.
        /// </summary>
        private void SOURCE_EngineComponents(EngineComponents e, string entryLine)
        {
            if (xxEXTERNALxSourceEngineEditor == null)
            {
                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Engine Source is missing. The code will be denied.");
                return;
            }

            // "CreateObject TYPE,NAME,X,Y[,COLOR[,W,H]]" asks the engine window for a new object
            // and positions it. The size is applied only when both W and H are given, so a sixth
            // field on its own is ignored.
            if (e == EngineComponents.CreateObject)
            {
                if (e.ToString().Length > entryLine.Length)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid CreateObject syntax");
                    return;
                }

                string xxContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                xxContent = xxContent.Replace(" ", "");
                string[] xxSplitedContent = xxContent.Split(',');
                if (xxSplitedContent.Length < 4)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid CreateObject syntax [values length " + xxSplitedContent.Length + ", required length 4]");
                    return;
                }

                // Fields from index 1 on are resolved; the type in field 0 is used as written.
                xxSplitedContent[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[1]);
                xxSplitedContent[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[2]);
                xxSplitedContent[3] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[3]);
                if (xxSplitedContent.Length > 4)
                    xxSplitedContent[4] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[4]);
                if (xxSplitedContent.Length > 5)
                    xxSplitedContent[5] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[5]);
                if (xxSplitedContent.Length > 6)
                    xxSplitedContent[6] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[6]);


                var newObject = xxEXTERNALxSourceEngineEditor.EDITOR_CreateObject(xxSplitedContent[0],
                    xxSplitedContent[1], false);
                // When the engine returns no control, a new Panel that is not added to any window
                // here receives the settings below.
                if (newObject == null)
                    newObject = new Panel();


                // Only a NEG prefix followed by more characters is changed (length above 3):
                // "NEG20" becomes "-20".
                if (xxSplitedContent[2].Length > 3 && xxSplitedContent[2].Substring(0, 3) == "NEG")
                    xxSplitedContent[2] = xxSplitedContent[2].Replace("NEG", "-");
                if (xxSplitedContent[3].Length > 3 && xxSplitedContent[3].Substring(0, 3) == "NEG")
                    xxSplitedContent[3] = xxSplitedContent[3].Replace("NEG", "-");
                if (!int.TryParse(xxSplitedContent[2], out var xxposX) ||
                    !int.TryParse(xxSplitedContent[3], out var xxposY))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid CreateObject entry [int!] params:" + xxSplitedContent[0] + " " + xxSplitedContent[1] + " " + xxSplitedContent[2] + " " + xxSplitedContent[3]);
                    return;
                }


                if (xxSplitedContent.Length > 4)
                {
                    //default color
                    var objectColor = Color.FromName(xxSplitedContent[4]);
                    if (!objectColor.IsKnownColor)
                        objectColor = Color.Gray;

                    //rgb color
                    if (xxSplitedContent[4].StartsWith("#"))
                    {
                        var rgbConvert = xxSplitedContent[4];
                        rgbConvert = rgbConvert.Replace("#", "");
                        string[] rgbConvertSplit = rgbConvert.Split('-');

                        if (rgbConvertSplit.Length != 4)
                        {
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid CreateObject syntax [invalid rgb color input]");
                            return;
                        }

                        rgbConvertSplit[0] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(rgbConvertSplit[0]);
                        rgbConvertSplit[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(rgbConvertSplit[1]);
                        rgbConvertSplit[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(rgbConvertSplit[2]);
                        var r = 0;
                        var g = 0;
                        var b = 0;
                        int.TryParse(rgbConvertSplit[0], out r);
                        int.TryParse(rgbConvertSplit[1], out g);
                        int.TryParse(rgbConvertSplit[2], out b);
                        r = Math.Min(Math.Max(r, 0), 255);
                        g = Math.Min(Math.Max(g, 0), 255);
                        b = Math.Min(Math.Max(b, 0), 255);
                        objectColor = Color.FromArgb(r, g, b);
                    }

                    // Without a fifth field, the control keeps the colour the engine gave it.
                    newObject.BackColor = objectColor;
                }

                if (xxSplitedContent.Length > 6)
                {
                    if (xxSplitedContent[5].Length > 3 && xxSplitedContent[5].Substring(0, 3) == "NEG")
                        xxSplitedContent[5] = xxSplitedContent[5].Replace("NEG", "-");
                    if (xxSplitedContent[6].Length > 3 && xxSplitedContent[6].Substring(0, 3) == "NEG")
                        xxSplitedContent[6] = xxSplitedContent[6].Replace("NEG", "-");
                    var xxSizeX = 0;
                    var xxSizeY = 0;
                    if (!int.TryParse(xxSplitedContent[5], out xxSizeX) ||
                        !int.TryParse(xxSplitedContent[6], out xxSizeY))
                    {
                        SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid CreateObject entry [int!] params:" + xxSplitedContent[5] + " " + xxSplitedContent[6]);
                        return;
                    }

                    newObject.Size = new Size(xxSizeX, xxSizeY);
                }

                //draw
                newObject.Location = new Point(xxposX, xxposY);
            }


            // "RemoveObject name" disposes the control held by an Object variable; the variable
            // itself stays declared and still refers to the disposed control.
            if (e == EngineComponents.RemoveObject)
            {
                if (e.ToString().Length >= entryLine.Length)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid RemoveObject syntax");
                    return;
                }

                string xxSimpleContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                if (string.IsNullOrEmpty(xxSimpleContent))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid RemoveObject syntax [" + xxSimpleContent.Length +
                        "]");
                    return;
                }
                xxSimpleContent = xxSimpleContent.Replace(" ", "");
                
                // The name must be a declared variable; a leading "@" is allowed.
                if (!xxINTERNAL_CHECKER_CheckIfVariableExist(xxSimpleContent))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid RemoveObject syntax [Object doesn't exist - " + xxSimpleContent + "]");
                    return;
                }
                
                var removedObject = xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromVars(xxSimpleContent) as Control;
                if (removedObject == null)
                    return;

                // The background image is disposed first, unless it came from the cache, which
                // shares it by tag with other controls and later switches.
                if (removedObject.BackgroundImage != null)
                {
                    if (!xxINTERNALxstoredImages.Contains(removedObject.BackgroundImage)) removedObject.BackgroundImage.Dispose();
                    removedObject.BackgroundImage = null;
                }

                removedObject.Dispose();
            }

            // "SetLocation name,X,Y[,1]": a fourth field of "1" treats X,Y as the centre and
            // subtracts half the control's size, so a 40×20 control placed at 100,100 goes to
            // 80,90.
            if (e == EngineComponents.SetLocation)
            {
                if (e.ToString().Length >= entryLine.Length)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetLocation syntax");
                    return;
                }

                string xxContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                xxContent = xxContent.Replace(" ", "");
                var xxSplitedContent = xxContent.Split(',');
                if (xxSplitedContent.Length != 3 && xxSplitedContent.Length != 4)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetLocation syntax [" + xxSplitedContent.Length +
                        "]");
                    return;
                }

                xxSplitedContent[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[1]);
                xxSplitedContent[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[2]);
                var control = xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromVars(xxSplitedContent[0]) as Control;
                if (control == null)
                    return;

                var locX = 0;
                var locY = 0;
                if (xxSplitedContent[1].Length > 3 && xxSplitedContent[1].Substring(0, 3) == "NEG")
                    xxSplitedContent[1] = xxSplitedContent[1].Replace("NEG", "-");
                if (xxSplitedContent[2].Length > 3 && xxSplitedContent[2].Substring(0, 3) == "NEG")
                    xxSplitedContent[2] = xxSplitedContent[2].Replace("NEG", "-");
                // Coordinates go through the int helper, so "12.6" is rounded to 13.
                if (!xxINTERNAL_GETTER_ConvertStringToInt(xxSplitedContent[1], ref locX) ||
                    !xxINTERNAL_GETTER_ConvertStringToInt(xxSplitedContent[2], ref locY))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetLocation entry [int!] params:" + xxSplitedContent[0] + " " + xxSplitedContent[1] + " " + xxSplitedContent[2]);
                    return;
                }

                if (xxSplitedContent.Length > 3)
                {
                    if (xxSplitedContent[3] == "1")
                    {
                        locX -= control.Width / 2;
                        locY -= control.Height / 2;
                    }
                }


                control.Location = new Point(locX, locY);
            }

            // "SetText name,text" uses the text between the first comma and any next comma. It is
            // converted twice through the whole-line converter, so the result of the first pass is
            // resolved again.
            if (e == EngineComponents.SetText)
            {
                if (e.ToString().Length >= entryLine.Length)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetText syntax");
                    return;
                }

                var xxContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                var xxSplitedContent = xxContent.Split(',');
                if (xxSplitedContent.Length < 2)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetText syntax [" + xxSplitedContent.Length +
                        "]");
                    return;
                }

                xxSplitedContent[0] = xxSplitedContent[0].Replace(" ", "");
                if (!xxINTERNAL_CHECKER_CheckIfVariableExist(xxSplitedContent[0]))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetText syntax [Object doesn't exist - " +
                        xxSplitedContent[0] + "]");
                    return;
                }

                xxSplitedContent[1] = xxGLOBAL_GETTER_ReadFromBrackets_ReadAndConvertWholeLine(xxSplitedContent[1]);
                var control = xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromVars(xxSplitedContent[0]) as Control;
                if (control == null)
                    return;

                control.Text = xxGLOBAL_GETTER_ReadFromBrackets_ReadAndConvertWholeLine(xxSplitedContent[1]);
            }

            if (e == EngineComponents.SetColor)
            {
                if (e.ToString().Length >= entryLine.Length)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetColor syntax");
                    return;
                }

                var xxContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                var xxSplitedContent = xxContent.Split(',');
                // A colour name makes two parts and R, G, B four.
                if (xxSplitedContent.Length < 2 || xxSplitedContent.Length == 3)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetColor syntax [" + xxSplitedContent.Length +
                        "]");
                    return;
                }

                xxSplitedContent[0] = xxSplitedContent[0].Replace(" ", "");
                if (!xxINTERNAL_CHECKER_CheckIfVariableExist(xxSplitedContent[0]))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetColor syntax [Object doesn't exist]");
                    return;
                }

                xxSplitedContent[1] = xxGLOBAL_GETTER_ReadFromBrackets_ReadAndConvertWholeLine(xxSplitedContent[1]);
                var control = xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromVars(xxSplitedContent[0]) as Control;
                if (control == null)
                    return;
                // Color.FromName is given the converted second field, so "SetColor p,@c;" uses the
                // colour name stored in c.
                if (xxSplitedContent.Length == 2)
                    control.BackColor = Color.FromName(xxSplitedContent[1]);
                else
                {
                    xxSplitedContent[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[1]);
                    xxSplitedContent[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[2]);
                    xxSplitedContent[3] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[3]);
                    var r = 0;
                    var g = 0;
                    var b = 0;
                    xxINTERNAL_GETTER_ConvertStringToInt(xxSplitedContent[1], ref r);
                    xxINTERNAL_GETTER_ConvertStringToInt(xxSplitedContent[2], ref g);
                    xxINTERNAL_GETTER_ConvertStringToInt(xxSplitedContent[3], ref b);
                    r = Math.Min(Math.Max(r, 0), 255);
                    g = Math.Min(Math.Max(g, 0), 255);
                    b = Math.Min(Math.Max(b, 0), 255);
                    control.BackColor = Color.FromArgb(r, g, b);
                }
            }

            // "SetActive name,value": a variable is replaced by its value, and otherwise "1" and
            // "0" become True and False. Anything that bool.TryParse rejects hides the control.
            if (e == EngineComponents.SetActive)
            {
                if (e.ToString().Length >= entryLine.Length)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetActive syntax");
                    return;
                }

                var xxContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                xxContent = xxContent.Replace(" ", "");
                var xxSplitedContent = xxContent.Split(',');
                if (xxSplitedContent.Length < 2)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetActive syntax [" + xxSplitedContent.Length +
                        " of 2]");
                    return;
                }

                var converted = xxSplitedContent[1];
                if (!xxINTERNAL_CHECKER_CheckIfVariableExist(converted))
                {
                    if (converted == "0")
                        converted = "False";
                    else if (converted == "1")
                        converted = "True";
                }
                else
                    converted = xxINTERNAL_GETTER_GetVarValue(converted);

                bool.TryParse(converted, out var vbool);
                var control = xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromVars(xxSplitedContent[0]) as Control;
                if (control == null)
                    return;
                control.Visible = vbool;
            }

            // "SetSize name,W,H" requires exactly three fields; W and H are resolved, accept NEG
            // and are rounded by the int helper.
            if (e == EngineComponents.SetSize)
            {
                if (e.ToString().Length >= entryLine.Length)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetSize syntax");
                    return;
                }

                var xxContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                xxContent = xxContent.Replace(" ", "");
                var xxSplitedContent = xxContent.Split(',');
                if (xxSplitedContent.Length != 3)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetSize syntax [" + xxSplitedContent.Length +
                        "]");
                    return;
                }

                xxSplitedContent[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[1]);
                xxSplitedContent[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[2]);
                var control = xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromVars(xxSplitedContent[0]) as Control;
                if (control == null)
                    return;
                var sizeX = 0;
                var sizeY = 0;
                if (xxSplitedContent[1].Length > 3 && xxSplitedContent[1].Substring(0, 3) == "NEG")
                    xxSplitedContent[1] = xxSplitedContent[1].Replace("NEG", "-");
                if (xxSplitedContent[2].Length > 3 && xxSplitedContent[2].Substring(0, 3) == "NEG")
                    xxSplitedContent[2] = xxSplitedContent[2].Replace("NEG", "-");
                if (!xxINTERNAL_GETTER_ConvertStringToInt(xxSplitedContent[1], ref sizeX) ||
                    !xxINTERNAL_GETTER_ConvertStringToInt(xxSplitedContent[2], ref sizeY))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SetSize entry [int!] params:" + xxSplitedContent[0] + " " + xxSplitedContent[1] + " " + xxSplitedContent[2]);
                    return;
                }

                control.Size = new Size(sizeX, sizeY);
            }

            // "SwitchImage name,resource" shows a project resource image through the cache; a
            // missing resource leaves the current image.
            if (e == EngineComponents.SwitchImage)
            {
                if (e.ToString().Length >= entryLine.Length)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SwitchImage syntax");
                    return;
                }

                var xxContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                var xxSplitedContent = xxContent.Split(',');
                if (xxSplitedContent.Length < 2)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SwitchImage syntax [" + xxSplitedContent.Length +
                        "]");
                    return;
                }

                xxSplitedContent[0] = xxSplitedContent[0].Replace(" ", "");
                if (!xxINTERNAL_CHECKER_CheckIfVariableExist(xxSplitedContent[0]))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid SwitchImage syntax [Object doesn't exist - " + xxSplitedContent[0] + "]");
                    return;
                }

                xxSplitedContent[1] = xxGLOBAL_GETTER_ReadFromBrackets_ReadAndConvertWholeLine(xxSplitedContent[1]);
                var control = xxINTERNAL_GETTER_GetVarValue_ObjOnlyFromVars(xxSplitedContent[0]) as Control;
                if (control == null)
                    return;

                var image = ENGINE_GetResourceImage(xxSplitedContent[1]);
                if (image != null)
                    control.BackgroundImage = image;
            }

            // "PlaySound file,channel" opens the file from the project's resource folder, placed
            // under the startup path in standalone mode, on channel 0, 1 or 2 and plays it. Other
            // channel values do nothing, and any failure while opening or playing is swallowed.
            if (e == EngineComponents.PlaySound)
            {
                if (e.ToString().Length >= entryLine.Length)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid PlaySound syntax");
                    return;
                }

                var xxContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                var xxSplitedContent = xxContent.Split(',');
                if (xxSplitedContent.Length < 2)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid PlaySound syntax [" + xxSplitedContent.Length +
                        "]");
                    return;
                }

                xxSplitedContent[0] = xxSplitedContent[0].Replace(" ", "");
                xxSplitedContent[1] = xxSplitedContent[1].Replace(" ", "");
                var soundPath = PolyEngine_Streaming.IO_DefaultPath + xxEXTERNALxSourceEngineEditor.ess_ProjectName + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Resources + "/" + xxSplitedContent[0];
                if(PolyEngine_Window.ess_Standalone)
                    soundPath = Application.StartupPath + "/" + xxEXTERNALxSourceEngineEditor.ess_ProjectName + "/" + PolyEngine_Streaming.IO_FileRegister_Project_Resources + "/" + xxSplitedContent[0];
                if (xxSplitedContent[1] == "0")
                {
                    try
                    {
                        xxEXTERNALxSourceEngineEditor.edit_SoundChannel0.Open(new Uri(soundPath));
                        xxEXTERNALxSourceEngineEditor.edit_SoundChannel0.Play();
                    }
                    catch { }
                }
                else if (xxSplitedContent[1] == "1")
                {
                    try
                    {
                        xxEXTERNALxSourceEngineEditor.edit_SoundChannel1.Open(new Uri(soundPath));
                        xxEXTERNALxSourceEngineEditor.edit_SoundChannel1.Play();
                    }
                    catch { }
                }
                else if (xxSplitedContent[1] == "2")
                {
                    try
                    {
                        xxEXTERNALxSourceEngineEditor.edit_SoundChannel2.Open(new Uri(soundPath));
                        xxEXTERNALxSourceEngineEditor.edit_SoundChannel2.Play();
                    }
                    catch { }
                }
            }

            // "SetWindowSize W,H": each field may be "@var", which is replaced by the variable's
            // value before parsing.
            if (e == EngineComponents.SetWindowSize)
            {
                if (e.ToString().Length >= entryLine.Length)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Set-Window-Size syntax");
                    return;
                }

                var xxContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                xxContent = xxContent.Replace(" ", "");
                var xxSplitedContent = xxContent.Split(',');
                if (xxSplitedContent.Length != 2)
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Set-Window-Size syntax [" + xxSplitedContent.Length +
                        "]");
                    return;
                }

                if (xxSplitedContent[0].Contains("@"))
                {
                    xxSplitedContent[0] = xxSplitedContent[0].Replace("@", "");
                    xxSplitedContent[0] = xxINTERNAL_GETTER_GetVarValue(xxSplitedContent[0]);
                }

                if (xxSplitedContent[1].Contains("@"))
                {
                    xxSplitedContent[1] = xxSplitedContent[1].Replace("@", "");
                    xxSplitedContent[1] = xxINTERNAL_GETTER_GetVarValue(xxSplitedContent[1]);
                }

                var windowWidth = 0;
                var windowHeight = 0;
                if (!int.TryParse(xxSplitedContent[0], out windowWidth) ||
                    !int.TryParse(xxSplitedContent[1], out windowHeight))
                {
                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Set-Window-Size entry [int!] params:" + xxSplitedContent[0] + " " + xxSplitedContent[1]);
                    return;
                }

                xxEXTERNALxSourceEngineEditor.EDITOR_Code_SETWINDOWSIZE(windowWidth, windowHeight);
            }

            if (e == EngineComponents.ClearEditor)
            {
                if (xxEXTERNALxSourceEngineEditor != null)
                    xxEXTERNALxSourceEngineEditor.EDITOR_Code_CLEAR(true);
            }

            // Start(), Stop() and Tick act only when the scripting window is attached.
            if (e == EngineComponents.StartUpdate)
            {
                if (xxEXTERNALxSourceScriptingEditor != null)
                    xxEXTERNALxSourceEngineEditor.EDITOR_Code_START();
            }

            if (e == EngineComponents.StopUpdate)
            {
                if (xxEXTERNALxSourceScriptingEditor != null)
                    xxEXTERNALxSourceEngineEditor.EDITOR_Code_STOP();
            }

            // "Tick N" sets the interval of the build window's update timer to N. N is resolved
            // and rounded by the int helper, and it must be above 0.
            if (e == EngineComponents.TickUpdate)
            {
                if (xxEXTERNALxSourceScriptingEditor != null)
                {
                    if (entryLine.Length > 5 && entryLine.Substring(0, 5) == "Tick ")
                    {
                        var converted = entryLine.Replace("Tick ", "").Replace(" ", "");
                        var checkedtick = 100;
                        converted = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(converted);
                        if (!xxINTERNAL_GETTER_ConvertStringToInt(converted, ref checkedtick))
                        {
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Update Tick syntax [Nan]");
                            return;
                        }
                        if (checkedtick <= 0)
                        {
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Update Tick syntax [Value can't be null]");
                            return;
                        }
                        
                        xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.voidUpdate.Interval = checkedtick;
                    }
                    else
                    {
                        SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Update Tick syntax");
                        return;
                    }
                }
            }

            // "Draw X,Y[,SIZE[,COLOR]]" draws at a point with the build window's pen. The size
            // defaults to 8 and the colour to black, an unknown colour name gives gray, and
            // "#r-g-b-" works as in CreateObject.
            if (e == EngineComponents.Draw)
            {
                if (xxEXTERNALxSourceScriptingEditor != null)
                {
                    if (entryLine.Length > 4 && entryLine.Substring(0, 4) == "Draw")
                    {
                        if (e.ToString().Length > entryLine.Length)
                        {
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Draw syntax");
                            return;
                        }

                        var xxContent = entryLine.Substring(e.ToString().Length, entryLine.Length - e.ToString().Length);
                        xxContent = xxContent.Replace(" ", "");
                        var xxSplitedContent = xxContent.Split(',');
                        if (xxSplitedContent.Length < 2)
                        {
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Draw syntax [values length " + xxSplitedContent.Length + ", required length 2]");
                            return;
                        }

                        //maxlength 4, xpos,ypos,size,color
                        xxSplitedContent[0] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[0]);
                        xxSplitedContent[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[1]);
                        if (xxSplitedContent.Length > 2)
                            xxSplitedContent[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[2]);
                        if (xxSplitedContent.Length > 3)
                            xxSplitedContent[3] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(xxSplitedContent[3]);
                        
                        var drawX = 0;
                        var drawY = 0;
                        var size = 8;
                        var drawColor = Color.Black;
                        if (xxSplitedContent[0].Length > 3 && xxSplitedContent[0].Substring(0, 3) == "NEG")
                            xxSplitedContent[0] = xxSplitedContent[0].Replace("NEG", "-");
                        if (xxSplitedContent[1].Length > 3 && xxSplitedContent[1].Substring(0, 3) == "NEG")
                            xxSplitedContent[1] = xxSplitedContent[1].Replace("NEG", "-");
                        if (!xxINTERNAL_GETTER_ConvertStringToInt(xxSplitedContent[0], ref drawX) ||
                            !xxINTERNAL_GETTER_ConvertStringToInt(xxSplitedContent[1], ref drawY))
                        {
                            SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Draw entry [LocX, LocY are int!] params:" + xxSplitedContent[0] + " " + xxSplitedContent[1]);
                            return;
                        }

                        if (xxSplitedContent.Length > 2)
                        {
                            if (!xxINTERNAL_GETTER_ConvertStringToInt(xxSplitedContent[2], ref size))
                            {
                                SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Draw entry [Size is int!] params:" + xxSplitedContent[2]);
                                return;
                            }
                        }

                        if (xxSplitedContent.Length > 3)
                        {
                            //default Color
                            drawColor = Color.FromName(xxSplitedContent[3]);
                            if (!drawColor.IsKnownColor)
                                drawColor = Color.Gray;

                            //rgb Color
                            if (xxSplitedContent[3].StartsWith("#"))
                            {
                                var rgbConvert = xxSplitedContent[3];
                                rgbConvert = rgbConvert.Replace("#", "");
                                string[] rgbConvertSplit = rgbConvert.Split('-');

                                if (rgbConvertSplit.Length != 4)
                                {
                                    SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Draw syntax [invalid rgb color input]");
                                    return;
                                }

                                rgbConvertSplit[0] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(rgbConvertSplit[0]);
                                rgbConvertSplit[1] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(rgbConvertSplit[1]);
                                rgbConvertSplit[2] = xxINTERNAL_GETTER_ReadFromBrackets_CompileContent(rgbConvertSplit[2]);
                                int r, g, b;
                                int.TryParse(rgbConvertSplit[0], out r);
                                int.TryParse(rgbConvertSplit[1], out g);
                                int.TryParse(rgbConvertSplit[2], out b);
                                r = Math.Min(Math.Max(r, 0), 255);
                                g = Math.Min(Math.Max(g, 0), 255);
                                b = Math.Min(Math.Max(b, 0), 255);
                                drawColor = Color.FromArgb(r, g, b);
                            }
                        }

                        xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.GLOBAL_DrawWithPen(
                            new Vector2(drawX, drawY), size, drawColor);
                    }
                    else
                    {
                        SOURCE_SyntaxError(xxINTERNALxGeneralIndex, "Invalid Draw syntax");
                        return;
                    }
                }
            }

            // ClearDraw() calls GLOBAL_CreateBackground on the build window when both the engine
            // window and the build window exist.
            if (e == EngineComponents.ClearDraw)
            {
                if (xxEXTERNALxSourceEngineEditor != null && xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild != null)
                    xxEXTERNALxSourceEngineEditor.ess_PolyEngineTestingBuild.GLOBAL_CreateBackground();
            }
        }

        /// <summary>
        /// Returns the image for a resource name, loading it once and caching it with the name in
        /// Tag. Later calls return the same Image instance, which is shared by every control that
        /// shows it. Image.FromFile keeps the file open while the image exists, and an absent file
        /// gives null.
        /// </summary>
        private Image ENGINE_GetResourceImage(string imgNameWExt)
        {
            foreach (var img in xxINTERNALxstoredImages)
            {
                if ((string)img.Tag == imgNameWExt)
                    return img;
            }
            
            var path = PolyEngine_Streaming.Streaming_GetResourceImageByImgName(xxEXTERNALxSourceEngineEditor.ess_ProjectName, imgNameWExt);
            if (File.Exists(path))
            {
                var image = Image.FromFile(path);
                image.Tag = imgNameWExt;
                xxINTERNALxstoredImages.Add(image);
                return image;
            }
            
            return null;
        }

        /// <summary>
        /// Keyword table. Only the entries tagged VAR drive parsing here: SOURCE_SEM_Variables
        /// accepts a line that starts with a Key in lower case plus a space, and its switch uses
        /// the same words, so changing a Key changes the accepted declarations. The other fields
        /// hold a syntax pattern, a category, a summary and an example for each keyword.
        /// </summary>
        public static readonly _SEMANTICS[] SEMANTICS =
        {
            //Variables
            new _SEMANTICS
            {
                Key = "Int", //Name,             
                Tag = "VAR", //AdditionalTag, 
                FormalExample = "int VARNAME VARVALUE", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "integer variable decleration", Example = "int num 51"
            },
            new _SEMANTICS
            {
                Key = "Float", //Name,             
                Tag = "VAR", //AdditionalTag, 
                FormalExample = "float VARNAME VARVALUE", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "floating number variable decleration", Example = "float dec 1.4"
            },
            new _SEMANTICS
            {
                Key = "String", //Name,             
                Tag = "VAR", //AdditionalTag, 
                FormalExample = "string VARNAME VARVALUE", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "string characteristic variable decleration", Example = "string str hi"
            },
            new _SEMANTICS
            {
                Key = "Bool", //Name,             
                Tag = "VAR", //AdditionalTag, 
                FormalExample = "bool VARNAME VARVALUE", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "boolean variable decleration", Example = "bool b 0"
            },
            new _SEMANTICS
            {
                Key = "Object", //Name,             
                Tag = "VAR", //AdditionalTag, 
                FormalExample = "object VARNAME VARVALUE", //Entries
                Category = _SEMANTIC_Category.Editor,//where it can be used
                Summary = "object variable decleration from editor", Example = "object obj CUBE" //Entries Content
            },

            //Stats
            new _SEMANTICS
            {
                Key = "Console-Out", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "-Out", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "Output writer", Example = "Console-Out hey @variable;, the Time is:;@Time;"
            },
            new _SEMANTICS
            {
                Key = "Console-Clear", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "-Clear", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "Clear console content", Example = "Console-Clear()"
            },
            new _SEMANTICS
            {
                Key = "Substring", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "Substring VARNAME,STARTINDEX,LENGTHINDEX", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "Substring function, start and length of the string",
                Example = "Substring mystring,2,10"
            },
            new _SEMANTICS
            {
                Key = "Replace", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "Replace VARNAME,REPLACEFROM,REPLACETO", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "Replace function, replace from-to", Example = "Replace mystring,a,b"
            },
            new _SEMANTICS
            {
                Key = "FileStream-Create", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "-Create", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "File Streaming - File Create", Example = "FileStream-Create D:,helloWorld,txt"
            },
            new _SEMANTICS
            {
                Key = "FileStream-Write", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "-Write", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "File Streaming - File Write", Example = "FileStream-Write D:,helloWorld,txt,content"
            },
            new _SEMANTICS
            {
                Key = "FileStream-Read", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "-Read", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "File Streaming - File Read", Example = "FileStream-Read D:,helloWorld,txt,stringVariable"
            },
            new _SEMANTICS
            {
                Key = "FileStream-Delete", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "-Delete", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "File Streaming - File Delete", Example = "FileStream-Delete D:,helloWorld,txt"
            },
            new _SEMANTICS
            {
                Key = "FileStream-ImgRead", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "-ImgRead", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "File Streaming - File Read Image",
                Example = "FileStream-ImgRead D:,helloWorld,png,objectVariable"
            },
            new _SEMANTICS
            {
                Key = "FileStream-Run", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "-Run", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "File Streaming - File Run Process",
                Example = "FileStream-Run D:/bando.txt or FileStream-Run https://google.com"
            },
            new _SEMANTICS
            {
                Key = "Sleep", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "Sleep VALUE", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "Thread sleep in miliseconds", Example = "Sleep 1000"
            },
            new _SEMANTICS
            {
                Key = "Restart", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "Restart", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "Restart application", Example = "Restart"
            },

            //stats
            new _SEMANTICS
            {
                Key = "Operators", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "@VARNAME>OPERATION @VARNAME or ANY", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary =
                    "function to process operations with any kind of datatype. For using Negative numbers, use NEGnUMBER.",
                Example = "@mystring>+anything; or @myint>*@anotherint; or @myfloat>=@anotherfloat - NEG1;"
            },
            new _SEMANTICS
            {
                Key = "Condition", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "if @VARNAME or ANY > VALUE then\n{\n...\n} else{...}", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "conditions - default condition syntax with strict space control! Possible operators: > < ) ( ! = -, Possible connectors: | &",
                Example = "if 20 > @myInt | 10 = @ten then\n{...} else{...}", //Entries Content
            },
            new _SEMANTICS
            {
                Key = "Cycle", //Name,             
                Tag = "STAT", //AdditionalTag,                            
                FormalExample = "for>STARTINDEX>LENGTHINDEX {  }", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "cycle for", Example = "for>0>10 \n {...}" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "FunctionJump", //Name,             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "#FUNCTIONNAME", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "jump to line index/function name", Example = "#My Function" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "FunctionCall", //Name,             
                Tag = "STAT", //AdditionalTag,                                
                FormalExample = "%FUNCTIONNAME", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "process selected function", Example = "%My Function" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "Function", //Name,                             
                Tag = "FUNCT", //AdditionalTag, 
                FormalExample = "-FUNCTIONNAME", //Entries
                Category = _SEMANTIC_Category.System, //Category
                Summary = "exists function name", Example = "-My Function" //Entries Content
            },

            //create component from out in this script editor, display it at the endginne editor control window
            new _SEMANTICS
            {
                Key = "CreateObject", //Name,
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "CreateObject OBJTYPE,OBJNAME,X,Y,COLOR,SIZEX,SIZEY", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to create new generic object by specific type. Available Types: Panel, Text, Button, Label, Slider",
                Example = "CreateObject Panel,cube,21,@x or additional optional parameters: CreateObject Panel,square,21,@x, red or #10-@g-255-, 12,12" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "RemoveObject", //Name,
                Tag = "STAT", //AdditionalTag,                          
                FormalExample = "RemoveObject OBJNAME", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to remove exists generic object", Example = "RemoveObject myobj" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "SetLocation", //Name,                             
                Tag = "STAT", //AdditionalTag,                    
                FormalExample = "SetLocation OBJNAME,X,Y", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to set location of the selected object",
                Example = "SetLocation mypanel,29,@variableY" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "SetText", //Name,                           
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "SetText OBJNAME, anything", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "Add or edit text of the selected object",
                Example = "SetText obj, Hello World @age; and other things..." //Entries Content
            },
            new _SEMANTICS
            {
                Key = "SetColor", //Name,                            
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "SetColor OBJNAME,R,G,B", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to set color of the selected object",
                Example = "SetColor mypanel,250,@g,@b or SetColor mypanel,blue" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "SetActive", //Name,                             
                Tag = "STAT", //AdditionalTag,                          
                FormalExample = "SetActive OBJNAME,VALUE", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to set activation of the selected object", Example = "SetActive mypanel,False" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "SetSize", //Name,                            
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "SetSize OBJNAME,X,Y", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to set size of the selected object", Example = "SetSize mypanel,50,50" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "SwitchImage", //Name,                                 
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "SetImage OBJNAME,RESOURCENAME", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "Switch image source of the selected object",
                Example = "SwitchImage obj,running.png" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "PlaySound", //Name,                             
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "PlaySound SOUNDNAME,CHANNELINDEX", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "Play specific sound from the resources folder",
                Example = "PlaySound shot.wav,0" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "SetWindowSize", //Name,                                                      
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "SetWindowSize W,H", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to set editor window size",
                Example = "SetWindowSize 800,600" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "ClearEditor", //Name,                        
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "ClearEditor()", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to remove all elements in engine editor",
                Example = "ClearEditor()" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "Start", //Name,                              
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "Start()", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to start update process if possible", Example = "Start()" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "Stop", //Name,                              
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "Stop()", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to stop update process if possible", Example = "Stop()" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "Tick", //Name,                            
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "Tick VALUE", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to change frames update tick", Example = "Tick 100" //Entries Content
            },
            new _SEMANTICS
            {
                Key = "Draw", //Name,                           
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "Draw X,Y,SIZE,COLOR", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary =
                    "function to draw graphics on specific loc with specific size & color [size & color are optional params]",
                Example = "Draw 500,200,5,black or #50-@g-80-" //Entries Content,
            },
            new _SEMANTICS
            {
                Key = "ClearDraw", //Name,                                
                Tag = "STAT", //AdditionalTag, 
                FormalExample = "ClearDraw()", //Entries
                Category = _SEMANTIC_Category.Editor, //Category
                Summary = "function to remove all the drawing in build window", Example = "ClearDraw()" //Entries Content
            }
        };

        //Other data
        public static readonly char[] SEMANTICS_InvalidCharacters = {'(', ')', '{', '}', ']', '[', ';', '"', ':', '|', '<', '>', '+', '-', '/', '*', '!', '@', '#', '$', '%', '^', '&', '_' };

        /// <summary>
        /// Connector names. SOURCE_SEM_ReturnVariableConnector does not read this list: its switch
        /// answers the first eight for non-object variables, and object variables pass any
        /// connector on to ObjectAttributes.GetAttributeAssignation.
        /// </summary>
        public static readonly string[] SEMANTICS_AvailableVariableConnectors =
        {
            "_Length", "_IsNum", "_IsNumF", "_ToInt", "_ToFloat", "_Abs", "_VarName", "_VarType", "_LocationX",
            "_LocationY", "_CLocationX", "_CLocationY", "_CLocationXS", "_CLocationYS", "_LocationXS", "_LocationYS",
            "_Name", "_Text", "_Value", "_Width", "_Height", "_Exists", "_ColorR", "_ColorG", "_ColorB"
        };

        /// <summary>
        /// Statement kinds for SOURCE_EngineComponents. Where a handler strips the keyword by the
        /// length of ToString(), the member name must match the script keyword exactly, as
        /// CreateObject and SetLocation do.
        /// </summary>
        public enum EngineComponents
        {
            SetLocation,
            CreateObject,
            SetText,
            SetColor,
            SetActive,
            ClearEditor,
            SetWindowSize,
            /// <summary>
            /// StartUpdate, StopUpdate and TickUpdate differ from their keywords; their handlers do
            /// not strip the keyword by name.
            /// </summary>
            StartUpdate,
            StopUpdate,
            TickUpdate,
            SetSize,
            Draw,
            ClearDraw,
            RemoveObject,
            SwitchImage,
            PlaySound
        }


        /// <summary>
        /// Category used in the keyword table: System or Editor.
        /// </summary>
        public enum _SEMANTIC_Category
        {
            System,
            Editor
        }

        /// <summary>
        /// One keyword description in SEMANTICS; Key and Tag are the only fields the interpreter
        /// reads.
        /// </summary>
        public class _SEMANTICS
        {
            public string Key;
            public string Tag;
            public string FormalExample;
            public _SEMANTIC_Category Category;
            public string Summary;
            public string Example;
        }

        /// <summary>
        /// One script variable. VariableType says which value field is meaningful, and the others
        /// keep their defaults. Names are unique in the list because declarations and $Overlap
        /// remove any existing entry first.
        /// </summary>
        public class _VARIABLES
        {
            public enum _VariablesType
            {
                Integer,
                String,
                Float,
                Bool,
                Object
            }


            public _VariablesType VariableType;
            public string NAME;
            public int INT_Value;
            public string STRING_Value;
            public float FLOAT_Value;
            public bool BOOL_Value;
            /// <summary>
            /// Holds the Control for Object variables; it may be null when the named control was
            /// not found.
            /// </summary>
            public object OBJECT_Value;
        }

        /// <summary>
        /// Read-only descriptive strings; no method in this class reads them.
        /// </summary>
        public static readonly string
            xxGLOBALProductName = "Poly Engine"; //do not change - used for title, main title, info and update dialog

        public static readonly string xxGLOBALVersion = "1.2"; //do not change - used for title, info and update dialog
        public static readonly string xxGLOBALDateUpdate = "27/08/2021 - dd/mm/yyyy"; //do not change - used for update dialog
        public static readonly string
            xxGLOBALVersionUpdateInfo = "Third official release"; //do not change - used for update dialog

        public static readonly string xxGLOBALSupport = "https://support.example/contact"; // do not change
        public static readonly string xxGLOBALDocs = "https://docs.example/wiki"; // do not change

        /// <summary>
        /// Run state: Neutral before any compile, Compiling from the first compile call on, and
        /// Error after the first reported error.
        /// </summary>
        public enum _xxINTERNALxSourceState
        {
            Neutral, Compiling, Error
        }
    }
}
