/*
 * Checks that GroupForm gets its label images from both resource sets. The assembly attribute runs
 * test classes one at a time, because they share MainForm's static lists and Settings.
 */
using BRARITIA.MyForm;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRARITIA.Tests
{
    public class BuildTests
    {
        [Fact]
        public void GroupFormLoadsItsImagesFromBothResourceFiles()
        {
            using (var form = new GroupForm())
            {
                Assert.NotNull(Properties.Resources.logo);
                Assert.NotNull(Properties.Resources.wechat_green);
                Assert.Equal(4, CountLabelImages(form));
            }
        }

        /// <summary>
        /// Counts the image-bearing labels among the form's direct controls, leaving out label1.
        /// </summary>
        private static int CountLabelImages(GroupForm form)
        {
            int n = 0;
            foreach (System.Windows.Forms.Control c in form.Controls)
                if (c is System.Windows.Forms.Label && ((System.Windows.Forms.Label)c).Image != null && c.Name != "label1")
                    n++;
            return n;
        }
    }
}
