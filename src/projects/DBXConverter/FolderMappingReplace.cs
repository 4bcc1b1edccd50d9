/*
 * Holds folder mapping pairs and a dialog that edits their destinations. On load, saved lines
 * overwrite the destinations of pairs whose source matches. The grid then edits the same
 * MappingFolderReplace objects through a binding list, and Save writes the whole list back to
 * MappingPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace DradeZa.projects.DBXConverter
{
    /// <summary>
    /// One folder mapping: source_folder in a source path is replaced by destination_folder.
    /// </summary>
    public class MappingFolderReplace
    {
        public string source_folder { get; set; }
        public string destination_folder { get; set; }
    }

    /// <summary>
    /// Edits the destinations of the mapping pairs. Opening applies the destinations saved in
    /// MappingPath before; Save writes every pair there as "source=destination" lines.
    /// </summary>
    public class FolderMappingReplace : Form
    {
        public List<MappingFolderReplace> _mappingFolders { get; set; }
        public string MappingPath { get; set; }

        private DataGridView dataGridViewMapping;
        private Button buttonSave;

        public FolderMappingReplace()
        {
            InitializeComponent();
        }

        private void FolderMappingReplace_Load(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(MappingPath))
                {
                    foreach (string line in File.ReadAllLines(MappingPath))
                    {
                        // The split stops after the first '=', so a destination holding '=' stays
                        // whole: "Inbox=Old=Mail" gives "Inbox" and "Old=Mail". A line with no '='
                        // gives one part and matches nothing.
                        string[] pair = line.Split(new[] { '=' }, 2);
                        // Sources compare exactly and case-sensitively. Every matching pair takes
                        // the value, and when a source appears on several lines, the last line
                        // wins.
                        foreach (var mapping in _mappingFolders)
                        {
                            if (pair.Length == 2 && mapping.source_folder == pair[0])
                            {
                                mapping.destination_folder = pair[1];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // BindingList wraps _mappingFolders rather than copying it, so cell edits land in the
            // objects that Save writes. The grid is bound even when reading the file failed.
            dataGridViewMapping.DataSource = new System.ComponentModel.BindingList<MappingFolderReplace>(_mappingFolders);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits the cell still being edited; otherwise a value typed but not yet left
                // would be missing from the file.
                dataGridViewMapping.EndEdit();
                List<string> lines = new List<string>();
                foreach (var mapping in _mappingFolders)
                {
                    lines.Add(mapping.source_folder + "=" + mapping.destination_folder);
                }
                // When the write throws, the error is shown and the dialog stays open so the user
                // can retry.
                File.WriteAllLines(MappingPath, lines);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void InitializeComponent()
        {
            dataGridViewMapping = new DataGridView();
            buttonSave = new Button();
            SuspendLayout();
            dataGridViewMapping.AllowUserToAddRows = false;
            dataGridViewMapping.AllowUserToDeleteRows = false;
            dataGridViewMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewMapping.Location = new System.Drawing.Point(12, 12);
            dataGridViewMapping.Name = "dataGridViewMapping";
            dataGridViewMapping.Size = new System.Drawing.Size(460, 300);
            dataGridViewMapping.DataBindingComplete += delegate
            {
                dataGridViewMapping.Columns["source_folder"].ReadOnly = true;
            };
            buttonSave.Location = new System.Drawing.Point(397, 320);
            buttonSave.Name = "buttonSave";
            buttonSave.Size = new System.Drawing.Size(75, 26);
            buttonSave.Text = "Save";
            buttonSave.Click += buttonSave_Click;
            ClientSize = new System.Drawing.Size(484, 358);
            Controls.Add(dataGridViewMapping);
            Controls.Add(buttonSave);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FolderMappingReplace";
            Text = "Replace & Mapping Folder";
            Load += FolderMappingReplace_Load;
            ResumeLayout(false);
        }
    }
}
