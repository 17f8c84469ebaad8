/*
 * Static helpers for the script editor: clamping and culture-invariant parsing, reading screen
 * pixels through Win32, resolving attribute expressions against the controls of a form, choosing
 * element sizes from the semantics table, and placing visual elements. GetAttributeAssignation
 * maps a type prefix to a stored object name, then reads the named control's position, size, text,
 * trackbar value or back colour. Type_Manager classifies a source line and looks up its tag and
 * size. VisualConverter_Utilities uses that classification to find which function a line belongs
 * to, and computes where a new element is drawn from the elements already registered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PolyEngine
{
    public static class PolyScript_Utilities
    {
        /// <summary>
        /// Returns min when value is below it, max when above, else value: Clamp(12, 0, 10) is 10.
        /// If min exceeds max, values below min still return min.
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            return (value < min) ? min : (value > max) ? max : value;
        }

        public static float fClamp(float value, float min, float max)
        {
            return (value < min) ? min : (value > max) ? max : value;
        }

        /// <summary>
        /// Applies the same range to both axes: (-5, 40) with 0 and 30 becomes (0, 30).
        /// </summary>
        public static Point ClampPoint(Point val, int Minimum, int Maximum)
        {
            return new Point(Clamp(val.X,Minimum,Maximum), Clamp(val.Y, Minimum, Maximum));
        }

        public static int Abs(int a)
        {
            return Math.Abs(a);
        }

        /// <summary>
        /// A string that does not parse, including null, gives 0, since TryParse leaves the result
        /// at 0 on failure.
        /// </summary>
        public static int Parse(string a)
        {
            int result;

            Int32.TryParse(a, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

            return result;
        }

        /// <summary>
        /// Commas become dots before parsing, so "1,5" reads as 1.5. Unparsable text gives 0, and a
        /// null argument throws at Replace.
        /// </summary>
        public static float fParse(string a)
        {
            float result;

            float.TryParse(a.Replace(",",".").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result);

            return result;
        }

        /// <summary>
        /// Computes max/initialMax*min in double, then truncates: initialMax 3, min 2, max 5 gives
        /// 3.33, returned as 3.
        /// </summary>
        public static int CustomNormalize(int initialMax, int min, int max)
        {
            return (int)((double)max / initialMax * min);
        }
        /// <summary>
        /// Scales min by max/initialMax: initialMax 4, min 3, max 8 gives 6. A zero initialMax
        /// gives infinity or NaN.
        /// </summary>
        public static float CustomNormalize(float initialMax, float min, float max)
        {
            return (float)((max / initialMax) * (min));
        }

        /// <summary>
        /// Two sequential ints, matching the Win32 POINT layout that GetCursorPos fills.
        /// </summary>
        public struct POINT
        {
            public int X;
            public int Y;

            public POINT(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }
        }

        public class CursorColor
        {
            [DllImport("gdi32", EntryPoint = "GetPixel")]
            public static extern uint GetPixel(IntPtr hDC, int XPos, int YPos);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]   //We tell the compiler we are importing this function from a Dynamic Link Library
            public static extern bool GetCursorPos(out POINT pt);

            [DllImport("User32.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr GetWindowDC(IntPtr hWnd);

            [DllImport("User32.dll")]
            public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

            /// <summary>
            /// Reads the pixel under the cursor from the device context of the whole screen (window
            /// handle zero). GetPixel returns a COLORREF with red in the low byte.
            /// Color.FromArgb(int) reads that low byte as blue, so the channels are swapped back,
            /// and the result has alpha 255.
            /// </summary>
            public static Color Get()
            {
                IntPtr hdc = GetWindowDC(IntPtr.Zero);

                PolyScript_Utilities.POINT p;
                GetCursorPos(out p);
                
                uint pixel = GetPixel(hdc, p.X, p.Y);
                ReleaseDC(IntPtr.Zero, hdc);
                Color color = Color.FromArgb((int)pixel);
                return Color.FromArgb(color.B, color.G, color.R);
            }

            /// <summary>
            /// Compares the pixel at entrypoint with entrycolor using the same red/blue swap as
            /// Get. Alpha is ignored.
            /// </summary>
            public static bool CheckIfColorOverPixel(POINT entrypoint, Color entrycolor)
            {
                IntPtr hdc = GetWindowDC(IntPtr.Zero);

                uint pixel = GetPixel(hdc, entrypoint.X, entrypoint.Y);
                ReleaseDC(IntPtr.Zero, hdc);
                Color color = Color.FromArgb((int)pixel);

                if (color.B == entrycolor.R && color.G == entrycolor.G && color.R == entrycolor.B)
                {
                    return true;
                }
                else return false;
            }
        }

        public class ObjectAttributes
        {
            public static string GetAttributeAssignation(string Entry, Form SenderEditor, string objStorage)
            {
                List<string> objTypes = new List<string>();
                List<string> objNames = new List<string>();

                List<string> obj_NameStorage = new List<string>();

                obj_NameStorage.AddRange(objStorage.Split(' '));

                foreach (string i in obj_NameStorage)
                {
                    // Runs of spaces produce empty tokens, which are skipped.
                    if (string.IsNullOrEmpty(i) || string.IsNullOrWhiteSpace(i))
                        continue;
                    string[] objInt = i.Split('-');

                    string objType = objInt[0];

                    objTypes.Add(objType);
                    objNames.Add(i.Substring(objType.Length + 1, i.Length - objType.Length - 1));
                }

                // Entries without an underscore are returned unchanged, "@" included.
                if (!Entry.Contains("_")) return Entry; //Value is Literal

                

                Entry = Entry.Replace("@", "");

                int objectNameIndex = GetObjectIndex(Entry, objTypes.ToArray());

                // When a type is stored more than once, the first occurrence wins in
                // GetObjectIndex.
                if (objectNameIndex == -1) return ""; //ObjectNameNotFound.

                string targetObject = objNames[objectNameIndex];

                // The connector runs from the first underscore to the end. A suffix S means screen
                // coordinates and a leading C means the control's centre.
                string connector = Entry.Substring(Entry.IndexOf('_'), Entry.Length - Entry.IndexOf('_'));

                switch(connector)
                {
                    case "_LocationX":
                        return ObjectLocationX(SenderEditor, targetObject).ToString();

                    case "_LocationY":
                        return ObjectLocationY(SenderEditor, targetObject).ToString();

                    case "_LocationXS":
                        return ObjectLocationX(SenderEditor, targetObject,false, true).ToString();

                    case "_LocationYS":
                        return ObjectLocationY(SenderEditor, targetObject, false, true).ToString();

                    case "_CLocationX":
                        return ObjectLocationX(SenderEditor, targetObject, true).ToString();

                    case "_CLocationY":
                        return ObjectLocationY(SenderEditor, targetObject, true).ToString();

                    case "_CLocationXS":
                        return ObjectLocationX(SenderEditor, targetObject, true,true).ToString();

                    case "_CLocationYS":
                        return ObjectLocationY(SenderEditor, targetObject, true,true).ToString();

                    case "_Width":
                        return ObjectWidth(SenderEditor, targetObject).ToString();

                    case "_Height":
                        return ObjectHeight(SenderEditor, targetObject).ToString();

                    case "_Name":
                        return targetObject;

                    case "_Exists":
                        // Only direct children of the form are checked, as in every lookup below.
                        if (SenderEditor.Controls.ContainsKey(targetObject))
                            return "True";
                        else return "False";

                    case "_Text":
                        return ObjectText(SenderEditor, targetObject);

                    case "_Value":
                        return ObjectValue(SenderEditor, targetObject);

                    case "_ColorR":
                        return ObjectColor(SenderEditor, targetObject, 0);

                    case "_ColorG":
                        return ObjectColor(SenderEditor, targetObject, 1);

                    case "_ColorB":
                        return ObjectColor(SenderEditor, targetObject, 2);

                    default: return "";
                }
            }

            static int GetObjectIndex(string Entry, string[] VarNames)
            {
                // Only the text before the first underscore is compared, exactly and
                // case-sensitively.
                string VarName = Entry.Split('_')[0];

                int index = 0;
                foreach(string s in VarNames)
                {
                    if (VarName == s) return index;
                    index++;
                }

                return -1;
            }

            static int ObjectLocationX(Form SenderEditor, string VarName, bool central = false, bool screen = false)
            {
                foreach (Control c in SenderEditor.Controls)
                {
                    if (c.Name == VarName)
                    {
                        // PointToScreen(Point.Empty) gives the control's top-left corner on
                        // screen. The centre adds half the width with integer division: X 10 and
                        // width 25 give 22. A control not found gives 0.
                        if (screen)
                            return (!central) ? c.PointToScreen(Point.Empty).X : (c.PointToScreen(Point.Empty).X + c.Width / 2);

                        return (!central) ? c.Location.X : (c.Location.X + c.Width / 2);
                    }

                }
                return 0;
            }

            static int ObjectLocationY(Form SenderEditor, string VarName, bool central = false, bool screen = false)
            {
                foreach (Control c in SenderEditor.Controls)
                {
                    if (c.Name == VarName)
                    {
                        if (screen)
                            return (!central) ? c.PointToScreen(Point.Empty).Y : (c.PointToScreen(Point.Empty).Y + c.Height / 2);

                        return (!central) ? c.Location.Y : (c.Location.Y + c.Height / 2);
                    }

                }
                return 0;
            }

            static int ObjectWidth(Form SenderEditor, string VarName)
            {
                foreach(Control c in SenderEditor.Controls)
                {
                    if (c.Name == VarName)
                    {
                        return c.Width;
                    }

                }
                return 0;
            }

            static int ObjectHeight(Form SenderEditor, string VarName)
            {
                foreach (Control c in SenderEditor.Controls)
                {
                    if (c.Name == VarName)
                    {
                        return c.Height;
                    }

                }
                return 0;
            }

            static string ObjectText(Form SenderEditor, string VarName)
            {
                foreach (Control c in SenderEditor.Controls)
                {
                    if (c.Name == VarName)
                    {
                        return c.Text;
                    }

                }
                return "";
            }

            static string ObjectValue(Form SenderEditor, string VarName)
            {
                foreach (Control c in SenderEditor.Controls)
                {
                    // Only controls whose runtime type is named TrackBar qualify. Any other match
                    // by name gives an empty string.
                    if(c.GetType().Name.ToLower() =="trackbar")
                    {
                        if (c.Name == VarName)
                        {
                            return ((TrackBar)c).Value.ToString();
                        }
                    }
                }
                return "";
            }

            static string ObjectColor(Form SenderEditor, string VarName,int color)
            {
                foreach (Control c in SenderEditor.Controls)
                {
                    if (c.Name == VarName)
                    {
                        // A channel index other than 0, 1 or 2 returns nothing for the match and
                        // the search goes on, ending in an empty string.
                        if (color == 0) return c.BackColor.R.ToString();
                        if (color == 1) return c.BackColor.G.ToString();
                        if (color == 2) return c.BackColor.B.ToString();
                    }

                }
                return "";
            }

            /// <summary>
            /// When b is given, the result is whether a and b intersect, and overlappedObj is b
            /// either way. When b is null, the form's controls whose names contain name_ are
            /// searched in order, and the first one whose bounds intersect a is used. If none does,
            /// the result is false and overlappedObj stays null.
            /// </summary>
            public static bool ObjectOverlap(Form FormSender, Control a, Control b, string name_,out Control overlappedObj)
            {
                 overlappedObj = null;
              
                if (a == null) return false;

                a.SetBounds(a.Location.X, a.Location.Y, a.Width, a.Height);

                if (b == null)
                {
                    foreach (Control y in FormSender.Controls)
                    {
                        if (!y.Name.Contains(name_)) continue;

                        y.SetBounds(y.Location.X, y.Location.Y, y.Width, y.Height);

                        if (a.Bounds.IntersectsWith(y.Bounds))
                        {
                            b = y;
                            break;
                        }
                    }

                    if (b == null) return false;
                }


                overlappedObj = b;

                b.SetBounds(b.Location.X, b.Location.Y, b.Width, b.Height);

                return a.Bounds.IntersectsWith(b.Bounds);

                
            }

        }

        public class Element_Sizes
        {
            /// <summary>
            /// Public mutable statics, so a change here affects every later size lookup.
            /// </summary>
            public static Size PSize_Datatypes = new Size(90, 65);
            public static Size PSize_FunctionsStatements = new Size(90, 55);
            public static Size PSize_Conditions = new Size(120, 90);
            public static Size PSize_Operators = new Size(100, 65);
        }

        public class Type_Manager
        {
            /// <summary>
            /// The symbol checks sit inside the loop and run after each key test. A line starting
            /// with "@", "if", "%", "#" or "-" therefore returns at the first key that it does not
            /// start with. Other lines are compared with every key, case-insensitively. An empty
            /// table, or no match, gives "Int".
            /// </summary>
            public static string Getter_GetTypeName(string EntryLine)
            {
                foreach(PolyEngine_SourceCode._SEMANTICS sem in PolyEngine_SourceCode.SEMANTICS)
                {
                    if(EntryLine.ToLower().StartsWith(sem.Key.ToLower()))
                      return sem.Key;

                    if (EntryLine.StartsWith("@"))
                        return "Operators";

                    if (EntryLine.StartsWith("if"))
                        return "Condition";

                    if (EntryLine.StartsWith("%")) return "FunctionCall";
                    if (EntryLine.StartsWith("#")) return "FunctionJump";
                    if (EntryLine.StartsWith("-")) return "Function";
                }

                return "Int";
            }

            /// <summary>
            /// Returns the tag of the first key that matches exactly. No match, or an exception
            /// while iterating, gives an empty string.
            /// </summary>
            public static string Getter_GetTypeTag(string EntryType)
            {
                try
                {
                    foreach (PolyEngine_SourceCode._SEMANTICS sem in PolyEngine_SourceCode.SEMANTICS)
                    {
                        if (sem.Key == EntryType)
                            return sem.Tag;

                      
                    }
                }
                catch
                {
                    return "";
                }

                return "";
            }

            /// <summary>
            /// A size is chosen only when some entry has both this key and this tag. The checks run
            /// in order: VAR, then STAT with Function, Operators or Condition in the type, then
            /// FUNCT. Any other matched pair falls back to the function size, and no match or an
            /// exception gives the datatype size.
            /// </summary>
            public static Size Getter_GetTypeSize(string EntryType, string EntryTag)
            {
                try
                {
                    foreach (PolyEngine_SourceCode._SEMANTICS sem in PolyEngine_SourceCode.SEMANTICS)
                    {
                        if (sem.Tag == EntryTag && sem.Key == EntryType)
                        {
                            if (EntryTag == "VAR") return Element_Sizes.PSize_Datatypes;
                            if (EntryTag == "STAT" && EntryType.Contains("Function")) return Element_Sizes.PSize_FunctionsStatements;
                            if (EntryTag == "STAT" && EntryType.Contains("Operators")) return Element_Sizes.PSize_Operators;
                            if (EntryTag == "STAT" && EntryType.Contains("Condition")) return Element_Sizes.PSize_Conditions;
                            if (EntryTag == "FUNCT") return Element_Sizes.PSize_FunctionsStatements;

                            return Element_Sizes.PSize_FunctionsStatements;
                        }

                    }
                }
                catch
                {
                    return Element_Sizes.PSize_Datatypes;
                }

                return Element_Sizes.PSize_Datatypes;
            }

        }

        public class VisualConverter_Utilities
        {
            /// <summary>
            /// Tracks the most recent line classed as Function and returns it once the index
            /// reaches inLine. Spaces are removed and the first character dropped, so "- Update"
            /// gives "Update". Empty lines count toward the index but never return, so an inLine
            /// pointing at one ends in "Start", as does an inLine past the end.
            /// </summary>
            public static string ToVisual_GetMyFunction(string[] SourceCode, int inLine)
            {
                int index = 0;
                string returnvalue = "Start";

                foreach(string s in SourceCode)
                {
                    if(s.Length < 1)
                    {
                        index++;
                        continue;
                    }

                    if(Type_Manager.Getter_GetTypeName(s) == "Function")
                      returnvalue = s.Replace(" ","").Substring(1);

                    if (index == inLine) return returnvalue; 

                    index++;
                }

                return "Start";
            }

            /// <summary>
            /// Exact match only. A missing name returns 0, the same as a match on the first line.
            /// </summary>
            public static int ToVisual_FindFunctionIndex(string[] SourceCode, string functionName)
            {
                int index = 0;

                foreach (string s in SourceCode)
                {
                   if(s == functionName) return index;

                    index++;
                }

                return 0;
            }

            /// <summary>
            /// The placement depends on myFunction. With no function, the element goes to row 80,
            /// right of every element named Function: two of width 90 give X 265+110+110 = 485.
            /// With Update, the element goes to X 140 and stacks below the Update elements, each
            /// adding its height plus 5 to a base of 140. Otherwise it goes 5 pixels below
            /// previousElement, or stays at defaultLocation when that is null.
            /// </summary>
            public static Point ToVisual_GetMyBranchPosition(Control originalElement, Control previousElement, Control[] RegisteredElements, string myFunction, Point defaultLocation, bool fromConditions, Control prevElementCondit = null)
            {
                if(string.IsNullOrEmpty(myFunction))
                {
                    int _Base = 265;

                    defaultLocation.Y = 80;

                    foreach(Control c in RegisteredElements)
                    {
                        if (c.Name == "Function")
                            _Base += c.Width + 20;
                    }

                    defaultLocation.X = _Base;

                    return defaultLocation;
                }
                else if(myFunction == "Update")
                {
                    int _Base = 140;

                    defaultLocation.Y = 140;
                    defaultLocation.X = 140;

                    foreach (Control c in RegisteredElements)
                    {
                        if (c.Controls["FUNCTION"] != null && c.Controls["FUNCTION"].Text == myFunction)
                        {
                            _Base += c.Height + 5;
                        }
                    }

                    defaultLocation.Y = _Base;
                    return defaultLocation;
                }

                if (previousElement == null) return defaultLocation;

                defaultLocation.X = previousElement.Location.X;
                defaultLocation.Y = previousElement.Location.Y + previousElement.Height + 5;

                if(fromConditions)
                {
                    Control myCondition = null;

                    foreach (Control c in RegisteredElements)
                    {
                        // Every registered element checked before a match must have a child named
                        // ID.
                        if (ToVisual_ReturnConditionID(myFunction) == c.Controls["ID"].Text)
                        {
                            myCondition = c;
                            break;
                        }
                    }

                    if (myCondition == null) return defaultLocation;

                    // The lowercase check places a ConditionTrue branch right of the condition;
                    // any other branch sits left of it by the new element's width.
                    if (myFunction.ToLower().Contains("conditiontrue"))
                        defaultLocation.X = myCondition.Location.X + myCondition.Width;
                    else defaultLocation.X = myCondition.Location.X - originalElement.Width;

                    // Y stacks below the elements already in this branch. Two elements at Y 300,
                    // each 55 high, give 300+60+60 = 420. With none, the element sits 5 below the
                    // condition.
                    int i = 0;
                    foreach (Control c in RegisteredElements)
                    {
                        if (c.Controls["FUNCTION"]!=null && c.Controls["FUNCTION"].Text == myFunction)
                        {
                            if (i == 0) defaultLocation.Y = c.Location.Y;
                            defaultLocation.Y += c.Height + 5;
                            i++;
                        }
                    }

                    if (i == 0) defaultLocation.Y = myCondition.Location.Y + myCondition.Height + 5;

                }

                // Centres the element under prevElementCondit: X 100 and width 120 with a new
                // width of 90 give 100+60-45 = 115.
                if (prevElementCondit != null) defaultLocation.X = prevElementCondit.Location.X + (prevElementCondit.Width / 2) - (originalElement.Width / 2);

                return defaultLocation;
            }

            /// <summary>
            /// Strips the listed words and symbols case-sensitively, so "%Condition12_FALSE;" gives
            /// "12" and "Condition3_TRUE" gives "3".
            /// </summary>
            public static string ToVisual_ReturnConditionID(string line)
            {
                return line.Replace("Condition", "").Replace("TRUE", "").Replace("FALSE", "").Replace("_", "").Replace(" ", "").Replace("%", "").Replace("#","").Replace(";", "");
            }
        }
    }
}
