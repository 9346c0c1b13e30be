#region Using...

using System;

#endregion

namespace PriveLio.SkinLib
{
	/// <summary>
	/// This is the class in which the controls returned via method GetObject() are produced.
	/// </summary>
	public class ControlFactory
	{
		/// <summary>
		/// Returns the SkinnedControl of <paramref name="type"/> <paramref name="type"/> given control reference.
		/// </summary>
		/// <param name="type">System.Type of control</param>
		public SkinnedControl GetObject(System.Type type) // type is of System.Type
		{
			return GetProxyObject(type);
		}

		private SkinnedControl GetProxyObject(System.Type type)
		{
			// The result is kept in a field and overwritten on every call, so it only ever holds
			// the last control fetched.
			skinnedControl = skinControlsProxy.GetSkinnedControl(type); // Didn't *HAVE* to check if passed through SkinnedControls
			return skinnedControl;
		}

		private SkinnedControl skinnedControl;
		// Singleton reference
		private SkinControlsProxy skinControlsProxy = SkinControlsProxy.SKINCONTROLSPROXY;
	}
}
