/*
 * Keeps one shared registry that maps a Windows Forms control type to the SkinnedControl object
 * that skins it. The registry is built on the first read of SKINCONTROLSPROXY, and the private
 * constructor fills it with fifteen entries. Lookups go either by the type's full name or by
 * position in the name-sorted list.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace PriveLio.SkinLib
{
	/// <summary>
	/// SkinControlsProxy Summary
	/// </summary>
	public class SkinControlsProxy
	{
		private static SkinControlsProxy skinControlsProxy;
		/// <summary>
		/// Keyed by Type.ToString(), the full type name such as "System.Windows.Forms.Button";
		/// SortedList keeps keys in sorted order, not in insertion order.
		/// </summary>
		private System.Collections.SortedList m_slSkinnedControl = new System.Collections.SortedList();

		private SkinControlsProxy()
		{
			this.Add(typeof(System.Windows.Forms.CheckBox), new SkinnedCheckBox());
			this.Add(typeof(System.Windows.Forms.Button), new SkinnedButton());
			this.Add(typeof(System.Windows.Forms.ComboBox), new SkinnedComboBox());
			this.Add(typeof(System.Windows.Forms.GroupBox), new SkinnedGroupBox());
			this.Add(typeof(System.Windows.Forms.Label), new SkinnedLabel());
			this.Add(typeof(System.Windows.Forms.LinkLabel), new SkinnedLinkLabel());
			this.Add(typeof(System.Windows.Forms.ListBox), new SkinnedListBox());
			this.Add(typeof(System.Windows.Forms.ListView), new SkinnedListView());
			this.Add(typeof(System.Windows.Forms.Panel), new SkinnedPanel());
			this.Add(typeof(System.Windows.Forms.PictureBox), new SkinnedPictureBox());
			this.Add(typeof(System.Windows.Forms.RadioButton), new SkinnedRadioButton());
			this.Add(typeof(System.Windows.Forms.RichTextBox), new SkinnedRichTextBox());
			this.Add(typeof(System.Windows.Forms.TextBox), new SkinnedTextBox());
			this.Add(typeof(System.Windows.Forms.TreeView), new SkinnedTreeView());
			this.Add(typeof(System.Windows.Forms.Form), new PriveLio.SkinLib.SkinnedForm());
		}

		public bool Add(Type type, SkinnedControl skinnedControl)
		{
			string sType = type.ToString();
			// A key counts as free when its stored value is null, so a type first added with a
			// null skin can be added again; a null type throws at ToString before this check.
			if (m_slSkinnedControl[sType] == null)
			{
				m_slSkinnedControl[sType] = skinnedControl;
				return true;
			}
			return false;
		}

		private static void Create()
		{
			if (skinControlsProxy == null)
			{
				skinControlsProxy = new SkinControlsProxy();
			}
		}

		public SkinnedControl GetSkinnedControl(int nIndex)
		{
			// The index follows sorted key order, so 0 is the Button skin, not the CheckBox skin
			// added first; an index outside 0..Count-1 throws.
			return (SkinnedControl) m_slSkinnedControl.GetByIndex(nIndex);
		}

		public SkinnedControl GetSkinnedControl(Type type)
		{
			string sType = type.ToString();
			// Matching is by exact name, so a class derived from Button finds no entry and gets
			// null.
			if ((m_slSkinnedControl != null) && (m_slSkinnedControl[sType] != null))
			{
				return (SkinnedControl) m_slSkinnedControl[sType];
			}
			return null;
		}

		public int Count
		{
			get
			{
				if (m_slSkinnedControl != null)
				{
					return m_slSkinnedControl.Count;
				}
				return 0;
			}
		}

		public static PriveLio.SkinLib.SkinControlsProxy SKINCONTROLSPROXY
		{
			get
			{
				if (skinControlsProxy == null)
				{
					PriveLio.SkinLib.SkinControlsProxy.Create();
				}
				return skinControlsProxy;
			}
		}
	}
}
