/*
 * A modal notice: loading fills the read-only text box with translated paragraphs and a web
 * address, a clicked link is opened, and the button closes the form with an OK result.
 */
using System;
using System.Windows.Forms;
using ClassGetText;
using System.Diagnostics;

namespace UpAndGo
{
    partial class FormMakeUpgrade : Form
    {
        public FormMakeUpgrade()
        {
            InitializeComponent();
        }

        private void FormMakeUpgrade_Load(object sender, EventArgs e)
        {
            // The address is added outside gt._, so it stays the same in every language.
            lblMsg.Text = gt._("MakeUpgrade now becomes simpler, faster and provides your scantool with new functions.\n\nMakeUpgrade turns into UP&GO, the software tracking down any update for your tool available on the web, instantly notifying you, and making it available to you without any waste of time.\n\nIn addition to that, you will be able to enjoy some new exclusive UP&GO functions that will improve the performance levels of your Brain Bee tool.")
                + "\n\n" + gt._("Find out how it works on the website:") + " www.vendor.example/UPandGO/index.html\n";
        }

        private void lblMsg_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // LinkText goes straight to Process.Start, which hands it to the shell's default
            // handler.
            Process.Start(e.LinkText);
        }

        private void btnOk_Ok_Click(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
