/*
 * A small fixed-size dialog whose result is OutlookMappingText and changeAction. On load it shows
 * CurrentPSTFile, fills a pick-only list from MailBoxList and preselects the current mapping. OK
 * copies the chosen mailbox back; Cancel, Escape or the close box leave both values as they were.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DradeZa.projects.DBXConverter
{
    /// <summary>
    /// Lets the user map one source file to one of MailBoxList. OK sets OutlookMappingText and
    /// changeAction and closes; closing any other way changes nothing.
    /// </summary>
    public class EWS_Mapping : Form
    {
        public string CurrentPSTFile { get; set; }
        public string OutlookMappingText { get; set; }
        public List<string> MailBoxList { get; set; }
        public ExchangeService exservices { get; set; }
        public bool changeAction { get; set; }

        private Label labelFile;
        private ComboBox comboBoxMailbox;
        private Button buttonOK;
        private Button buttonCancel;

        public EWS_Mapping()
        {
            InitializeComponent();
        }

        private void EWS_Mapping_Load(object sender, EventArgs e)
        {
            labelFile.Text = "File : " + CurrentPSTFile;
            // MailBoxList must be set before the form is shown, because a null list makes ToArray
            // throw inside Load.
            comboBoxMailbox.Items.AddRange(MailBoxList.ToArray());
            // When OutlookMappingText is not one of the listed mailboxes, nothing is selected. OK
            // pressed then keeps the old mapping.
            comboBoxMailbox.SelectedItem = OutlookMappingText;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no selection, OK only closes. changeAction is only ever set to true here, never
            // reset to false.
            if (comboBoxMailbox.SelectedItem != null)
            {
                OutlookMappingText = comboBoxMailbox.SelectedItem.ToString();
                changeAction = true;
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            labelFile = new Label();
            comboBoxMailbox = new ComboBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            labelFile.AutoEllipsis = true;
            labelFile.Location = new System.Drawing.Point(12, 12);
            labelFile.Name = "labelFile";
            labelFile.Size = new System.Drawing.Size(360, 20);
            comboBoxMailbox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxMailbox.Location = new System.Drawing.Point(12, 40);
            comboBoxMailbox.Name = "comboBoxMailbox";
            comboBoxMailbox.Size = new System.Drawing.Size(360, 21);
            buttonOK.Location = new System.Drawing.Point(216, 76);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(75, 26);
            buttonOK.Text = "OK";
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Location = new System.Drawing.Point(297, 76);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 26);
            buttonCancel.Text = "Cancel";
            buttonCancel.Click += buttonCancel_Click;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(384, 114);
            Controls.Add(labelFile);
            Controls.Add(comboBoxMailbox);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EWS_Mapping";
            Text = "Mapping File to Office 365 Mailbox";
            Load += EWS_Mapping_Load;
            ResumeLayout(false);
        }
    }
}
