/*
 * Exercises SkinLib through SkinSingleton. The tests cover loading a skin description and its
 * images from the skins folder, installing a skin on a form so its controls take the skin's
 * colours and hover colour, and removing it again. Smaller checks cover SkinControlsProxy, RECT,
 * CONTROLSTATES and SkinnedButton. Protected and private members are reached through reflection to
 * simulate hovering, to feed the skin's message filter and to count the form's MouseUp handlers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PriveLio.SkinLib;
using Xunit;

namespace XPlay.Tests
{
    /// <summary>SkinLib through SkinSingleton, as X-Play and the example use it.</summary>
    public class SkinTests
    {
        // InstallSkin looks the form's background up by the form's base type, so the form is
        // derived from Form as FormMain is.
        class SkinForm : Form { }

        static void MouseEnter(Control ctrl)
        {
            // OnMouseEnter is protected, so it is called through reflection; it raises MouseEnter
            // as a pointer entering would.
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ctrl, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void LoadSkin_ReadsSkinFileAndImages()
        {
            TestEnv.NewWorkDir();
            Directory.CreateDirectory("skins");
            using (Bitmap bmp = new Bitmap(4, 4))
                bmp.Save(Path.Combine("skins", "blue.png"), ImageFormat.Png);
            // Each line is "Key = value~", and the tilde ends the value, as the asserted values
            // below show; the image entries name files in the skins folder.
            File.WriteAllText(Path.Combine("skins", "Blue.skin"),
                "Name = Blau~\nAuthor = Lio~\nComment = Test~\nHomepage = http://x~\nMail = a@b~\nScreenshot = s.png~\nThumbnail = t.png~\n" +
                "BackgroundLeave = blue.png~\nImageHovered = blue.png~\nImageLeave = blue.png~\n");
            SkinSingleton skin = SkinSingleton.Create();

            // LoadSkin takes the name without extension and finds Blue.skin; Name keeps that
            // argument, while the file's Name line goes to Info.Name.
            Assert.True(skin.LoadSkin("Blue"));
            Assert.Equal("Blue", skin.Name);
            SkinSingleton.SkinInfo info = skin.Info;
            Assert.Equal(new[] { "Blau", "Lio", "Test", "http://x", "a@b", "s.png", "t.png" },
                new[] { info.Name, info.Author, info.Comment, info.Homepage, info.Mail, info.Screenshot, info.Thumbnail });
            // A width of 4 shows the bitmap saved above was loaded.
            Assert.Equal(4, skin.ImageHovered.Width);
            Assert.NotNull(skin.ImageLeave);
            Assert.NotNull(skin.BackgroundImageLeave);
        }

        [Fact]
        public void LoadSkin_MissingSkin_IsFalseAndCreatesNoFile()
        {
            TestEnv.NewWorkDir();
            Assert.False(SkinSingleton.Create().LoadSkin("Nope"));
            Assert.False(File.Exists(Path.Combine("skins", "Nope.skin")));
        }

        [Fact]
        public void InstallSkin_LeaveColoursThenHover_UninstallRemovesHandlers()
        {
            using (SkinForm form = new SkinForm())
            {
                Button button = new Button();
                form.Controls.Add(button);
                // No skin file is loaded before InstallSkin here, so the colours asserted below
                // are the ones it applies without one.
                SkinSingleton skin = SkinSingleton.Create();
                skin.Form = form;
                skin.InstallSkin();
                try
                {
                    Assert.True(skin.IsSkinActive);
                    Assert.Equal(Color.Green, button.ForeColor);
                    Assert.Equal(Color.Black, button.BackColor);
                    MouseEnter(button);
                    Assert.Equal(Color.Orange, button.ForeColor);
                    // The skin's message filter takes the paint messages (client and frame) and
                    // lets them through.
                    IMessageFilter filter = (IMessageFilter)typeof(SkinSingleton).GetField("mobjMessageFilter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(skin);
                    foreach (int msg in new[] { 0x0F, 0x85, 0x86 })
                    {
                        // Reading Handle creates the window handles; the first message goes to the
                        // button, the other two go to the form.
                        Message m = Message.Create(msg == 0x0F ? button.Handle : form.Handle, msg, (IntPtr)1, IntPtr.Zero);
                        Assert.False(filter.PreFilterMessage(ref m));
                    }
                }
                finally
                {
                    skin.UninstallSkin();
                }
                Assert.False(skin.IsSkinActive);
                // With the skin removed, hovering no longer changes the colour just set.
                button.ForeColor = Color.Blue;
                MouseEnter(button);
                Assert.Equal(Color.Blue, button.ForeColor);
            }
        }

        [Fact]
        public void ControlsProxy_SkinnedButtonForButton_NullForUnknownType()
        {
            Assert.IsType<SkinnedButton>(SkinControlsProxy.SKINCONTROLSPROXY.GetSkinnedControl(typeof(Button)));
            Assert.Null(SkinControlsProxy.SKINCONTROLSPROXY.GetSkinnedControl(typeof(SkinForm)));
        }

        [Fact]
        public void RectToRectangle_EdgesBecomeWidthAndHeight()
        {
            Rectangle r = new Rectangle(10, 20, 30, 40);
            // RECT takes left, top, right and bottom, so (10, 20, 40, 60) is 30 wide and 40 high;
            // one built from a Rectangle converts back unchanged.
            Assert.Equal(r, new RECT(10, 20, 40, 60).ToRectangle());
            Assert.Equal(r, new RECT(r).ToRectangle());
        }

        [Fact]
        public void ControlStates_AddThroughObjectReference_IsStored()
        {
            // SINGLETON is a shared list, so the added state is removed in finally.
            ArrayList states = CONTROLSTATES.SINGLETON;
            CONTROLSTATE extra = new CONTROLSTATE("EXTRA");
            try
            {
                // ArrayList.Add returns the index at which the item was stored.
                int n = states.Add(extra);
                Assert.True(n >= 0);
                Assert.Same(extra, states[n]);
            }
            finally
            {
                states.Remove(extra);
            }
        }

        [Fact]
        public void SkinnedControl_SetRegionIsKept_UnsetColoursFallBack()
        {
            SkinnedButton button = new SkinnedButton();
            using (Region region = new Region(new Rectangle(0, 0, 4, 4)))
            {
                button.SetRegion(region);
                Assert.Same(region, button.Region);
            }
            string hovered = CONTROLSTATES.SINGLETON.HOVERED.ToString();
            // With no hovered colour set, GetBackColor returns the fallback passed in, and
            // GetForeColor without one returns Color.Empty.
            Assert.Equal(Color.Red, button.Properties.GetBackColor(hovered, Color.Red));
            Assert.Equal(Color.Empty, button.Properties.GetForeColor(hovered));
        }

        [Fact]
        public void InstallSkin_FormHandlersOnceWhateverTheChildCount()
        {
            // Control stores MouseUp handlers in Component.Events under this key, so the form's
            // handlers can be counted directly.
            object mouseUpKey = typeof(Control).GetField("MouseUpEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            PropertyInfo events = typeof(System.ComponentModel.Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
            // With 0 and with 3 child buttons, the form must end up with exactly one MouseUp
            // handler.
            foreach (int children in new[] { 0, 3 })
                using (SkinForm form = new SkinForm())
                {
                    for (int i = 0; i < children; i++)
                        form.Controls.Add(new Button());
                    SkinSingleton skin = SkinSingleton.Create();
                    skin.Form = form;
                    skin.InstallSkin();
                    Delegate mouseUp = ((System.ComponentModel.EventHandlerList)events.GetValue(form))[mouseUpKey];
                    skin.UninstallSkin();
                    Assert.Equal(1, mouseUp == null ? 0 : mouseUp.GetInvocationList().Length);
                }
        }

        [Fact]
        public void InstallSkin_OnPlainForm()
        {
            // A plain Form rather than a derived one still gets an active skin.
            using (Form form = new Form())
            {
                form.Controls.Add(new Button());
                SkinSingleton skin = SkinSingleton.Create();
                skin.Form = form;
                skin.InstallSkin();
                Assert.True(skin.IsSkinActive);
                skin.UninstallSkin();
            }
        }
    }
}
