namespace PriveLio
{
	namespace SkinLib
	{
		/// <summary>
		/// The states a skinned control can be in. CONTROLSTATES uses each value as the position
		/// in its list, so the order here matches the order of its constructor's Add calls.
		/// </summary>
		public enum CONTROL_STATE
		{
			CHECKED,
			DEACT,
			FLAT,
			HOVERED,
			LEAVE,
			ORIG
		}
	} // End of SkinLib Namespace
} // End of PriveLio Namespace
// *** End of file.
