/*
 * Draws the game's 2D visuals through the SpriteBatch and SpriteFont held by the game code reached
 * via the static Game1 globals. It renders token-split text with button icons, whole pages (page
 * textures), frames (sub-rectangles of pages with anchor offsets and optional horizontal flip),
 * brick tile maps, animation strips, bars and a safe-area overlay. Every getter re-reads the
 * globals on each call, so nothing is cached here. Almost every method expects the caller to have
 * already opened the batch with Begin. DrawOver is the exception: it opens and closes the batch
 * itself. The only state kept is a lazily built 1x1 white texture that DrawOver and DrawHealthBar
 * share.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TheGame;

namespace ENGINE
{
	public class Display2D
	{
		#region Variables
		#endregion
		#region Get set methods
		/// <summary>
		/// One-pixel white texture, created on first use by DrawOver or DrawHealthBar and then
		/// reused. Those methods tint it and stretch it to fill any rectangle.
		/// </summary>
		Texture2D tex;
		
		/// <summary>
		/// Fetched anew from the game code on every call. Many methods test it for null and skip
		/// drawing when no batch exists.
		/// </summary>
		public SpriteBatch GetSpriteBatch()
		{
			return Game1.m_gGameBase.GetGameCode().GetSpriteBatch();
		}
		
		public SpriteFont GetSpriteFont()
		{
			return Game1.m_gGameBase.GetGameCode().GetSpriteFont();
		}

		/// <summary>
		/// Plain indexer lookups into the global data tables. No range check is done here, so the
		/// ids must be valid indices.
		/// </summary>
		public Page_Manager.PageData GetPageData(int _PageId)
		{
			return Game1.m_gGameData.m_Pages.m_Page[_PageId];
		}
		
		public MapData GetMapData(int _MapId)
		{
			return Game1.m_gGameData.m_Maps.Maps[_MapId];
		}
		
		public FrameData GetFrameData(int _FrameId)
		{
			return Game1.m_gGameData.m_Frames.m_Frames[_FrameId];
		}

		public AnimData GetAnimData(int _AnimId)
		{
			return Game1.m_gGameData.m_Animations.m_Anims[_AnimId];
		}

		#endregion
		/// <summary>
		/// Centres the text horizontally on _Position, using the font's measured width after the
		/// scale has been multiplied by 1.8. The vertical shift uses the unscaled height minus 6.
		/// Four shadow copies are drawn by moving the origin, because SpriteBatch places text at
		/// position minus origin times scale. An origin of (-d,-d) therefore moves a copy d*scale
		/// pixels down-right.
		/// </summary>
		public void Draw_Text_Middle(string _sText,Vector2 _Position,Color _Col,float _fScale,float _fShadowDepth)
		{
			SpriteFont _Font = GetSpriteFont();
			Vector2 m_size = _Font.MeasureString(_sText);
			_fScale *= 1.8f;
			// Example: a width of 100 at _fScale 1 gives scale 1.8, so X moves left by 50*1.8 =
			// 90.
			_Position.X = _Position.X - ((m_size.X / 2) * _fScale);
			_Position.Y = _Position.Y - ((m_size.Y / 2)-6);

			Color _ShadowCol = Color.Wheat;
			if(GetSpriteBatch() !=null)
			{
				// Wheat copies go on the down-right and up-left diagonals, and DarkBlue copies on
				// the other two. The coloured text is drawn last so that, with submission-order
				// sorting and equal depths, it lands on top of its shadows.
				GetSpriteBatch().DrawString(_Font, _sText, _Position,_ShadowCol , 0, new Vector2(-_fShadowDepth, -_fShadowDepth), _fScale, SpriteEffects.None, 0);
				GetSpriteBatch().DrawString(_Font, _sText, _Position, _ShadowCol, 0, new Vector2(_fShadowDepth, _fShadowDepth), _fScale, SpriteEffects.None, 0);
				_ShadowCol = Color.DarkBlue;
				GetSpriteBatch().DrawString(_Font, _sText, _Position, _ShadowCol, 0, new Vector2(_fShadowDepth, -_fShadowDepth), _fScale, SpriteEffects.None, 0);
				GetSpriteBatch().DrawString(_Font, _sText, _Position, _ShadowCol, 0, new Vector2(-_fShadowDepth, _fShadowDepth), _fScale, SpriteEffects.None, 0);
				GetSpriteBatch().DrawString(_Font, _sText, _Position, _Col, 0, new Vector2(0, 0), _fScale, SpriteEffects.None, 0);
			}
		}
		
		public void DrawText(string _Text,Vector2 _Position)
		{
			DrawText(_Text,_Position,Color.Black);
		}
		
		public void DrawText(string _Text,Vector2 _Position,Color _col)
		{
			DrawText(_Text,_Position,_col,1);
		}
		/// <summary>
		/// Works like DrawText, except that each text token is pulled left through the origin by
		/// half the estimated width of the whole _sText. The estimate is not taken per token.
		/// Example: "Start" at _ScaleX 1 gives image scale 1.05, so (int)(5*9.45)/2 = 23. Because
		/// the origin is scaled by 1.5, the shift is about 34 px.
		/// </summary>
		public void DrawText_Middle(string _sText, Vector2 _Position, Color _col, float _ScaleX)
		{
			if(GetSpriteBatch() == null)
				return;
			if(GetSpriteFont() != null)
			{
				string[] m_sWords = _sText.Split('|');
				float m_fScale = (1.5f * _ScaleX);
				float m_fScaleImage = m_fScale * 0.7f;
				Vector2 _pos = _Position;
				foreach(string _s in m_sWords)
				{
					_pos.X = _Position.X + (18 * m_fScaleImage);
					_pos.Y = _Position.Y + (10 * m_fScaleImage);
					if(_s == "A")
					{
						Game1.m_gDisplayBase.DrawFrame(_pos,167,0,m_fScaleImage);//A;
						_Position.X = _Position.X + (36 * m_fScaleImage);
					}
					else if(_s == "B")
					{
						Game1.m_gDisplayBase.DrawFrame(_pos,166,0,m_fScaleImage);//B
						_Position.X = _Position.X + (36 * m_fScaleImage);;
					}
					else if(_s == "X")
					{
						Game1.m_gDisplayBase.DrawFrame(_pos,168,0,m_fScaleImage);//X
						_Position.X = _Position.X + (36 * m_fScaleImage);	
					}
					else
						if(_s != "")
						{
							// The estimate uses 9 units per character times the image scale, not
							// the font's measured width.
							int m_PosX =  (((int)(_sText.Length * (m_fScaleImage * 9)))/2);
							int m_PosY  = 0;
							// Contains guarantees that Split yields at least two parts, so
							// m_split[1] exists. The average of the first two line lengths
							// replaces the full length, and later lines are ignored. Example:
							// "AB\nCDEF" gives (2+4)/2 = 3, then (int)(3*9.45)/2 = 14.
							if(_sText.Contains("\n"))
							{
								string[] m_split = _sText.Split('\n');
								m_PosX = (m_split[0].Length + m_split[1].Length) / 2;
								m_PosX = (int)(m_PosX * (m_fScaleImage * 9)) / 2;
							}
							int m_nOutline = 1;
							// A black copy shifted by one origin unit sits behind the coloured
							// text as an outline.
							GetSpriteBatch().DrawString(GetSpriteFont(),_s, _Position, Color.Black , 0, new Vector2(m_PosX - m_nOutline, m_PosY - m_nOutline), m_fScale, SpriteEffects.None, 0);			
							GetSpriteBatch().DrawString(GetSpriteFont(),_s, _Position, _col , 0, new Vector2(m_PosX, m_PosY), m_fScale, SpriteEffects.None, 0);
							_Position.X = _Position.X + (_s.Length * (10 * m_fScale));
						}
				}
			}
			
		}

		/// <summary>
		/// Splits _Text on '|' and draws the parts from left to right. The exact tokens "A", "B"
		/// and "X" draw the frames 167, 166 and 168, and each advances the cursor by 36 times the
		/// image scale. Any other non-empty token is drawn as text. Empty tokens, such as those
		/// from "||" or a leading '|', draw nothing and do not move the cursor. Example: at _ScaleX
		/// 1 the text scale is 1.5 and the icon scale is 1.05, so an icon advances 37.8 px and
		/// "Press " advances 6*10*1.5 = 90 px.
		/// </summary>
		public void DrawText(string _Text,Vector2 _Position,Color _col,float _ScaleX)
		{
			if(GetSpriteBatch() == null)
				return;
			if(GetSpriteFont() != null)
			{
				string[] m_sWords = _Text.Split('|');
				float m_fScale = (1.5f * _ScaleX);
				float m_fScaleImage = m_fScale * 0.7f;
				Vector2 _pos = _Position;
				foreach(string _s in m_sWords)
				{
					// Icons are placed 18 and 10 units (times the icon scale) in from the current
					// cursor. _pos is rebuilt for each token from the advancing _Position.
					_pos.X = _Position.X + (18 * m_fScaleImage);
					_pos.Y = _Position.Y + (10 * m_fScaleImage);
					if(_s == "A")
					{
						Game1.m_gDisplayBase.DrawFrame(_pos,167,0,m_fScaleImage);//A;
						_Position.X = _Position.X + (36 * m_fScaleImage);
					}
					else if(_s == "B")
					{
						Game1.m_gDisplayBase.DrawFrame(_pos,166,0,m_fScaleImage);//B
						_Position.X = _Position.X + (36 * m_fScaleImage);;
					}
					else if(_s == "X")
					{
						Game1.m_gDisplayBase.DrawFrame(_pos,168,0,m_fScaleImage);//X
						_Position.X = _Position.X + (36 * m_fScaleImage);	
					}
					else
						if(_s != "")
						{
							// Origin (-1,-1) draws the black copy 1.5 px down-right at scale 1.5,
							// so it shows as a shadow beneath the coloured text.
							GetSpriteBatch().DrawString(GetSpriteFont(),_s, _Position, Color.Black , 0, new Vector2(-1, -1), m_fScale, SpriteEffects.None, 0);			
							GetSpriteBatch().DrawString(GetSpriteFont(),_s, _Position, _col , 0, new Vector2(0,0), m_fScale, SpriteEffects.None, 0);
							// The advance is a fixed 10 units per character rather than a measured
							// width, so proportional fonts can overlap or leave gaps.
							_Position.X = _Position.X + (_s.Length * (10 * m_fScale));
						}
				}
			}
			
		}
		
		/// <summary>
		/// Menu text drawn at scale 1.5 with no outline.
		/// </summary>
		public void DrawTextMenu(string _Text,Vector2 _Position,Color _col)
		{
			DrawTextMenu(_Text,_Position,_col,1.5f);
		}
		
		public void DrawTextMenu(string _Text,Vector2 _Position,Color _col,float _scale)
		{
			if(GetSpriteBatch() != null)
			{
				GetSpriteBatch().DrawString(GetSpriteFont(),_Text, _Position, _col , 0, new Vector2(0,0), _scale, SpriteEffects.None, 0);
			}
		}
		

		/// <summary>
		/// Origin (2,2) shifts the text 2*_scale pixels up and to the left of _Position.
		/// </summary>
		public void DrawTextMenu_Basic(string _Text,Vector2 _Position,Color _col,float _scale)
		{
			if(GetSpriteBatch() != null)
			{
				GetSpriteBatch().DrawString(GetSpriteFont(),_Text, _Position, _col , 0, new Vector2(2,2), _scale, SpriteEffects.None, 0);
			}
		}
		public void DrawTextMenuOutline(string _Text,Vector2 _Position,Color _col)
		{
			DrawTextMenuOutline(_Text,_Position,_col,1);
		}
		
		/// <summary>
		/// Returns early on an empty string. A black copy drawn with origin (-2,-2) appears
		/// 2*_ScaleX pixels down-right of the coloured text.
		/// </summary>
		public void DrawTextMenuOutline(string _Text,Vector2 _Position,Color _col,float _ScaleX)
		{
			if(_Text == "")
				return;
			
			if(GetSpriteBatch() != null)
			{
				GetSpriteBatch().DrawString(GetSpriteFont(),_Text, _Position, Color.Black , 0, new Vector2(-2, -2), _ScaleX, SpriteEffects.None, 0);			
				GetSpriteBatch().DrawString(GetSpriteFont(),_Text, _Position, _col , 0, new Vector2(0,0), _ScaleX, SpriteEffects.None, 0);
			}
		}
		
		public void DrawPage(Vector2 _Position,int _PageId)
		{
			DrawPage(_Position,_PageId,1,0);
		}

		/// <summary>
		/// Delegates with a scale of 1. _Alpha is read as 0 to 1, so 0.5 becomes byte 127.
		/// </summary>
		public void DrawPage(Vector2 _Position,int _PageId,float _Alpha,float _Rotation)
		{
			DrawPage(_Position, _PageId, _Alpha, _Rotation, 1);
		}
		/// <summary>
		/// The origin sits at the page's centre, and half the size is added to the position.
		/// Unrotated at scale 1, the top-left corner therefore lands on _Position, and rotation and
		/// scale pivot about the centre. The halves use integer division, so a width of 255 gives
		/// 127.
		/// </summary>
		public void DrawPage(Vector2 _Position, int _PageId, float _Alpha, float _Rotation, float _Scale)
		{
			if (GetSpriteBatch() != null && (IsPageLoaded(_PageId) == true))
			{
				Color c = new Color((byte)255, (byte)255, (byte)255, (byte)(_Alpha * 255));
				int w = GetPageData(_PageId).m_Width;
				int h = GetPageData(_PageId).m_Height;

				_Position.X = _Position.X + (w / 2);
				_Position.Y = _Position.Y + (h/2);
				Rectangle recsource = new Rectangle(0, 0, w, h);
				GetSpriteBatch().Draw(GetPageData(_PageId).m_Textures, _Position, recsource, c, _Rotation, new Vector2(w / 2,(h/2)), _Scale, SpriteEffects.None, 1f);
			}
		}
		
		/// <summary>
		/// Draws only the top-left 64x64 region of the texture, whatever its real size.
		/// </summary>
		public void DrawTexture(Vector2 _Position,Texture2D _Texture)
		{
			if (_Texture == null)
				return;

			if (GetSpriteBatch() != null)
			{
				Rectangle recsource = new Rectangle(0, 0, 64, 64);
				GetSpriteBatch().Draw(_Texture, _Position, recsource, Color.White , 0, new Vector2(0, 0),1, SpriteEffects.None, 1f);
			}
		}
		
		/// <summary>
		/// Draws the page and then writes its name 32 px above the given position.
		/// </summary>
		public void DrawPageDebug(Vector2 _Position,int _PageId)
		{
			if (IsPageLoaded(_PageId) == true)
			{
				string m_Text = Game1.m_gGameData.m_Pages.m_Page[_PageId].m_sName;
				DrawPage(_Position, _PageId);
				_Position.Y -= 32;
				DrawText(m_Text,_Position);
			}
		}
		
		/// <summary>
		/// Tiles 12 consecutive pages starting at _PageId into a 4-across, 3-down grid of 256x256
		/// cells. _PageId advances for every cell, even when a page is not loaded, so each page
		/// keeps its own cell. Example: starting at 10, the cell at x=1, y=1 shows page 15 at
		/// (256,256).
		/// </summary>
		public void DrawPageScreen(int _PageId)
		{

			if (GetSpriteBatch() != null)
			{
				Rectangle recsource = new Rectangle(0, 0, 256, 256);
				for (int y = 0; y < 3; ++y)
				{
					for (int x = 0; x < 4; x++)
					{
						Vector2 pos = new Vector2(x * 256, y * 256);
						if (IsPageLoaded(_PageId) == true)
							GetSpriteBatch().Draw(GetPageData(_PageId).m_Textures, pos, recsource, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1f);
						_PageId++;
					}
				}
			}
		}
		
		
		
		/// <summary>
		/// Draws only the leftmost _nWidth pixels of the frame, at full height and scale 1. The
		/// frame offsets act through a negated origin, which moves the image by +offset.
		/// </summary>
		public void DrawFrame_Width(Vector2 _Position,int _FrameId,float _fRotation,int _nWidth)
		{
			if (GetSpriteBatch() != null)
			{
				FrameData	m_Frame	= GetFrameData(_FrameId);
				if(m_Frame != null)
				{
					if (IsPageLoaded(m_Frame.m_PageId) == true)
					{
						Rectangle m_rect = new Rectangle(m_Frame.m_Left, m_Frame.m_Top, _nWidth , m_Frame.m_Height);
						Vector2 m_Offset =  new Vector2(-m_Frame.m_XOffSet, -m_Frame.m_YOffSet);
						
						GetSpriteBatch().Draw(GetPageData(m_Frame.m_PageId).m_Textures, _Position, m_rect,Color.White, _fRotation, m_Offset, 1f, SpriteEffects.None, 1f);
					}
				}
			}
		}

		/// <summary>
		/// An id of -1 is skipped before any lookup. This overload ignores the frame's offsets and
		/// draws with its top-left at _Position.
		/// </summary>
		public void DrawFrame(Vector2 _Position, int _FrameId)
		{
			if (_FrameId == -1)
				return;
			if (GetSpriteBatch() != null)
			{
				FrameData m_Frame = GetFrameData(_FrameId);
				if (m_Frame != null)
				{
					if (IsPageLoaded(m_Frame.m_PageId) == true)
					{
						Rectangle m_rect = new Rectangle(m_Frame.m_Left, m_Frame.m_Top, m_Frame.m_Width, m_Frame.m_Height);
						GetSpriteBatch().Draw(GetPageData(m_Frame.m_PageId).m_Textures, _Position, m_rect, Color.White, 0, new Vector2(),1, SpriteEffects.None, 1f);
					}
				}
			}
		}
		
		public void DrawFrame(Vector2 _Position,int _FrameId,float _Rotation)
		{
			DrawFrame(_Position,_FrameId,_Rotation,1,1,false);
		}
		
		public void DrawFrame(Vector2 _Position,int _FrameId,float _Rotation,float _Scale)
		{
			DrawFrame(_Position,_FrameId,_Rotation,_Scale,1,false);
		}
		
		public void DrawFrame(Vector2 _Position,int _FrameId,float _Rotation,float _Scale,bool _bDir)
		{
			DrawFrame(_Position,_FrameId,_Rotation,_Scale,1,_bDir);
		}
		
		public void DrawFrame(Vector2 _Position,int _FrameId,float _Rotation,float _Scale,float _Alpha)
		{
			DrawFrame(_Position,_FrameId,_Rotation,_Scale,_Alpha,false);
		}

		/*Draw a frame on the screen, given the position, angle, size, alpha and direction*/
		public void DrawFrame(Vector2 _Position,
			int _FrameId,
			float _Rotation,
			float _Scale,
			float _Alpha, 
			bool _bDirection)
		{
			if (GetSpriteBatch() != null)
			{
				//First get the frame
				FrameData	m_Frame	= GetFrameData(_FrameId);

				//If the frame is valid continue to draw					
				if (m_Frame != null && IsPageLoaded(m_Frame.m_PageId) == true)
				{
					Color m_Colour = new Color((byte)255, (byte)255, (byte)255, (byte)(_Alpha * 255));
					Rectangle m_rect = new Rectangle(m_Frame.m_Left, m_Frame.m_Top, m_Frame.m_Width, m_Frame.m_Height);
					Vector2 m_Offset =  new Vector2(-m_Frame.m_XOffSet, -m_Frame.m_YOffSet);
					var m_Effects  = SpriteEffects.None;

					//Determine wether the frame needs to be flipped or not
					if (m_Frame.m_bCanBeFlipped)
					{
						//Frame is supposed to face left
						if (m_Frame.m_bIsLeft)
						{
							//We want to flip the sprite if we are supposed to be facing right!
							if(_bDirection == false)
							{
								m_Effects = SpriteEffects.FlipHorizontally;
								// A flip replaces origin X with width plus offset. Example: width
								// 20 and XOffset -5 give an origin X of 5 unflipped and 15
								// flipped.
								m_Offset.X = m_Frame.m_Width + m_Frame.m_XOffSet;		
							}
						}

						//Frame is supposed to face right
						else
						{
							//We want to flip the sprite if we are supposed to be facing left!
							if(_bDirection == true)
							{
								m_Effects = SpriteEffects.FlipHorizontally;
								m_Offset.X = m_Frame.m_Width + m_Frame.m_XOffSet;
							}
						}
					}

					//Draw the frame in its correct position, angle, colour, etc
					GetSpriteBatch().Draw(GetPageData(m_Frame.m_PageId).m_Textures, _Position, m_rect, m_Colour, _Rotation, m_Offset, 
						_Scale,m_Effects , 0f);
				}
			}

		}
		
		/// <summary>
		/// Takes the source rectangle, offsets and flip rule from the frame but the texture from
		/// _Page. The load check is done on _Page, not on the frame's own page.
		/// </summary>
		public void DrawFrameFromPage(Vector2 _Position,int _FrameId,float _Rotation,float _Scale,float _Alpha, bool _bDirection,int _Page)
		{
			if (GetSpriteBatch() != null)
			{
				FrameData m_Frame = GetFrameData(_FrameId);
				if (m_Frame != null && IsPageLoaded(_Page) == true)
				{
					Color m_Colour = new Color((byte)255, (byte)255, (byte)255, (byte)(_Alpha * 255));
					Rectangle m_rect = new Rectangle(m_Frame.m_Left, m_Frame.m_Top, m_Frame.m_Width, m_Frame.m_Height);
					Vector2 m_Offset = new Vector2(-m_Frame.m_XOffSet, -m_Frame.m_YOffSet);
					var m_Effects = SpriteEffects.None;
					if (m_Frame.m_bCanBeFlipped)
					{
						if (m_Frame.m_bIsLeft)
						{
							if (_bDirection == false)
							{
								m_Effects = SpriteEffects.FlipHorizontally;
								m_Offset.X = m_Frame.m_XOffSet + m_Frame.m_Width;
							}
						}
						else
						{
							if (_bDirection == true)
							{
								m_Effects = SpriteEffects.FlipHorizontally;
								m_Offset.X = m_Frame.m_XOffSet + m_Frame.m_Width;
							}
						}
					}
					GetSpriteBatch().Draw(GetPageData(_Page).m_Textures, _Position, m_rect, m_Colour, _Rotation, m_Offset, _Scale, m_Effects, 0f);
				}
			}
		}

		/*Draws a frame from a frame out of a specific page*/
		/*Mainly used for drawing text. Icons etc*/
		/* Take in a _Page Id, if the Id is 78, use the frame's own page*/
		public void DrawFrameFromPage(Vector2 _Position, 
			int _FrameId, 
			float _Rotation, 
			float _Scale, 
			float _Alpha, 
			bool _bDirection, 
			Color _Col, 
			int _Page)
		{
			if (GetSpriteBatch() != null)
			{
				FrameData m_Frame = GetFrameData(_FrameId);

				if (m_Frame != null)
				{
					 // Pages other than 78 are used as given, even when they differ from the
					 // frame's page. The same flip rule applies, and the caller's colour replaces
					 // the alpha tint.
					 if(_Page == 78)
						_Page = m_Frame.m_PageId;

					if(IsPageLoaded(_Page) == true)
					{
						//Create rect bounds
						Rectangle m_rect = new Rectangle(m_Frame.m_Left, m_Frame.m_Top, m_Frame.m_Width, m_Frame.m_Height);

						//Create the offset
						Vector2 m_Offset = new Vector2(-m_Frame.m_XOffSet, -m_Frame.m_YOffSet);

						//Default effect
						var m_Effects = SpriteEffects.None;

						//Determine if we need to flip the frame or not
						if (m_Frame.m_bCanBeFlipped)
						{
							//Left or right?
							if (m_Frame.m_bIsLeft)
							{
								//Flip if we are supposed to be facing right
								if (_bDirection == false)
								{
									m_Effects = SpriteEffects.FlipHorizontally;
									m_Offset.X = m_Frame.m_XOffSet + m_Frame.m_Width;
								}
							}
							else
							{
								//Flip if we are supposed to be facing left
								if (_bDirection == true)
								{
									m_Effects = SpriteEffects.FlipHorizontally;
									m_Offset.X = m_Frame.m_XOffSet + m_Frame.m_Width;
								}
							}
						}

						//Finally, render this object
						GetSpriteBatch().Draw(GetPageData(_Page).m_Textures, _Position, m_rect, _Col, _Rotation, m_Offset, _Scale, m_Effects, 0f);
					}
				}
			}
		}
		
		/// <summary>
		/// Crops the frame to its leftmost _Len pixels. Flip is not supported here, and _Alpha is
		/// read as 0 to 1.
		/// </summary>
		public void DrawFrame(Vector2 _Position,int _FrameId,float _Rotation,float _Scale,float _Alpha, int _Len)
		{
			if (GetSpriteBatch() != null)
			{
				FrameData m_Frame = GetFrameData(_FrameId);
				if (m_Frame != null)
				{
					if (IsPageLoaded(m_Frame.m_PageId) == true)
					{
						Color m_Colour = new Color((byte)255, (byte)255, (byte)255, (byte)(_Alpha * 255));
						Rectangle m_rect = new Rectangle(m_Frame.m_Left, m_Frame.m_Top, _Len, m_Frame.m_Height);
						Vector2 m_Offset =  new Vector2(-m_Frame.m_XOffSet, -m_Frame.m_YOffSet);
						
						GetSpriteBatch().Draw(GetPageData(m_Frame.m_PageId).m_Textures, _Position, m_rect, m_Colour, _Rotation, m_Offset, 
							_Scale,SpriteEffects.None , 1f);
					}
				}
			}
		}
		
		public void DrawFrame(Vector2 _Position,int _FrameId,float _Rotation,Color _Col)
		{
			DrawFrame(_Position,_FrameId,_Rotation,_Col,1);
		}
		
		/// <summary>
		/// Applies the caller's tint colour and scale together with the frame's offset origin,
		/// without any flip.
		/// </summary>
		public void DrawFrame(Vector2 _Position,int _FrameId,float _Rotation,Color _Col,float _scale)
		{
			if (GetSpriteBatch() != null)
			{
				FrameData m_Frame = GetFrameData(_FrameId);
				if (m_Frame != null)
				{
					if (IsPageLoaded(m_Frame.m_PageId) == true)
					{
						Rectangle m_rect = new Rectangle(m_Frame.m_Left, m_Frame.m_Top, m_Frame.m_Width, m_Frame.m_Height);
						Vector2 m_Offset =  new Vector2(-m_Frame.m_XOffSet, -m_Frame.m_YOffSet);
						
						GetSpriteBatch().Draw(GetPageData(m_Frame.m_PageId).m_Textures, _Position, m_rect, _Col, _Rotation, m_Offset, 
							_scale,SpriteEffects.None , 1f);
					}
				}
			}
		}
		/// <summary>
		/// Takes colour and rotation from _Effect. The offsets added to _Position are subtracted
		/// again right away, so the position passed in is used unchanged. The placement comes only
		/// from the negated-offset origin.
		/// </summary>
		public void DrawFrame(Vector2 _Position,int _FrameId,FrameDataEffect _Effect,float _Scale)
		{
			if(GetSpriteBatch() != null)
			{
				FrameData m_Frame = GetFrameData(_FrameId);
				if(m_Frame != null)
				{
					if(IsPageLoaded(m_Frame.m_PageId)  == true)
					{
						Rectangle m_rect 		= new Rectangle(m_Frame.m_Left, m_Frame.m_Top, m_Frame.m_Width, m_Frame.m_Height);
						_Position.X += m_Frame.m_XOffSet;
						_Position.Y += m_Frame.m_YOffSet;
						Vector2 m_Offset		= new Vector2();
						m_Offset.X 				= -m_Frame.m_XOffSet;
						m_Offset.Y 				= -m_Frame.m_YOffSet;
						_Position.X -= m_Frame.m_XOffSet;
						_Position.Y -= m_Frame.m_YOffSet;
						GetSpriteBatch().Draw(GetPageData(m_Frame.m_PageId).m_Textures, _Position, m_rect, _Effect.m_Color, _Effect.m_Rotation, m_Offset, 
							_Scale,SpriteEffects.None , 1f);
					}
				}	
			}
		}
		
		/// <summary>
		/// Passes the caller's rectangle, origin and per-axis scale straight to SpriteBatch for a
		/// page, after the load check.
		/// </summary>
		public void DrawFrame(	int _PageId,
								Vector2 _Position,    
								Rectangle _DrawRect,               
								Color _Col,     
       							float _Angle,   
       							Vector2 _Org, 
       							Vector2 _Scale)
		{
			
			if (GetSpriteBatch() != null)
			{
				if(IsPageLoaded(_PageId) == true)
				{
					GetSpriteBatch().Draw(GetPageData(_PageId).m_Textures, _Position, _DrawRect, _Col, _Angle, _Org, 
								_Scale,SpriteEffects.None , 1f);
				}
			}
		}
		/// <summary>
		/// Maps a brick index to its cell on a page laid out 8 bricks across. Example: index 19
		/// with 32x32 bricks gives row 2 (Y 64) and column 3 (X 96).
		/// </summary>
		public Rectangle GetBrickRect(int _nBrick) 
		{ 
			int m_w = Game1.m_gGameBase.GetGameCode().GetBrickWidth(); 
			int m_h = Game1.m_gGameBase.GetGameCode().GetBrickHeight(); 
			int m_PageWidth = 8;//8 across 
			
			int _PosY	= (_nBrick / m_PageWidth); 
			int _PosY2	= _PosY * m_h; //pos y 
			
			
			int m_nBrick =  (_nBrick - (_PosY * m_PageWidth)) * m_w; 
			
			return new Rectangle(m_nBrick, _PosY2, m_w, m_h); 
		} 

		/// <summary>
		/// Labels the brick with its type number 32 px above. The high bits of the id (id &gt;&gt;
		/// 10) are used directly as the page id, raised to at least 1. The source rectangle is
		/// taken from the full id before those bits are removed.
		/// </summary>
		public void DrawBrickDebug(Vector2 _Position, int _BrickId)
		{
			if (GetSpriteBatch() != null)
			{
				Rectangle m_rect = GetBrickRect(_BrickId);
				
				int BrickType	= Game1.m_gGameData.m_BrickType.GetBrickType(_BrickId);
				string t_Text="";
				t_Text		= BrickType.ToString();
				int BrickId = _BrickId;
				int BrickMap		= BrickId >> 10;
				BrickId -= (BrickMap << 10);
				if (BrickMap < 1) BrickMap = 1;
				if(IsPageLoaded(BrickMap) == true)
				{
					GetSpriteBatch().Draw(GetPageData(BrickMap).m_Textures, _Position, m_rect,Color.White, 0, new Vector2(0,0), 1, 
											SpriteEffects.None, 1f);
					_Position.Y -= 32;
					DrawText(t_Text,_Position);
				}
			}
		}
		
		public void DrawMapDebug(int _MapId)
		{
			MapData m_mapData = Game1.m_gGameBase.GetGameCode().GetMapData(_MapId);
			DrawMapDebug(m_mapData);
		}
		
		/// <summary>
		/// Draws the visible window of the map, scrolled by m_xOffSet and m_yOffSet and tinted with
		/// the map's alpha. Nothing is drawn at alpha 0. Each map cell stores a brick set in the
		/// bits above 10 and a brick index in the low 10 bits. Example: 1029 gives set 1, brick 5.
		/// </summary>
		public void DrawMapDebug(MapData Map)
		{
			if(GetSpriteBatch() != null && Map != null)
			{
				if(Map.GetAlpha() == 0)
				{
					return;
				}
				int m_width = Game1.m_gGameBase.GetGameCode().GetBrickWidth();
				int m_Height = Game1.m_gGameBase.GetGameCode().GetBrickHeight();
				Vector2 m_Pos =new Vector2(100,100);
				
				// Scroll is split into whole bricks and a remainder. Example: an offset of 100
				// with 32 px bricks starts at column 3 and draws from X -4.
				int _xPos = Map.m_xOffSet / m_width;
				int _xOffSetLeft = Map.m_xOffSet - (_xPos * m_width);
				int _yPos = Map.m_yOffSet / m_Height;
				int _yOffSetLeft = Map.m_yOffSet - (_yPos * m_Height);
				
				// Row and column ranges are the scroll start plus the displayed brick counts, with
				// no wrap or clamp against the map size.
				int _Width = _xPos + Game1.m_gGameBase.GetGameCode().GetBrickDisplayedAcross();
				int _Height = _yPos + Game1.m_gGameBase.GetGameCode().GetBrickDisplayedDown();
				
				int BrickId=0;
				int BrickMap=0;
				BrickSetData _BrickSet;
				Rectangle m_rect =new Rectangle(0, 0, m_width, m_Height);
				Vector2 m_Offset =  new Vector2(0,0);
				var m_Effects  = SpriteEffects.None;
							
				m_Pos.X     = -_xOffSetLeft;
				for(int _x=_xPos;_x< _Width; _x++)
				{
					m_Pos.Y		= -_yOffSetLeft;
					for(int _y = _yPos; _y <_Height; _y++)
					{
						BrickId			= Map.m_MapArray[_x,_y];
						BrickMap		= BrickId >> 10;
						
						BrickId -= (BrickMap << 10);
						// Brick 0 of set 1 is skipped. Y must still advance here because positions
						// are accumulated, not computed per cell.
						if(BrickMap == 1 && BrickId == 0)
						{
							m_Pos.Y += m_Height;
							continue;
						}
						// The cell layout is taken as a 256 px wide sheet divided by the brick
						// width. GetBrickRect uses a fixed 8 across instead.
						int m_nBrickSetWidth = 256/m_width;
						
						int m_PosY = BrickId / m_nBrickSetWidth;
						
						m_rect.Y = m_PosY * m_Height;
						m_rect.X = (BrickId - (m_PosY * m_nBrickSetWidth)) * m_width;
						
						if(BrickMap < 1) BrickMap = 1;
						
					
						// A brick set id below 1 is raised to 1. The brick set then supplies the
						// page the texture comes from.
						Color m_col = new Color(1.0f,1.0f,1.0f,Map.GetAlpha());	
						
						
						_BrickSet		= Game1.m_gGameData.m_BrickSets.m_BrickSets[BrickMap];
						if(_BrickSet != null && IsPageLoaded(_BrickSet.m_PageId) == true)
						{
							GetSpriteBatch().Draw(GetPageData(_BrickSet.m_PageId).m_Textures, m_Pos, m_rect, 
													m_col, 0, 
													m_Offset, 1, m_Effects, 1f);
						}
						m_Pos.Y += m_Height;
					}
					m_Pos.X += m_width;
				}
			}
		}
		
		/// <summary>
		/// Same windowed draw as DrawMapDebug but with wrapping. A column or row past the map edge
		/// has one map width or height subtracted, so it wraps around at most once. Screen
		/// positions are computed for each cell, so a skipped brick needs no cursor update. Bricks
		/// are always drawn white, with no map alpha.
		/// </summary>
		public void DrawMap_Warp(MapData Map)
		{
			if(GetSpriteBatch() != null && Map != null)
			{
				Vector2 m_Pos =new Vector2(100,100);
				
				int _xPos = Map.m_xOffSet / Game1.m_gGameBase.GetGameCode().GetBrickWidth();
				int _xOffSetLeft = Map.m_xOffSet - (_xPos * Game1.m_gGameBase.GetGameCode().GetBrickWidth());
				int _yPos = Map.m_yOffSet / Game1.m_gGameBase.GetGameCode().GetBrickHeight();
				int _yOffSetLeft = Map.m_yOffSet - (_yPos * Game1.m_gGameBase.GetGameCode().GetBrickHeight());
				
				int _Width = _xPos + Game1.m_gGameBase.GetGameCode().GetBrickDisplayedAcross();
				int _Height = _yPos + Game1.m_gGameBase.GetGameCode().GetBrickDisplayedDown();
				
				int BrickId=0;
				int BrickMap=0;
				BrickSetData _BrickSet;
				Vector2 m_Offset =  new Vector2(0,0);
				var m_Effects  = SpriteEffects.None;
				for(int _x=_xPos;_x< _Width; _x++)
				{
					for(int _y = _yPos; _y <_Height; _y++)
					{
						m_Pos.X		= ((_x - _xPos) * Game1.m_gGameBase.GetGameCode().GetBrickWidth()) - _xOffSetLeft;
						m_Pos.Y		= ((_y - _yPos) * Game1.m_gGameBase.GetGameCode().GetBrickHeight()) - _yOffSetLeft;
						int __x = _x;
						int __y = _y;
						// Only one subtraction is done, so indices reach back into the map only
						// when the window extends less than one full map past the edge.
						if(_x >= Map.m_MapWidth)
						{
							__x -= Map.m_MapWidth;
						}
						if(_y >= Map.m_MapHeight)
						{
							__y -= Map.m_MapHeight;
						}
						
						BrickId			= Map.m_MapArray[__x,__y];
						BrickMap		= BrickId >> 10;
						//Brick 0 of set 1 is not drawn
						BrickId -= (BrickMap << 10);
						if(BrickMap == 1 && BrickId == 0)
						{
							continue;
						}			
						Rectangle m_rect = GetBrickRect(BrickId);
						
						if(BrickMap < 1) BrickMap = 1;
						
						_BrickSet		= Game1.m_gGameData.m_BrickSets.m_BrickSets[BrickMap];
						if(_BrickSet != null&& IsPageLoaded(_BrickSet.m_PageId) == true)
						{
							GetSpriteBatch().Draw(GetPageData(_BrickSet.m_PageId).m_Textures, m_Pos, m_rect, 
													Color.White, 0, 
													m_Offset, 1, m_Effects, 1f);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Both axes share a single scale in this overload.
		/// </summary>
		public void DrawMapDebug(int _MapId, int _x,int _y,float _Scale, Color _col)
		{
			MapData m_mapData = Game1.m_gGameBase.GetGameCode().GetMapData(_MapId);
			DrawMapDebug(m_mapData,_x,_y,_Scale,_Scale,_col);	
		}
		
		public void DrawMapDebug(int _MapId, int _x,int _y,float _ScaleX,float _ScaleY, Color _col)
		{
			MapData m_mapData = Game1.m_gGameBase.GetGameCode().GetMapData(_MapId);
			DrawMapDebug(m_mapData,_x,_y,_ScaleX,_ScaleY,_col);	
		}
		/// <summary>
		/// Draws up to 64 by 64 bricks from the scroll point, clipped to the map size, scaled by
		/// _ScaleX and _ScaleY and shifted to (_x,_y) for a minimap-style view. Below a scale of 1,
		/// each brick is drawn 0.1 larger than its spacing, so neighbouring bricks overlap
		/// slightly. Positions are truncated to whole pixels before drawing.
		/// </summary>
		public void DrawMapDebug(MapData Map, int _x,int _y,float _ScaleX,float _ScaleY,Color _Col)
		{
			if(GetSpriteBatch() != null && Map != null)
			{
				Vector2 m_Pos =new Vector2(100,100);
				
				int _xPos = Map.m_xOffSet / Game1.m_gGameBase.GetGameCode().GetBrickWidth();
				int _xOffSetLeft = Map.m_xOffSet - (_xPos * Game1.m_gGameBase.GetGameCode().GetBrickWidth());
				int _yPos = Map.m_yOffSet / Game1.m_gGameBase.GetGameCode().GetBrickHeight();
				int _yOffSetLeft = Map.m_yOffSet - (_yPos * Game1.m_gGameBase.GetGameCode().GetBrickHeight());
				
				int	_Width		= _xPos + 64;
				int _Height		= _yPos + 64;
				if(_Width > Map.m_MapWidth)
				{
					_Width = Map.m_MapWidth;
				}
				if(_Height > Map.m_MapHeight)
				{
					_Height = Map.m_MapHeight;
				}
				
				Vector2 _vScale;
				if(_ScaleX < 1)
				{
					_vScale =new Vector2(_ScaleX + 0.1f,_ScaleY + 0.1f);
				}
				else
				{
					_vScale =new Vector2(_ScaleX,_ScaleY);
				}
				for(int _mx=_xPos;_mx< _Width; _mx++)
				{
					for(int _my = _yPos; _my <_Height; _my++)
					{
						// Example: with 32 px bricks, scale 0.5 and _x 10, the third column of a
						// scroll-free map lands at 2*32*0.5+10 = 42.
						m_Pos.X		= ((_mx - _xPos) * Game1.m_gGameBase.GetGameCode().GetBrickWidth() - _xOffSetLeft) ;
						m_Pos.Y		= ((_my - _yPos) * Game1.m_gGameBase.GetGameCode().GetBrickHeight() - _yOffSetLeft);

						m_Pos.X *= _ScaleX;
						m_Pos.Y *= _ScaleY;
						
						m_Pos.X += _x;
						m_Pos.Y += _y;
						
						int BrickId			= Map.m_MapArray[_mx,_my];
						int BrickMap		= BrickId >> 10;
						//Brick 0 of set 1 is not drawn
						BrickId -= (BrickMap << 10);
						if(BrickMap == 1 && BrickId == 0)
						{
							continue;
						}		
						Rectangle m_rect = GetBrickRect(BrickId);
						if(BrickMap < 1) BrickMap = 1;
						m_Pos.X = (int)m_Pos.X;
						m_Pos.Y = (int)m_Pos.Y;
						BrickSetData _BrickSet;
						_BrickSet		= Game1.m_gGameData.m_BrickSets.m_BrickSets[BrickMap];
						if(_BrickSet != null && IsPageLoaded(_BrickSet.m_PageId) == true)
						{
							GetSpriteBatch().Draw(GetPageData(_BrickSet.m_PageId).m_Textures, m_Pos,m_rect, 
													_Col, 0, 
													 new Vector2(0,0), _vScale, SpriteEffects.None, 1f);
						}
					}
				}
			}
		}

		/// <summary>
		/// Lays out the first 15 entries of the animation's frame list from left to right, skipping
		/// ids of 0 or below. Each drawn frame moves the cursor by its width plus an 8 px gap,
		/// while unloaded frames take no space.
		/// </summary>
		public void DrawAnimDebug(Vector2 _Position,int _AnimId)
		{
			if(GetSpriteBatch() != null)
			{
				AnimData	m_AnimData	= GetAnimData(_AnimId);

				if(m_AnimData != null)
				{
					for(int Index=0;Index < 15;Index++)
					{
						int m_Id	= m_AnimData.m_FrameList[Index];
				
						if(m_Id > 0)
						{
							FrameData	m_Frame = GetFrameData(m_Id);
							if(m_Frame != null && IsPageLoaded(m_Frame.m_PageId) == true)
							{
								Rectangle m_rect = new Rectangle(m_Frame.m_Left, m_Frame.m_Top, m_Frame.m_Width, m_Frame.m_Height);
								
								GetSpriteBatch().Draw(GetPageData(m_Frame.m_PageId).m_Textures, _Position, m_rect, Color.White, 0, 
									new Vector2(0, 0), 1, SpriteEffects.None, 1f);
								_Position.X += 8;
								_Position.X += m_Frame.m_Width;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes _x and _y into the particle system's position before drawing. The change stays on
		/// the object after the call.
		/// </summary>
		public void DrawParticlesDebug(ParticleSystem Particle,int _x,int _y,float _ScaleX,float _ScaleY, Color _Col)
		{
			if(GetSpriteBatch() != null)
			{
				if(Particle != null)
				{
					Particle.m_x = _x;
					Particle.m_y = _y;
					Particle.Draw();
				}
			}
		
		}
		
		/// <summary>
		/// Opens and closes its own batch with non-premultiplied blending, so it must not be called
		/// between another Begin and End on the same batch. It draws a red band over the outer 5%
		/// of each screen edge and a yellow band over the next 5% inward. Example: a 1280-wide
		/// screen gives 64 px side bands.
		/// </summary>
		public void DrawOver()
		{

			Color c1 = new Color(255, 0, 0, 127);
			Color c2 = new Color(255, 255, 0, 127);
			if (tex == null)
			{
				tex = new Texture2D(Game1.graphics.GraphicsDevice, 1, 1);
				tex.SetData(new Color[] { Color.White });
			}
			int screenwidth = (int)SCREENRES.WIDTH;
			int screenheight = (int)SCREENRES.HEIGHT;
			int inSafeHeight = 0;
			int inSafeWidth = 0;

			inSafeWidth = (int)(screenwidth*0.05);
			inSafeHeight = (int)(screenheight*0.05);


			GetSpriteBatch().Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
			GetSpriteBatch().Draw(tex, new Rectangle(0,0,screenwidth,inSafeHeight), c1);
			GetSpriteBatch().Draw(tex, new Rectangle(0,screenheight-inSafeHeight,screenwidth,inSafeHeight), c1);
			GetSpriteBatch().Draw(tex, new Rectangle(0,inSafeHeight,inSafeWidth,screenheight-2*inSafeHeight), c1);
			GetSpriteBatch().Draw(tex, new Rectangle(screenwidth-inSafeWidth,inSafeHeight,inSafeWidth,screenheight-2*inSafeHeight), c1);
			GetSpriteBatch().Draw(tex, new Rectangle(inSafeWidth,inSafeHeight,screenwidth-2*inSafeWidth,inSafeHeight), c2);
			GetSpriteBatch().Draw(tex, new Rectangle(inSafeWidth, screenheight-2*inSafeHeight, screenwidth-2*inSafeWidth, inSafeHeight), c2);
			GetSpriteBatch().Draw(tex, new Rectangle(inSafeWidth, 2*inSafeHeight, inSafeWidth, screenheight-4*inSafeHeight), c2);
			GetSpriteBatch().Draw(tex, new Rectangle((screenwidth - 2*inSafeWidth), 2*inSafeHeight, inSafeWidth, screenheight-4*inSafeHeight), c2);
			GetSpriteBatch().End();
		}
		
		/// <summary>
		/// Expects an already open batch and does not check it for null. It draws a black box and
		/// then a red fill inset by 2 px, with the fill in proportion to _Current over _Total.
		/// Example: width 104, _Total 50 and _Current 25 give 100/50*25 = 50 px. _Total is expected
		/// to be positive.
		/// </summary>
		public void DrawHealthBar(Vector2 _Position,int _Total,int _Current, int _DisplaySizeW, int _DisplaySizeH) 
		{ 
				if(tex == null)
				{
					tex = new Texture2D(Game1.graphics.GraphicsDevice, 1, 1);
					tex.SetData(new Color[] { Color.White });
				}
				
				Color c1 = new Color(0, 0, 0, 255); 
				
				
				GetSpriteBatch().Draw(tex, new Rectangle((int)(_Position.X), (int)(_Position.Y), _DisplaySizeW, _DisplaySizeH), c1); 
				
				Color c2 = new Color(255,0,0, 255); 
				float _MaxWidth = _DisplaySizeW-4; 
				float _MaxWidthSize = _MaxWidth / _Total; 
				float _drawWidth = _MaxWidthSize * _Current;
				GetSpriteBatch().Draw(tex, new Rectangle((int)(_Position.X)+2, (int)(_Position.Y)+2, (int)_drawWidth, _DisplaySizeH-4), c2); 
		} 
		/// <summary>
		/// The back frame's height sets the full range. The marker frame is cropped from its top by
		/// _Current percent of that height and moved down by the same amount, then drawn 1 px left.
		/// Example: height 200 and _Current 25 crop and shift it by 50 px. If the back frame is
		/// missing, the range is 0 and the marker is drawn whole.
		/// </summary>
		public void DrawVertBar(Vector2 _Position,int _Current, int _FrameBack, int _FrameMarker)
		{
			float _MaxWidth = 0; 
		    FrameData	m_Frame	= GetFrameData(_FrameBack);
			if(m_Frame != null)
			{
				if (IsPageLoaded(m_Frame.m_PageId) == true)
				{
					Rectangle m_rect = new Rectangle(m_Frame.m_Left, m_Frame.m_Top, m_Frame.m_Width, m_Frame.m_Height);
					_MaxWidth = m_Frame.m_Height;
					GetSpriteBatch().Draw(GetPageData(m_Frame.m_PageId).m_Textures, _Position, m_rect,Color.White, 0, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
				}
			}
			m_Frame	= GetFrameData(_FrameMarker);
			if(m_Frame != null)
			{
				if (IsPageLoaded(m_Frame.m_PageId) == true)
				{
					float _drawWidth = (_MaxWidth / 100 ) * _Current;
					Rectangle m_rect = new Rectangle(m_Frame.m_Left, (int)(m_Frame.m_Top + _drawWidth), m_Frame.m_Width, (int)(m_Frame.m_Height-_drawWidth));
					_Position.Y += (int)_drawWidth;
					_Position.X -= 1;
					GetSpriteBatch().Draw(GetPageData(m_Frame.m_PageId).m_Textures, _Position, m_rect,Color.White, 0, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
				}
			}
			
		}
		/// <summary>
		/// Every draw path here is gated by this check. It returns whatever the page manager's
		/// RequestLoadIfNot reports for the id.
		/// </summary>
		public bool IsPageLoaded(int _PageId)
		{
			return Game1.m_gGameData.m_Pages.RequestLoadIfNot(_PageId);
		}
	}
}
