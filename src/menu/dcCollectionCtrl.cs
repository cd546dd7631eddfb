using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace DiamondCaves.menu
{
	/// \brief UI control to show the status of one collection, also used to select the next level
	/// 
	/// TAG: MENU
	internal class dcCollectionCtrl : dcContainer, IHighlightable
	{
		private dcCollection collection;
		private dcLabel title;
		private dcLabel difficulty;
		private dcLabel score;
		private dcImage star;
		private dcLabel stars;
		private dcImage yingYang;
		private dcLabel yingYangs;
		private dcLabel rank;
		private dcLabel highscore;
		private dcImage world;
	
		/// the map screenshot as a RenderTarget
		private readonly dcMapImage mapImg;

		private dcControl fActiveControl;

		/// the control which is currently highlighted
		internal dcControl ActiveControl
		{
			get { return fActiveControl; }
			set
			{
				if (value != fActiveControl)
				{
					if (fActiveControl != null)
					{
						fActiveControl.isHighlight = false;
					}
					fActiveControl = value;
					if (fActiveControl != null)
					{
						fActiveControl.isHighlight = true;
					}
				}
			}
		}

		/// \brief c'tor
		/// 
		/// \param id The control's id
		/// \param startIndex Used when there's more than on collections in a view
		///				With this index we know what x-pos to use
		/// \param collection The collection
		internal dcCollectionCtrl(int id, int startIndex, dcCollection collection)
			: base(id)
		{
			this.collection = collection;

			// The card is half the screen wide; startIndex shifts it by whole half-screens, and
			// the width/4 offset centres card 0, e.g. width 800 gives X = 400*startIndex + 200.
			rect.Width = dcXnaGameBase.widthDiv2;
			rect.Height = (int)(400 * dcXnaScaler.Factor);
			rect.X = dcXnaGameBase.widthDiv2 * startIndex + dcXnaGameBase.width / 4;
			rect.Y = dcXnaGameBase.heightDiv2 - (int)(100 * dcXnaScaler.Factor);

			// Create a copy of the screenshot
			mapImg = new dcMapImage(-1,
				new Vector2(rect.X + rect.Width / 2,
				rect.Y + rect.Height / 7 * 4),
				dcXnaGameBase.width / 5 * 2,
				collection.TitleMap);
			// Added first so that Draw paints the map under the labels placed over it.
			fControls.Add(mapImg);

			//
			// Create labels, stars, and yinYang
			//
			title = new dcLabel(-1,
				new Vector2(rect.Width / 2 + rect.X, rect.Top),
				collection.NameE, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
			fControls.Add(title);
			difficulty = new dcLabel(-1,
				new Vector2(rect.Width / 2 + rect.X,
				rect.Top + dcXnaScaler.Factor30),
				string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.small);
			fControls.Add(difficulty);

			score = new dcLabel(-1,
				new Vector2(rect.Width / 2 + rect.X,
				rect.Top + (int)(70 * dcXnaScaler.Factor)),
				string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.small);
			fControls.Add(score);

			// star and yingYang are rendered in an extra size, so we need to know the
			// according text height to adjust their size
			float s = dcXnaGameBase.myGfx.MeasureStringSmall("M").Y;

			star = new dcImage(-1,
				new Vector2(rect.Width / 2 + rect.X,
				rect.Top + (int)(100 * dcXnaScaler.Factor) + ((s + (dcXnaScaler.Factor) * 6) - dcXnaGameBase.myGfx.Star1Image.height) / 2),
				dcImage.ImageType.star1, ControlAlign.leftTop);
				fControls.Add(star);

			stars = new dcLabel(-1,
				new Vector2(rect.Width / 2 + rect.X,
				rect.Top + (int)(100 * dcXnaScaler.Factor)),
				string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.small);
			fControls.Add(stars);

			yingYang = new dcImage(-1,
				new Vector2(rect.Width / 2 + rect.X,
				rect.Top + (int)(130 * dcXnaScaler.Factor) + ((s + (dcXnaScaler.Factor) * 6) - dcXnaGameBase.myGfx.YingYang1Image.height) / 2),
				dcImage.ImageType.yingYang1, ControlAlign.leftTop);
			fControls.Add(yingYang);

			yingYangs = new dcLabel(-1,
				new Vector2(rect.Width / 2 + rect.X,
				rect.Top + (int)(130 * dcXnaScaler.Factor)),
				string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.small);
			fControls.Add(yingYangs);

			rank = new dcLabel(-1,
				new Vector2(rect.Width / 2 + rect.X,
				rect.Top + (int)(200 * dcXnaScaler.Factor)),
				string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.small);
			fControls.Add(rank);

			highscore = new dcLabel(-1,
				new Vector2(rect.Width / 2 + rect.X,
				rect.Top + (int)(230 * dcXnaScaler.Factor)),
				string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.small);
			fControls.Add(highscore);

			world = new dcImage(-1,
				new Vector2(dcXnaGameBase.widthDiv2,
				rect.Top + (int)(230 * dcXnaScaler.Factor) + ((s + (dcXnaScaler.Factor) * 9) - dcXnaGameBase.myGfx.WorldImage.height) / 2),
				dcImage.ImageType.world, ControlAlign.rightTop);
			// Hidden until RefreshHighscore finds a leaderboard high score above zero.
			world.Visible = false;
			fControls.Add(world);

			// Must run after every label and image exists, since it sets their text and moves the
			// icons.
			RefreshText();
		}

		internal void RefreshText()
		{
			difficulty.Text = dcXnaGameBase.myLocalizer.GetString("ColMenu_Difficulty") + ": " + (dcXnaGameBase.myPrefs.German ? collection.DifficultyD : collection.DifficultyE);
			score.Text = string.Format("{0}: {1}", dcXnaGameBase.myLocalizer.GetString("Menu_TotalScore"), collection.TotalScore);
			// Each level can give three stars, so the maximum is three per level in the main and
			// bonus groups; e.g. 10 main and 2 bonus levels give "x/36".
			stars.Text = string.Format("{0}/{1}", collection.StarsWon, (collection.MainGroup.Count + collection.BonusGroup.Count) * 3);
			// Only main group levels count toward the yinYang total.
			yingYangs.Text = string.Format("{0}/{1}", collection.YingYangCount, collection.MainGroup.Count);

			// Place star and yingYang
			star.X = stars.RealX - dcXnaGameBase.myGfx.Star1Image.width - (int)(dcXnaScaler.Factor * 4);
			yingYang.X = yingYangs.RealX - dcXnaGameBase.myGfx.YingYang1Image.width - (int)(dcXnaScaler.Factor * 4);

			RefreshHighscore();
		}

		internal void RefreshHighscore()
		{
			// Refresh highscore
			if (dcXnaGameBase.myLeaderboard.Guid2Int(collection.ID) > 0)
			{
				switch (collection.LeaderboardError)
				{
					// No result yet, so the rank label shows the connecting text.
					case dcLeaderboard.LeaderboardError.none:
						// Not yet done
						rank.Visible = true;
						rank.Text = dcXnaGameBase.myLocalizer.GetString("Connecting");
						highscore.Visible = false;
						world.Visible = false;
						break;
					case dcLeaderboard.LeaderboardError.NoScoreFound:
						rank.Visible = true;
						rank.Text = dcXnaGameBase.myLocalizer.GetString("Menu_noRank");
						int s = collection.LeaderboardHighScore;
						if (s > 0)
						{
							highscore.Visible = true;
							highscore.Text = string.Format("{0}: {1} ({2})",
								dcXnaGameBase.myLocalizer.GetString("Menu_Highscore"),
								s,collection.LeaderboardHighscoreName);
							world.Visible = true;
							// The world icon is right-aligned, so this puts its right edge just
							// left of the high score text.
							world.X = highscore.RealX - dcXnaScaler.Factor10;
						}
						else
						{
							highscore.Visible = false;
							world.Visible = false;
						}
						break;
					case dcLeaderboard.LeaderboardError.ok:
						int r = collection.LeaderboardRank;
						int c = collection.LeaderboardCount;
						// A rank of -1 means no rank; shown ranks start at 1, and the total is
						// never below the player's own place, e.g. r = 4, c = 3 gives "5 (of 5)".
						if (r > -1)
						{
							rank.Visible = true;
							string space = dcXnaGameBase.myLocalizer.GetString("Menu_of");
							rank.Text = string.Format("{0}: {1} ({2} {3})",
								dcXnaGameBase.myLocalizer.GetString("ColMenu_Rank"),
								r + 1,space, Math.Max(r + 1, c));
						}
						else
						{
							rank.Visible = false;
						}
						s = collection.LeaderboardHighScore;
						if (s > 0)
						{
							highscore.Visible = true;
							highscore.Text = string.Format("{0} ({1})",s,collection.LeaderboardHighscoreName);
							world.Visible = true;
							world.X = highscore.RealX - dcXnaScaler.Factor10;
						}
						else
						{
							highscore.Visible = false;
							world.Visible = false;
						}
						break;
					// Any other error shows the short could-not-connect text in place of a rank.
					default:
						rank.Visible = true;
						rank.Text = dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Short");
						highscore.Visible = false;
						world.Visible = false;
						break;
				}
			}
			else
			{
				rank.Visible = false;
				highscore.Visible = false;
				world.Visible = false;
			}
		}

		internal int X
		{ 
			get { return rect.X; }
			set
			{ 
				if (value != rect.X)
				{
					// Children keep absolute positions, so each one is shifted by the same delta;
					// a child added later must be shifted here too.
					int dif = value - rect.X;
					rect.X = value;
					title.X += dif;
					difficulty.X += dif;
					score.X += dif;
					star.X += dif;
					stars.X += dif;
					yingYang.X += dif;
					yingYangs.X += dif;
					rank.X += dif;
					highscore.X += dif;
					world.X += dif;
					mapImg.X += dif;
				}
			}
		}

		internal void Init(GraphicsDevice gd, SpriteBatch spriteBatch)
		{
			// Needs a graphics device, so it cannot run in the constructor; call it before the map
			// image is drawn.
			mapImg.CreateRenderTarget(gd, spriteBatch);
		}

		/// The collection's guid
		internal Guid CollectionID
		{
			get { return collection.ID; }
		}

		/// The collection object
		internal dcCollection Collection
		{
			get { return collection; }
		}

		/// Checks wether a click is on the highscore
		/// 
		/// \param x The x position of the mouse/finger
		/// \param y The y position of the mouse/finger
		/// \return true, if the click was on the highscore
		internal bool IsHighscoreHit(int x, int y)
		{
			// A tap on the rank or high score line counts only while that line is shown.
			if (rank.Visible && rank.Hit(x, y))
				return true;
			if (highscore.Visible && highscore.Hit(x, y))
				return true;
			return false;
		}

		/// Activating the control will highlight the collection title
		internal void Activate()
		{
			this.ActiveControl = title;
		}

		/// 'Fake' function of the IHighlightable interface.
		///  The collection control itself doesn't draw the highlighting, hoewever, the
		///  highscore label does.
		void IHighlightable.DrawHighlight()
		{
			// Draws only while this card is highlighted, and then only the highlight of the active
			// child.
			if (isHighlight)
			{
				if (fActiveControl is IHighlightable)
				{
					((IHighlightable)fActiveControl).DrawHighlight();
				}
			}
		}

		/// Callback when an Up key is pressed (cursor keys up or thumb up)
		internal void KeyUp()
		{
			if (fActiveControl == rank)
			{
				this.ActiveControl = title;
			}
		}

		/// Callback when a Down key is pressed (cursor keys down or thumb down)
		internal void KeyDown()
		{
			// Moving down to the rank is blocked while the rank is hidden, e.g. for collections
			// without a leaderboard.
			if (fActiveControl == title && rank.Visible)
			{
				this.ActiveControl = rank;
			}
		}

		/// wether the highscore is activated (or the collection title).
		internal bool IsHighscoreSelected
		{
			get { return fActiveControl == rank; }
		}
	}
}
