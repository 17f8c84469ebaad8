using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PolyEngine
{
    /// <summary>
    /// Project storage. Every project is a folder under IO_DefaultPath holding its configuration
    /// file, its scripts, the execution order and the Audio and Resources folders.
    /// </summary>
    public static class PolyEngine_Streaming
    {
        /// <summary>
        /// Set by Streaming_SetUpPath before any other call. It ends with "/", and every project
        /// path is this string with the name appended directly.
        /// </summary>
        public static string IO_DefaultPath;

        public static readonly string IO_FileRegister_Project_Configurations = "Configurations";
        public static readonly string IO_FileRegister_DefaultExtension = ".txt";
        public static readonly string IO_FileRegister_Project_Audio = "Audio";
        public static readonly string IO_FileRegister_Project_Resources = "Resources";
        public static readonly string IO_FileRegister_Project_Scripts = "Scripts";
        public static readonly string IO_FileRegister_Project_ExecutionOrder = "ExecutionOrder";

        /// <summary>
        /// The three values the start wizard asks for; the configuration file keeps them one per
        /// line.
        /// </summary>
        public class IO_ProjectConfigs
        {
            public string prProjectName;
            public bool prUseVisualScript;
            public string prTemplate;

            public IO_ProjectConfigs(string projectName, bool useVisualScript, string template)
            {
                prProjectName = projectName;
                prUseVisualScript = useVisualScript;
                prTemplate = template;
            }
        }

        public class ExecutionOrderIdentity
        {
            public string ScriptName;
            public bool ScriptInExecutionIncluded;
            public int ScriptIndexInExecution;
        }

        public static void Streaming_SetUpPath(string startupPath)
        {
            // The trailing "/" lets Streaming_GetProjectPath append a project name with no
            // separator of its own.
            IO_DefaultPath = Path.Combine(startupPath, "Projects") + "/";
            Directory.CreateDirectory(IO_DefaultPath);
        }

        public static string Streaming_GetProjectPath(string projectName)
        {
            // Example: with IO_DefaultPath ".../Projects/" the project "Demo" is
            // ".../Projects/Demo", with no trailing "/".
            return IO_DefaultPath + projectName;
        }

        public static bool Streaming_CheckProjectExists(string projectName)
        {
            return Directory.Exists(Streaming_GetProjectPath(projectName));
        }

        public static void Streaming_CreateNewProject(IO_ProjectConfigs configs)
        {
            string path = Streaming_GetProjectPath(configs.prProjectName) + "/";
            // The three folders come first; the Default script below is written into Scripts.
            Directory.CreateDirectory(path + IO_FileRegister_Project_Audio);
            Directory.CreateDirectory(path + IO_FileRegister_Project_Resources);
            Directory.CreateDirectory(path + IO_FileRegister_Project_Scripts);
            File.WriteAllLines(path + IO_FileRegister_Project_Configurations + IO_FileRegister_DefaultExtension,
                new[] { configs.prProjectName, configs.prUseVisualScript.ToString(), configs.prTemplate });
            // An unknown template name gives an empty Default script.
            Streaming_SaveScript(configs.prProjectName, "Default", Streaming_GetTemplate(configs.prTemplate));
        }

        /// <summary>
        /// Lines of the configuration file: name, "Use Visual Script" (True/False), template.
        /// </summary>
        public static string[] Streaming_GetProjectConfigs(string projectName)
        {
            return File.ReadAllLines(Streaming_GetProjectPath(projectName) + "/" + IO_FileRegister_Project_Configurations + IO_FileRegister_DefaultExtension);
        }

        public static string[] Streaming_GetTemplate(string template)
        {
            // Names match exactly, case included; anything else yields no lines.
            switch (template)
            {
                case "Goniometry":
                    return new[]
                    {
                        "float angle 0.5",
                        "float s $Sin(@angle)",
                        "float c $Cos(@angle)",
                        "float t $Tan(@angle)",
                        "Console-Out Angle: @angle;",
                        "Console-Out Sin: @s;",
                        "Console-Out Cos: @c;",
                        "Console-Out Tan: @t;"
                    };
                case "Linear Algebra":
                    return new[]
                    {
                        "int ax 3",
                        "int ay 4",
                        "int bx 1",
                        "int by 2",
                        "int dot 0",
                        "int part 0",
                        "@dot>=@ax*@bx;",
                        "@part>=@ay*@by;",
                        "@dot>+@part;",
                        "Console-Out Dot product of (3,4) and (1,2): @dot;"
                    };
                case "Percents":
                    return new[]
                    {
                        "float total 250",
                        "float percent 20",
                        "float part 0",
                        "@part>=@total*@percent/100;",
                        "Console-Out Percent: @percent;",
                        "Console-Out Of: @total;",
                        "Console-Out Result: @part;"
                    };
                default:
                    return new string[0];
            }
        }

        public static string Streaming_GetScriptPath(string projectName, string scriptName)
        {
            // Example: project "Demo", script "Default" gives
            // ".../Projects/Demo/Scripts/Default.txt".
            return Streaming_GetProjectPath(projectName) + "/" + IO_FileRegister_Project_Scripts + "/" + scriptName + IO_FileRegister_DefaultExtension;
        }

        public static void Streaming_SaveScript(string projectName, string scriptName, string[] lines)
        {
            // Makes sure Scripts exists, so saving works even in a project folder without it.
            // CreateDirectory does nothing when the folder is already there.
            Directory.CreateDirectory(Streaming_GetProjectPath(projectName) + "/" + IO_FileRegister_Project_Scripts);
            // Replaces the whole file; there is no merge with what was on disk.
            File.WriteAllLines(Streaming_GetScriptPath(projectName, scriptName), lines);
        }

        public static string[] Streaming_LoadScript(string projectName, string scriptName)
        {
            return File.ReadAllLines(Streaming_GetScriptPath(projectName, scriptName));
        }

        public static string[] Streaming_GetProjectScripts(string projectName)
        {
            string folder = Streaming_GetProjectPath(projectName) + "/" + IO_FileRegister_Project_Scripts;
            // A project without a Scripts folder has no scripts rather than failing.
            if (!Directory.Exists(folder)) return new string[0];
            // Names come without ".txt" and are sorted ordinally, so the order never depends on
            // culture. Streaming_ExecutionOrderLoad relies on this order for ties.
            return Directory.GetFiles(folder, "*" + IO_FileRegister_DefaultExtension).Select(Streaming_GetFileNameOnly).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// One line per script: name|included|index.
        /// </summary>
        public static void Streaming_ExecutionOrderSave(string projectName, ExecutionOrderIdentity[] entries)
        {
            // Example line: "Default|True|0". The bool is written as "True" or "False", which the
            // loader compares with "True".
            File.WriteAllLines(Streaming_GetProjectPath(projectName) + "/" + IO_FileRegister_Project_ExecutionOrder + IO_FileRegister_DefaultExtension,
                entries.Select(e => e.ScriptName + "|" + e.ScriptInExecutionIncluded + "|" + e.ScriptIndexInExecution));
        }

        /// <summary>
        /// Every script of the project in saved execution order, scripts never saved last and
        /// "Default" always included. With onlyIncluded, just the scripts a run compiles.
        /// </summary>
        public static ExecutionOrderIdentity[] Streaming_ExecutionOrderLoad(string projectName, bool onlyIncluded)
        {
            string file = Streaming_GetProjectPath(projectName) + "/" + IO_FileRegister_Project_ExecutionOrder + IO_FileRegister_DefaultExtension;
            Dictionary<string, string[]> saved = new Dictionary<string, string[]>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] parts = line.Split('|');
                    // Lines that do not split into exactly three fields are ignored. A name saved
                    // twice keeps its last line.
                    if (parts.Length == 3) saved[parts[0]] = parts;
                }

            List<ExecutionOrderIdentity> order = new List<ExecutionOrderIdentity>();
            foreach (string script in Streaming_GetProjectScripts(projectName))
            {
                // int.MaxValue sorts scripts with no saved line after every saved one. They stay
                // excluded unless they are Default.
                ExecutionOrderIdentity eo = new ExecutionOrderIdentity { ScriptName = script, ScriptIndexInExecution = int.MaxValue };
                if (saved.TryGetValue(script, out string[] parts))
                {
                    // Only the exact text "True" counts as included.
                    eo.ScriptInExecutionIncluded = parts[1] == "True";
                    eo.ScriptIndexInExecution = PolyScript_Utilities.Parse(parts[2]);
                }
                // Default is included whatever the file says.
                if (script == "Default") eo.ScriptInExecutionIncluded = true;
                order.Add(eo);
            }

            // OrderBy is stable, so scripts with equal indexes, such as all unsaved ones, keep the
            // ordinal name order. Filtering after sorting keeps that order.
            return order.OrderBy(e => e.ScriptIndexInExecution).Where(e => !onlyIncluded || e.ScriptInExecutionIncluded).ToArray();
        }

        /// <summary>
        /// Names declared ("type name value") in the project's scripts; distinct drops repeats.
        /// </summary>
        public static string[] Streaming_GetAllProjectScriptVariables(string projectName, bool distinct)
        {
            List<string> names = new List<string>();
            foreach (string script in Streaming_GetProjectScripts(projectName))
                foreach (string line in Streaming_LoadScript(projectName, script))
                {
                    string[] parts = line.Trim().Split(' ');
                    // A declaration needs at least a type and a name.
                    if (parts.Length < 2) continue;
                    foreach (PolyEngine_SourceCode._SEMANTICS sem in PolyEngine_SourceCode.SEMANTICS)
                        if (sem.Tag == "VAR" && parts[0] == sem.Key.ToLower())
                            names.Add(parts[1]);
                }
            // Without distinct, a name declared twice, in one script or in two, appears twice.
            return distinct ? names.Distinct().ToArray() : names.ToArray();
        }

        public static string Streaming_GetResourceImageByImgName(string projectName, string fileName)
        {
            // Only builds the path; the file may not exist.
            return Streaming_GetProjectPath(projectName) + "/" + IO_FileRegister_Project_Resources + "/" + fileName;
        }

        public static string Streaming_GetFileNameOnly(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        public static string Streaming_GetFileExtOnly(string path)
        {
            // Example: "img/tree.png" gives "png"; a name with no extension gives "".
            return Path.GetExtension(path).TrimStart('.');
        }
    }
}
