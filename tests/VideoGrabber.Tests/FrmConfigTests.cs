/*
 * Opens the configuration dialog from a form whose settings give a video width of 400, sets the
 * width field to 480 and leaves through Save or Cancel. It then checks the value first shown, the
 * width in the live settings and in a freshly loaded settings object, and the dialog texts raised
 * on the way.
 */
using System.Windows.Forms;
using VideoGrabber.Properties;
using Xunit;

namespace VideoGrabber.Tests
{
    public class FrmConfigTests
    {
        [Theory]
        [InlineData("btnSave", 480)]
        [InlineData("btnCancel", 400)]
        public void TheDialogShowsTheSettingsAndSaveKeepsTheChanges(string button, int stored)
        {
            using (var grabber = new Grabber(Grabber.Still(), s => s.VideoWidth = 400))
            {
                // Persists the starting width of 400, so that after Cancel a new Settings
                // instance, which loads the saved values, still reads 400.
                Settings.Default.Save();
                decimal shown = 0;
                string[] dialogs = Grabber.Dialogs(() => grabber.Click("btnConfig"), config =>
                {
                    NumericUpDown width = (NumericUpDown)config.Controls.Find("numImageWidth", true)[0];
                    shown = width.Value;
                    width.Value = 480;
                    ((Button)config.Controls.Find(button, true)[0]).PerformClick();
                });
                Assert.Equal(400, shown);
                Assert.Equal(stored, Settings.Default.VideoWidth);
                Assert.Equal(stored, new Settings().VideoWidth);
                string[] restart = { "Configuration: ", ": Please restart application to activete new settings." };
                // Save yields the title dialog and then the restart prompt, while Cancel yields
                // only the title dialog.
                Assert.Equal(stored == 480 ? restart : new[] { restart[0] }, dialogs);
            }
        }
    }
}
