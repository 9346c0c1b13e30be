namespace PriveLio
{
	namespace SkinLib
	{
		/// <summary>
		/// One control state, known by its name. ToString gives the name back, and
		/// SkinnedControlState uses it as the key of its lists.
		/// </summary>
		public class CONTROLSTATE
		{
			private string m_sName;

			public CONTROLSTATE( string sName )
			{
				m_sName = sName;
			}

			public override string ToString()
			{
				return m_sName;
			}
		} // End of Class
	} // End of SkinLib Namespace
} // End of PriveLio Namespace
// *** End of file.
