/*
 * Tests updater behaviour without an open document. With no current frame, commands are disabled
 * while some widgets keep what they show. Other commands follow only an application property or a
 * framework option.
 */
using global::Hcl;
using Talretec.Controls;
using Talretec.Controls.Widgets;
using Talretec.Office.Controls.Widgets;
using Xunit;

namespace Tests.Hcl.Updater
{
    [Collection("Hcl")]
    public class UpdaterTests
    {
        [Fact]
        public void WithoutACurrentFrameCommandsAreDisabledAndKeepTheirState()
        {
            // The class does not derive from ActorTest, so no frame is created and no current
            // frame exists.
            Assert.Null(HclApp.Instance.Current);

            // The item starts checked and comes back disabled but still checked, so the base check
            // leaves its state untouched.
            ObjectTreeViewItem bold = UpdaterFixture.Refresh("Bold", new ObjectTreeViewItem { IsChecked = true });
            Assert.False(bold.IsEnabled);
            Assert.True(bold.IsChecked);

            // The font combos and the table galleries skip the base check: with no document they
            // keep what they show.
            FontNameCombo fontName = UpdaterFixture.Refresh("FontNameCombo", new FontNameCombo { Text = "Arial" });
            Assert.True(fontName.IsEnabled);
            Assert.Equal("Arial", fontName.Text);
            List gallery = UpdaterFixture.Refresh("SmartTableStyleList", new List { SelectedIndex = 3 });
            Assert.True(gallery.IsEnabled);
            Assert.Equal(3, gallery.SelectedIndex);
        }

        [Fact]
        public void CloudSaveDialogsFollowTheirApplicationSettingAlone()
        {
            foreach (string command in new[] { "SaveDropboxDlg", "SaveGoogleDriveDlg" })
            {
                foreach (bool setting in new[] { false, true })
                {
                    // Both values of property 136 are tried for each cloud command, and IsEnabled
                    // must equal the value each time.
                    HclApp.Instance.AppProperty.SetProperty(136, setting);
                    Assert.Equal(setting, UpdaterFixture.Refresh(command, new Button()).IsEnabled);
                }
            }
        }

        [Fact]
        public void PictureToOfficeIsCollapsedUnderTheTFOfficeOption()
        {
            // The button starts collapsed, so Visible shows the refresh set it. The option is
            // added to the shared Options collection and removed in finally.
            Assert.Equal(AttrType.Visibility.Visible, UpdaterFixture.Refresh("ConvertPictureToOfficeDlg", new Button { Visibility = AttrType.Visibility.Collapsed }).Visibility);

            HclApp.Framework.Options.Add("TFOffice");
            try
            {
                Assert.Equal(AttrType.Visibility.Collapsed, UpdaterFixture.Refresh("ConvertPictureToOfficeDlg", new Button()).Visibility);
            }
            finally
            {
                HclApp.Framework.Options.Remove("TFOffice");
            }
        }
    }
}
