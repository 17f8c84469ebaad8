/*
 * Lets the user choose which scripts of the project run and in what order. On load it reads the
 * stored entries for the project of polyScript, ticks the included ones in the available list, and
 * fills the execution list with Default and each included script. Ticking or unticking a script
 * calls RefreshContent, which adds or removes that name. Pressing on one row of the execution list
 * and releasing on another swaps the two rows. On closing, every available script is written back
 * with its tick state and its row in the execution list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PolyEngine
{
    public partial class PolyScript_ExeScriptOrder : Form
    {
        /// <summary>
        /// Must be assigned before the form loads, since both loading and saving read its project
        /// name.
        /// </summary>
        public PolyScript_Window polyScript;

        /// <summary>
        /// Row indices recorded on mouse down and mouse up in the execution list; the swap uses
        /// these two rows.
        /// </summary>
        int taken, dropped;

        public PolyScript_ExeScriptOrder()
        {
            InitializeComponent();
        }

        private void PolyScript_ExeScriptOrder_Load(object sender, EventArgs e)
        {
            this.Text = "PE_Execution Order";
            LoadContent();
        }

        private void LoadContent()
        {
            PolyEngine_Streaming.ExecutionOrderIdentity[] execorder = PolyEngine_Streaming.Streaming_ExecutionOrderLoad(polyScript.ss_ProjectName, false);

            exAvailableScripts.Items.Clear();
            exExecutionList.Items.Clear();

            // Rows are added in the order the entries come back, and no sorting by stored index
            // happens here. Default is listed whether or not it is marked included.
            foreach (PolyEngine_Streaming.ExecutionOrderIdentity eo in execorder)
            {
                exAvailableScripts.Items.Add(eo.ScriptName, eo.ScriptInExecutionIncluded);

                if (eo.ScriptName == "Default")
                {
                    exExecutionList.Items.Add(eo.ScriptName);
                }
                else if(eo.ScriptInExecutionIncluded)
                    exExecutionList.Items.Add(eo.ScriptName);
            }
        }

        private void SaveContent()
        {
            List<PolyEngine_Streaming.ExecutionOrderIdentity> entries = new List<PolyEngine_Streaming.ExecutionOrderIdentity>();

            for (int i = 0; i < exAvailableScripts.Items.Count; i++)
            {
                PolyEngine_Streaming.ExecutionOrderIdentity eo = new PolyEngine_Streaming.ExecutionOrderIdentity();

                string scrName = exAvailableScripts.GetItemText(exAvailableScripts.Items[i]);

                bool scrIncluded = exAvailableScripts.GetItemChecked(i);

                // Default is always saved as included, whatever its tick.
                if (scrName == "Default") scrIncluded = true;

                // Ends as the script's row in the execution list, or as the row count when the
                // script is absent: with rows A, Default, an unlisted B gets 2.
                int scrIndex = 0;
                foreach(string s in exExecutionList.Items)
                {
                    if(scrName == s)
                    {
                        break;
                    }
                    scrIndex++;
                }

                eo.ScriptName = scrName;
                eo.ScriptInExecutionIncluded = scrIncluded;
                eo.ScriptIndexInExecution = scrIndex;

                entries.Add(eo);
            }

           PolyEngine_Streaming.Streaming_ExecutionOrderSave(polyScript.ss_ProjectName, entries.ToArray());
        }

        private void RefreshContent()
        {
            for(int i=0; i< exAvailableScripts.Items.Count; i++)
            {
                string name = exAvailableScripts.GetItemText(exAvailableScripts.Items[i]);
                // Default is never added or removed here, so it stays in the execution list.
                if (name == "Default") continue;

                bool listed = false;
                bool ticked = exAvailableScripts.GetItemChecked(i);
                int listIndex = 0;
                foreach(string s in exExecutionList.Items)
                {
                    if(name == s)
                    {
                        listed = true;
                        break;
                    }
                    listIndex++;
                }

                // A ticked script missing from the list is appended at the end. A listed script
                // that is unticked is removed.
                if(!listed & ticked) exExecutionList.Items.Add(name);

                if (listed && !ticked) exExecutionList.Items.RemoveAt(listIndex);
            }
        }

       
        private void PolyScript_ExeScriptOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveContent();
        }

        private void exExecutionList_MouseDown(object sender, MouseEventArgs e)
        {
            taken = exExecutionList.SelectedIndex;
        }

        private void exExecutionList_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Releasing on the pressed row does nothing. An index of -1, with nothing
                // selected, throws and is swallowed by the empty catch.
                if (exExecutionList.SelectedIndex == taken)
                    return;

                dropped = exExecutionList.SelectedIndex;

                string toinsert = (string)exExecutionList.Items[taken];
                string todrop = (string)exExecutionList.Items[dropped];

                // Default can neither be moved nor be swapped away.
                if (toinsert == "Default") return;
                if (todrop == "Default") return;

                exExecutionList.Items.RemoveAt(taken);

                // Both rows are removed, then reinserted crossed. With rows A, B, C, Default,
                // taken 0 and dropped 2: removing row 0 leaves B, C, Default. C now sits at row 1,
                // so index drops to 1, which leaves B, Default. Inserting C at 0 and A at 2 gives
                // C, B, A, Default.
                int index = dropped;

                if (dropped != 0 && dropped > taken) index--;

                exExecutionList.Items.RemoveAt(index);

                if (dropped > taken)
                {
                    exExecutionList.Items.Insert(taken, todrop);
                    exExecutionList.Items.Insert(dropped, toinsert);
                }
                else
                {
                    exExecutionList.Items.Insert(dropped, toinsert);
                    exExecutionList.Items.Insert(taken, todrop);
                }
            }
            catch { }
        }

        private void ExAvailableScripts_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshContent();
        }

        private void ExAvailableScripts_SelectedValueChanged(object sender, EventArgs e)
        {
            RefreshContent();
        }
    }
}
