/*
 * Holds one shared list of CONTROLSTATE entries, one per CONTROL_STATE name, built on the first
 * read of SINGLETON. The private constructor fills it, Add filters what may join, and HOVERED,
 * ORIG and STATES read it back; STATES returns a fresh array in list order.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace PriveLio
{
	namespace SkinLib
	{
		/// <summary>
		/// Summary description for CONTROLSTATES.
		/// </summary>
		public class CONTROLSTATES: System.Collections.ArrayList
		{
				
			static private CONTROLSTATES m_ControlStates;
			
			/// <summary>
			/// HOVERED and ORIG index by the integer value of CONTROL_STATE, so this add order must
			/// match those values.
			/// </summary>
			private CONTROLSTATES()
			{
				this.Add( new CONTROLSTATE( CONTROL_STATE.CHECKED.ToString() ) );
				this.Add( new CONTROLSTATE( CONTROL_STATE.DEACT.ToString() ) );
				this.Add( new CONTROLSTATE( CONTROL_STATE.FLAT.ToString() ) );
				this.Add( new CONTROLSTATE( CONTROL_STATE.HOVERED.ToString() ) );
				this.Add( new CONTROLSTATE( CONTROL_STATE.LEAVE.ToString() ) );
				this.Add( new CONTROLSTATE( CONTROL_STATE.ORIG.ToString() ) );
			}

			public int Add( CONTROLSTATE STATE )
			{
				return base.Add( STATE );
			}

			public override int Add(Object value)
			{
				// Only the exact type passes, so subclasses are rejected too; a rejected value is
				// not stored and -1 is returned.
				if( value.GetType() == typeof( CONTROLSTATE ) )
				{
					return base.Add(value);
				}
				else
				{
					return -1;
				}
			}

			public override void AddRange(System.Collections.ICollection c)
			{
				foreach( Object element in c )
				{
					if( element.GetType() == this.GetType() )
					{
						base.Add(c);
					}
				}
				base.AddRange(c);
			}

			static private void Create()
			{
				if( m_ControlStates == null )
				{
					m_ControlStates = new CONTROLSTATES();
				}
			}
	
			public CONTROLSTATE HOVERED
			{
				get
				{
					return (CONTROLSTATE)this[ (int)CONTROL_STATE.HOVERED ];
				}
			}

			public CONTROLSTATE ORIG
			{
				get
				{
					return (CONTROLSTATE)this[ (int)CONTROL_STATE.ORIG ];
				}
			}

			/// <summary>
			/// Create runs only while the field is null, so every later read returns the same
			/// instance.
			/// </summary>
			static public CONTROLSTATES SINGLETON
			{
				get
				{
					if( m_ControlStates == null )
					{
						Create();
					}
					return m_ControlStates;
				}
			}
			
			public CONTROLSTATE[] STATES
			{
				get
				{
					CONTROLSTATE[] states = new CONTROLSTATE[ this.Count ];
					
					for( int I=0; I < states.GetLength(0); I++ )
					{
						states[ I ] = (CONTROLSTATE)this[ I ];
					}
					return states;
				}
			}	
		} // End of Class
	} // End of Namespace SkinLib
} // End of Namespace PriveLio
// *** End of file.
