using System.ComponentModel;
using System.Windows.Forms;

namespace Quavetec
{
    /// <summary>
    /// Designer-style shell. The constructor shown is empty, so components stays null until
    /// InitializeComponent runs.
    /// </summary>
    class MyTabCtrl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        IContainer components;
        
        #region Codice generato da Progettazione componenti
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() {
            components = new Container();
        }
        #endregion

        public MyTabCtrl()
        {
        }
    }
}
