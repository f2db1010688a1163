/*
 * Checks that ticking the polygel box on a new Form1 is undone, with its light red and a refusal
 * message shown.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace VeldaTix.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void TickingPolygelIsRefusedAndLeftRed()
        {
            using (var form = new Form1())
            {
                // Find searches nested controls too; indexing [0] throws if no control has this
                // name.
                var box = (CheckBox)form.Controls.Find("checkBoxF1", true)[0];
                var light = (PictureBox)form.Controls.Find("pictureBoxF1", true)[0];
                var messages = (Label)form.Controls.Find("labelFlexMsgs", true)[0];

                // The asserts read the state right after this assignment, with no message pumping
                // in between.
                box.Checked = true;

                Assert.False(box.Checked);
                Assert.Equal(Color.Red, light.BackColor);
                Assert.Equal("polygel not checked out.", messages.Text);
            }
        }
    }
}
