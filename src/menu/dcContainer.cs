using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace DiamondCaves.menu
{
	/// \brief Abstract class for all controls which contain sub-controls
	/// TAG: MENU
	internal abstract class dcContainer : dcControl
	{
		/// all child controls
		protected List<dcControl> fControls;

		/// c'tor
		/// 
		/// \param id Identifier
		/// \param rectangle the outer rectangle of the control
		internal dcContainer(int id, Rectangle rectangle)
			: base(id, rectangle)
		{
			// Children draw in insertion order, so later entries appear on top.
			fControls = new List<dcControl>();
		}

		/// c'tor
		/// 
		/// \param id Identifier
		internal dcContainer(int id)
			: base(id)
		{
			fControls = new List<dcControl>();
		}

		/// transparent draw all child controls
		/// 
		/// \param background true, when called from dcGameBase
		internal override void Draw(bool background)
		{
			// Hidden children are skipped; each child checks nothing more here.
			foreach (dcControl c in fControls)
			{
				if (c.Visible)
				{
					c.Draw(background);
				}
			}
		}
	}
}
