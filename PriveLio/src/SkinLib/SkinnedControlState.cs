using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace PriveLio
{
	namespace SkinLib
	{
		/// <summary>
		/// Keeps one value per state name for each visual property. The key is the state's
		/// ToString() text.
		/// </summary>
		public class SkinnedControlState
		{
			#region [ INSTANCE VARIABLES ]
			/// <summary>
			/// Counts constructions; nothing shown here decrements it.
			/// </summary>
			public static int nInstances;
			private SortedList slBackColor = new SortedList();
			private SortedList slBackgroundImage = new SortedList();
			private SortedList slFont = new SortedList();
			private SortedList slForeColor = new SortedList();
			private SortedList slImage = new SortedList();
			private SortedList slRegion = new SortedList();
			#endregion
			
			#region [ FILTER METHODS ]
			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <param name="color"></param>
			/// <returns></returns>
			public Color GetBackColor( string STATE, Color color )
			{
				// Keys seeded by the constructor hold null until SetBackColor runs for STATE; while
				// they do, the given color is returned.
				return (this.slBackColor[ STATE ] as Color?) ?? color;
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <returns></returns>
			public Image GetBackgroundImage( string STATE )
			{
				return (Image)this.slBackgroundImage[ STATE ];
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <returns></returns>
			public Font GetFont( string STATE )
			{
				return (Font)this.slFont[ STATE ];
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <returns></returns>
			public Color GetForeColor( string STATE )
			{
				// Like GetBackColor: until SetForeColor runs for STATE, Color.Empty is returned.
				return (this.slForeColor[ STATE ] as Color?) ?? Color.Empty;
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <returns></returns>
			public Image GetImage( string STATE )
			{
				return (Image)this.slImage[ STATE ];
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <returns></returns>
			public Region GetRegion( string STATE )
			{
				return (Region)this.slRegion[ STATE ];
			}

			#endregion

			#region [ SETTER METHODS ]
			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <param name="color"></param>
			public void SetBackColor( string STATE, Color color )
			{
				// The indexer replaces an existing entry or adds a new key, so a state name never
				// seen before is accepted.
				this.slBackColor[ STATE ] = color;
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <param name="img"></param>
			public void SetBackgroundImage( string STATE, Image img )
			{
				this.slBackgroundImage[ STATE ] = img;
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <param name="font"></param>
			public void SetFont( string STATE, Font font )
			{
				this.slFont[ STATE ] = font;
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <param name="color"></param>
			public void SetForeColor( string STATE, Color color )
			{
				this.slForeColor[ STATE ] = color;
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <param name="img"></param>
			public void SetImage( string STATE, Image img )
			{
				this.slImage[ STATE ] = img;
			}

			/// <summary>
			/// 
			/// </summary>
			/// <param name="STATE"></param>
			/// <param name="region"></param>
			public void SetRegion( string STATE, Region region )
			{
				this.slRegion[ STATE ] = region;
			}
			#endregion

			#region [ CONSTRUCTORS ]
			public SkinnedControlState()
			{
				// Reading SINGLETON inside AddProps creates the shared state list on the first
				// construction.
				SkinnedControlState.nInstances ++;
				this.AddProps( slBackgroundImage );
				this.AddProps( slFont );
				this.AddProps( slRegion );
				this.AddProps( slBackColor );
				this.AddProps( slForeColor );
			}
			#endregion

			#region [ METHODS ]
			/// <summary>
			/// 
			/// </summary>
			/// <param name="sl"></param>
			private void AddProps( SortedList sl )
			{
				// Seeds one null entry per shared state. SortedList.Add throws on a duplicate key,
				// so two states with the same ToString() text would make construction fail.
				CONTROLSTATE[] states = CONTROLSTATES.SINGLETON.STATES;

				for( int I=0; I < states.GetLength(0); I++ )
				{
					sl.Add( states[ I ].ToString(), null );
				}
			}
			#endregion
		} // End of class
	} // End of SkinLib Namespace
} // End of PriveLio Namespace
// *** End of file
