using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ixrenix_comman_api
{
    /// <summary>
    /// Edits the destination of each folder rename rule. The rules kept in MappingPath, one
    /// "source=destination" line each, are applied to _mappingFolders on opening; OK takes the
    /// edits and writes the whole list back to that file.
    /// </summary>
    public partial class FolderMappingReplace : Form
    {
        public List<MappingFolderReplace> _mappingFolders { get; set; }
        public string MappingPath { get; set; }

        public FolderMappingReplace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A kept rule replaces the destination of the rule with the same source, or is added when
        /// no rule has that source. Lines without '=' are skipped.
        /// </summary>
        private void FolderMappingReplace_Load(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(MappingPath))
                {
                    foreach (string line in File.ReadAllLines(MappingPath))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0)
                        {
                            string source = line.Substring(0, i);
                            MappingFolderReplace rule = _mappingFolders.Find(m => m.source_folder == source);
                            if (rule == null)
                            {
                                rule = new MappingFolderReplace();
                                rule.source_folder = source;
                                _mappingFolders.Add(rule);
                            }
                            rule.destination_folder = line.Substring(i + 1);
                        }
                    }
                }
            }
            catch
            {
            }
            foreach (MappingFolderReplace m in _mappingFolders)
            {
                dataGridView1.Rows.Add(m.source_folder, m.destination_folder);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            for (int i = 0; i < _mappingFolders.Count; i++)
            {
                _mappingFolders[i].destination_folder = Convert.ToString(dataGridView1.Rows[i].Cells[1].Value);
            }
            try
            {
                File.WriteAllLines(MappingPath, _mappingFolders.Select(m => m.source_folder + "=" + m.destination_folder));
            }
            catch
            {
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
