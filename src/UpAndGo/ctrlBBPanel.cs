/*
 * Holds a component container that InitializeComponent creates; nothing else in the class uses it.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace UpAndGo
{
	/// <summary>
	/// Summary description for ctrlBBPanel.
	/// </summary>
	internal class ctrlBBPanel
	{
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
