using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quavetec
{
	/// <summary>
	/// Quavetec TabControl.
	/// </summary>
	/// 
	[ToolboxBitmap(typeof(TabControl))]
	public class BBTabControl : TabControl
	{
		#region Constructor
		public BBTabControl()
		{				
		}	
		#endregion
		/// <summary>
		/// Sets or gets the button space (the space between buttons). 
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		public int ButtonSpace
		{
			get
			{
				return m_ButtonSpace;
			}
			set
			{
				m_ButtonSpace = value;
				// Restyles the control so the new spacing takes effect.
				UpdateStyles();	// update entire control
			}
		}

		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(false)]
		public bool HideTabs
		{
			get
			{
				return m_HideTabs;
			}
			set
			{
				// Setting the same value returns early, so no restyle happens.
				if (m_HideTabs == value)
					return;

				m_HideTabs = value;
				if (value)
				{
					// Hiding tabs forces multiline; showing them again leaves Multiline as it is.
					Multiline = true;
				}
				UpdateStyles();	// update entire control
			}
		}

		/// <summary>
		/// Always multiline while the tabs are hidden
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		public new bool Multiline
		{
			get
			{
			  // Reports true while tabs are hidden, whatever base.Multiline holds.
			  if(HideTabs)
			  {
				return true;
			  }
			  else
			  {
		        return base.Multiline;
			  }
			}
			set
			{
			  // While tabs are hidden, any request to set single-line is ignored.
			  if (HideTabs)
			  {	
			    base.Multiline = true;
			  }
			  else
			  {
				base.Multiline = value;
			  }
			}
		}

		/// <summary>
		/// Gets the display rectangle
		/// </summary>
		public override Rectangle DisplayRectangle 
		{
			get
			{
				int rowHeight;
				if (HideTabs)
				{
					// With hidden tabs the pages fill the whole control, so no strip or border
					// space is reserved.
					return new Rectangle(0, 0, Width, Height);
				}

				int itemSize;
				if (Alignment == TabAlignment.Top || Alignment == TabAlignment.Bottom)
				{
					itemSize = ItemSize.Height;
				}
				else
				{
					itemSize = ItemSize.Width;
				}

				if (Appearance == TabAppearance.Normal)
				{
					// Normal tabs add a fixed 5 pixels once; e.g. item height 20 with 2 rows gives
					// 45. Buttons add 3 per row, giving 46.
					rowHeight = 5 + itemSize * RowCount;
				}
				else
				{
					rowHeight = (3 + itemSize) * RowCount;
				}
				
				int borderSize = 0;
				if (Alignment == TabAlignment.Bottom) 
				{
					return new Rectangle(
						4, 
						4, 
						Width - 8, 
						Height - rowHeight - 4);
				} 
				else if (Alignment == TabAlignment.Left) 
				{
					return new Rectangle(
						rowHeight + ButtonSpace, 
						borderSize, 
						Width - rowHeight - borderSize - ButtonSpace, 
						Height - (borderSize * 2));
				} 
				else if (Alignment == TabAlignment.Right) 
				{
					return new Rectangle(
						4 + ButtonSpace, 
						borderSize, 
						Width - rowHeight - borderSize - ButtonSpace, 
						Height - (borderSize * 2));
				} 
				else 
				{
					return new Rectangle(
						4, 
						rowHeight, 
						Width - 8, 
						Height - rowHeight - 4);
				}
			}
		}	

		/// <summary>
		/// Draw the form with gray tabs with red text for the
		/// selected tabitem
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDrawItem(DrawItemEventArgs e) 
		{
			Brush textBrush; 
			Graphics g = e.Graphics;
			TabPage tabPage = TabPages[e.Index];
			Rectangle tabBounds = GetTabRect(e.Index);

			// The selected item gets the red-on-grey look, also with other flags combined, such as
			// focus.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				textBrush = new SolidBrush(Color.Red);
				g.FillRectangle(Brushes.Gray,e.Bounds);
			}
			else 
			{          
				textBrush = new SolidBrush(e.ForeColor);
				e.DrawBackground();
			}

			// Font, brush and string format are created on every draw and disposed at its end.
			Font tabFont = new Font("Verdana", 10, FontStyle.Bold, GraphicsUnit.Pixel); 

			// Draw the image if it exists
			if (tabPage.ImageIndex >= 0 && this.ImageList != null && this.ImageList.Images.Count > tabPage.ImageIndex)
			{
				// The image is drawn at the top-left corner of its own tab.
				g.DrawImage(this.ImageList.Images[tabPage.ImageIndex], tabBounds.Location);
			}

			// Draw the text for the tabitem
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			g.DrawString(tabPage.Text, tabFont, textBrush, tabBounds, stringFormat);
			stringFormat.Dispose();
			tabFont.Dispose();
			textBrush.Dispose();
		}

		#region Properties
		private bool m_HideTabs; 
		private int m_ButtonSpace = 3; 
		#endregion
	}
}
