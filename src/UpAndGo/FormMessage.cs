/*
 * Shows a message in a small topmost window, with the button page picked by Mode on a tab control
 * whose tabs are hidden. When waitForCard is set, a background thread runs
 * RemovableMedia.GetLastRemovableDrive, and its OnGetDrive callback closes the form on the UI
 * thread. On closing, OnExit passes the media's DriveIndex and DriveLetters to subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Utility;
using UpAndGo.Properties;

namespace UpAndGo
{
    public partial class FormMessage : Form
    {
        #region Delegates and Events

        public delegate void dExit(int driveIndex, string[] driveLetters);
        /// <summary>
        /// Raised from FormClosing only for forms built with waitForCard, since only they create
        /// _media.
        /// </summary>
        public event dExit OnExit;
        private delegate void dFormClose();

        #endregion

        #region Enum

        public enum Mode
        {
            Message,
            ButtonOk,
            ButtonOkNo,
            Image
        };

        #endregion

        #region Member

        private RemovableMedia _media;
        private Thread _thMedia;

        private int _width;
        private int _height;

        #endregion

        #region Ctor

        public FormMessage(string message)
            : this(message, Mode.ButtonOk, false)
        {
        }

        public FormMessage(string message, Mode mode)
            : this(message, mode, false)
        {
        }

        /// <summary>
        /// Defaults to a 360 x 250 window.
        /// </summary>
        public FormMessage(string message, Mode mode, bool waitForCard)
            : this(message, mode, waitForCard, 360, 250)
        {
        }

        public FormMessage(string message, Mode mode, int width, int height)
            : this(message, mode, false, width, height)
        {
        }

        public FormMessage(string message, Mode mode, bool waitForCard, int width, int height)
        {
            InitializeComponent();

            lblMsg.Text = message;

            // Mode.Image has no case, so the designer's selected tab, pageMsg at index 0, stays
            // shown.
            switch (mode)
            {
                case Mode.Message:
                    SelectPage(pageMsg);
                    break;

                case Mode.ButtonOk:
                    SelectPage(pageOk);
                    break;

                case Mode.ButtonOkNo:
                    SelectPage(pageOkNo);
                    break;
            }

            _width = width;
            _height = height;

            if (waitForCard)
            {
                _media = new RemovableMedia();
                _media.OnGetDrive += new RemovableMedia.dGetDrive(_media_OnGetDrive);
                _thMedia = new Thread(_media.GetLastRemovableDrive);
                // A background thread does not keep the process alive after the forms close.
                _thMedia.IsBackground = true;
                _thMedia.Start();
            }
        }

        void SelectPage(TabPage page)
        {
            tabCtrl.SelectedTab = page;
            // Matching the form's color makes the page blend into the window once the tabs are
            // hidden.
            page.BackColor = this.BackColor;
        }

        #endregion

        #region Event Handlers

        void FormMessage_Load(object sender, EventArgs e)
        {
            tabCtrl.HideTabs = true;

            // Applies the size from the constructor over the designer's 352 x 224 client area.
            if (Width != _width)
                Width = _width;

            if (Height != _height)
                Height = _height;
        }

        void _media_OnGetDrive()
        {
            // FormClosing clears _thMedia, so a callback arriving after closing starts does not
            // close the form a second time.
            if (_thMedia == null)
                return;

            // The callback runs on the media thread, so it re-enters itself through Invoke, where
            // InvokeRequired is false and Close runs.
            if (InvokeRequired)
            {
                dFormClose callback = new dFormClose(_media_OnGetDrive);
                Invoke(callback);
            }
            else
                Close();
        }

        void FormMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cleared first so any later OnGetDrive is ignored.
            _thMedia = null;

            if (OnExit != null && _media != null)
                OnExit(_media.DriveIndex, _media.DriveLetters);
        }

        void FormMessage_FormClosed(object sender, FormClosedEventArgs e)
        {
            _media = null;
        }

        #endregion

        private void btnOk_Ok_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it.
            DialogResult = DialogResult.OK;
        }

        private void btnOk_OkNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnNo_OkNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Img_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
