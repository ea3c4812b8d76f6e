using Sandough;
using Xunit;

public class ResourcesTests
{
    // b1 reads Properties.Resources (bt_del's Frame_83) and its own resources (roundedButton1's image and the
    // two grid layouts) in InitializeComponent: a missing manifest throws there, a missing image name leaves null.
    [Fact]
    public void SaleFormFindsItsImagesAndLayouts()
    {
        using (var f = new b1())
        {
            foreach (var name in new[] { "bt_del", "roundedButton1" })
                Assert.NotNull(f.Controls.Find(name, true)[0].BackgroundImage);
        }
    }
}
