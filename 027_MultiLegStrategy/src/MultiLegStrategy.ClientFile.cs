/*
 * Loads a per-client CSV input file for the form. A button click lets the user pick a .csv file.
 * ParseFile skips its header row and checks each data row against the logged-in user's assigned
 * clients and two nonzero integer columns. The non-blank lines that pass are stored in
 * _clientInputListFromFile, and the button's colour shows whether a usable list was loaded.
 * Dispose releases the form's designer components.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using CYTEVIO.Blitz.ClientRepository;
using CYTEVIO.Blitz.Core;

namespace MultiLegStrategy
{
    public partial class MultiLegStrategy : Form
    {
        /// <summary>
        /// Returns the non-blank data lines, null after the first invalid row (with one message
        /// box), or an empty list if anything throws. Checking stops at the first bad row, so later
        /// rows are never checked.
        /// </summary>
        private List<string> ParseFile(string fileName)
        {
            List<string> linesList = new List<string>();
           
            try
            {
                 linesList = new List<string>();
                // The shared modes let the file be opened even while another process holds it open
                // for writing or deletion.
                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete | FileShare.Inheritable))
                using (StreamReader reader1 = new StreamReader(fs))
                {
                    int lineCounter = 0;
                    while (!reader1.EndOfStream)
                    {
                        linesList.Add(reader1.ReadLine());
                        // The first line read is treated as a header and removed; lineCounter
                        // becomes 1, so this happens only once.
                        if (lineCounter==0)
                        {
                            linesList.RemoveAt(linesList.Count - 1);
                            lineCounter = lineCounter + 1;
                        }
                        if (linesList.Count>0 && !string.IsNullOrWhiteSpace(linesList.ElementAt(linesList.Count - 1)))
                        {
                            string ln = linesList.ElementAt(linesList.Count - 1);
                            string[] listClients = ClientRepositoryManager.Instance.ConnectedUserInfo.AssignedClients;
                            // Column 0 must exactly match, case included, one of the connected
                            // user's assigned client codes.
                            if (!listClients.Contains(ln.Split(',')[0]))
                            {
                                MessageBox.Show(ln.Split(',')[0] + " Not Valid Client at Line " + linesList.Count);
                                return null;
                            }
                            int val = 0;
                            
                            if (!Int32.TryParse(ln.Split(',')[1], out val))
                            {
                                MessageBox.Show(ln.Split(',')[1] + " Not Valid LotMultiplier at Line " + linesList.Count);
                                return null;
                            }
                            else
                            {
                                // Only zero is rejected here; negative values pass.
                                if (val == 0)
                                {
                                    MessageBox.Show(ln.Split(',')[1] + "LotMultiplier can not be 0 at Line " + linesList.Count);
                                    return null;
                                }
                            }
                            if (!Int32.TryParse(ln.Split(',')[2], out val))
                            {
                                MessageBox.Show(ln.Split(',')[2] + " Not Valid Round at Line " + linesList.Count);
                                return null;
                            }
                            else
                            {
                                if (val == 0)
                                {
                                    MessageBox.Show(ln.Split(',')[2] + " Round can not be 0 at Line " + linesList.Count );
                                    return null;
                                }
                            }


                        }


                    }
                }

                
                // Drops the blank lines that were kept only for numbering.
                return linesList.Where(ln => !string.IsNullOrEmpty(ln) && !string.IsNullOrWhiteSpace(ln)).ToList();

            }
            catch (Exception e)
            {
                // Any exception lands here. This includes a row with fewer than three comma
                // fields, where the Split index throws, so that row also gets this message and an
                // empty list.
                MessageBox.Show("File Not Found");
                return new List<string>();
                
            }
        }
        private void buttonClientInput_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog CSVOpenFileDiaLog = new System.Windows.Forms.OpenFileDialog();

            //Code for Open csv
            CSVOpenFileDiaLog.Title = "C# Corner Open File Dialog";
            CSVOpenFileDiaLog.InitialDirectory = @"c:\";
            CSVOpenFileDiaLog.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            CSVOpenFileDiaLog.FilterIndex = 2;
            CSVOpenFileDiaLog.RestoreDirectory = true;

           
            if (CSVOpenFileDiaLog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string fileName = CSVOpenFileDiaLog.FileName;
                // The length check guards the Substring call. The extension test is
                // case-sensitive, so a name ending in .CSV is refused.
                if (fileName.Length > 4)
                {
                    if (fileName.Substring(fileName.Length - 4) == ".csv")
                    {
                    List<string> linesList = ParseFile(fileName);
                    // The previous list is cleared first, so a failed load leaves no old data
                    // behind.
                    _clientInputListFromFile = null;
                    if (linesList != null && linesList.Count > 0)
                    {
                        _clientInputListFromFile = linesList;
                            buttonClientInput.BackColor= Color.DodgerBlue;
                    }
                    else
                    {
                            // A null from ParseFile also reaches this branch after its validation
                            // message, so the user sees a second message.
                            MessageBox.Show("File is Empty");
                            buttonClientInput.BackColor = Color.IndianRed;
                    }
                    }
                    else
                    {
                        MessageBox.Show("File Not Loaded");
                        buttonClientInput.BackColor = Color.IndianRed;
                    }
                }
                else
                {
                    MessageBox.Show("File Not Loaded");
                    buttonClientInput.BackColor = Color.IndianRed;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not from a finalizer.
            if (disposing && (components != null))
            {
               
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
