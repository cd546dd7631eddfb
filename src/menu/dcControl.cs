using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
	/// \brief The abstract class for all UI-controls
	/// 
	/// TAG: MENU
	internal abstract class dcControl
	{
		/// <summary>
		/// The control alignment determines how child controls are placed in this control
		/// compared to the size if this control. E.g. a child control with alignment 'rightCenter'
		/// will be placed right-centered in this control.
		/// Left/right are meant to be identical with top/bottom.
		/// </summary>
		internal enum ControlAlign
		{ leftTop, leftCenter, leftBottom, centerTop, center, centerBottom, rightTop, rightCenter, rightBottom };

		// static members

		internal static byte[] colors = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120,
					110, 100, 90, 80, 70, 60, 50, 40, 30, 20 };
		/// <summary>
		/// Like colors, these values rise then fall again, so stepping an index through them cycles
		/// a value up and back down.
		/// </summary>
		internal static byte[] colors2 = { 140, 150, 160, 170, 180, 190, 200, 210, 220, 230, 240, 250,
					240, 230, 220, 210, 200, 190, 180, 170, 160, 150 };

		/// wether Highlight is enable
		internal static bool Highlight
		{
			// highlight is -1 when off and 0 or more when on; enabling starts from 0, and setting
			// the same state again keeps the current value.
			get { return highlight >= 0; }
			set
			{
				if (value && (highlight < 0))
					highlight = 0;
				else if (!value && (highlight >= 0))
					highlight = -1;
			}
		}

		internal static int highlight = -1;

		// members

		/// the outer rectangle of this control
		protected Rectangle rect;

		/// wether the control has changed and needs to be redrawn
		protected bool changed;

		/// wether the control is visible or not
		protected bool visible;

		/// wether the control is highlighted or not
		internal bool isHighlight;

		/// the control's Id
		protected int id;

		/// the control's tag
		protected object tag;

		/// The outer rectangle of the control
		internal Rectangle Rect
		{
			get 
			{
				return rect;
			}
			set
			{
				// changed is set only on a real change, so assigning an equal rectangle never
				// forces a redraw.
				if (value != rect)
				{
					rect = value;
					changed = true;
				}
			}
		}

		/// c'tor
		/// 
		/// \param id the control's Id
		///	\param rectangle the outer rectangle of the control
		internal dcControl(int id, Rectangle rectangle)
		{
			// Goes through the property, so a new control begins marked as changed unless the
			// rectangle is the empty default.
			Rect = rectangle;
			this.id = id;
			visible = true;
		}

		/// c'tor
		/// 
		/// \param id the control's Id
		internal dcControl(int id)
			: this(id, new Rectangle())
		{
		}

		/// The control's Id
		internal int Id
		{
			get { return id; }
			set { id = value; }
		}

		/// A custom tag
		internal object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// Wether the control is visible or not
		internal bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				if (value != visible)
				{
					visible = value;
					changed = true;
				}
			}
		}

		/// Transparent drawing of the control
		/// 
		/// \param background true, when called from dcGameBase
		internal abstract void Draw(bool background);

		/// Check wether the x/y position is on this control
		/// 
		/// \param x x-position
		/// \param y y-position
		/// \return true, if hit
		internal virtual bool Hit(int x, int y)
		{
			// Edges count as hits, so the right and bottom borders are inclusive.
			return rect.Left <= x && rect.Right >= x &&
				rect.Top <= y && rect.Bottom >= y;
		}
	}
}
