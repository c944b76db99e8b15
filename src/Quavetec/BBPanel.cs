using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Quavetec
{
	/// <summary>
	/// Quavetec Panel
	/// </summary>
	public class BBPanel : Panel
	{
		#region Member Variables
		private Color _borderColor = Color.Black;

		#endregion
		[RefreshProperties(RefreshProperties.All)]
		public Color BorderColor
		{
			get	{return _borderColor;}
			set
			{
				_borderColor = value;
				UpdateStyles(); // update the entire control to draw the 
				// complete panel with color
			}
		}

		/// <summary>
		/// Called when on paint is called for the panel to draw the border.
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Raises the Paint event.
			base.OnPaint(pe);
			// Width and height are reduced by one so the right and bottom edges fall inside the
			// panel.
			using (Pen pen = new Pen(_borderColor))
				pe.Graphics.DrawRectangle(pen,0,0,Bounds.Width-1,Bounds.Height-1);
		}
	}
}
