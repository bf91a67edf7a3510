using System.IO;
using System.Windows.Forms;
using Xunit;

namespace QQFightClassLibrary.Tests
{
    public class SmallPartsTests
    {
        [Fact]
        public void AppBrand_ImagesAndIconFallBackAndAreCached()
        {
            // The library embeds no images, so both fall back to a blank 32x32 logo.
            Assert.NotNull(AppBrand.LogoImage);
            Assert.Equal(32, AppBrand.LogoImage.Width);
            Assert.Same(AppBrand.LogoImage, AppBrand.SideBanner);
            Assert.NotNull(AppBrand.FormIcon);
            Assert.Same(AppBrand.FormIcon, AppBrand.FormIcon);
        }

        [Fact]
        public void AppBrand_ApplyFormIcon_SetsIconAndIgnoresNull()
        {
            using (var f = new Form())
            {
                AppBrand.ApplyFormIcon(f);
                Assert.Same(AppBrand.FormIcon, f.Icon);
            }
            AppBrand.ApplyFormIcon(null);
        }

        [Fact]
        public void TrueStrLength_CountsChineseAsTwo()
        {
            Assert.Equal(4, TrueStrLength.trueLength("ab中"));
        }

        [Theory]
        [InlineData("ab", 5, true, "ab***")]       // pads one per missing unit
        [InlineData("abcdef", 3, true, "abc")]     // cuts from the tail
        [InlineData("中文", 3, true, "中*")]        // cut leaves one short: one pad
        [InlineData("abcdef", 3, false, "abcdef")] // no head cutting
        [InlineData(null, 3, true, "")]
        [InlineData("ab", 0, true, "")]
        public void TrueStrLength_CutTrueLength(string s, int max, bool tail, string expected)
        {
            Assert.Equal(expected, TrueStrLength.cutTrueLength(s, max, '*', tail));
        }

        [Fact]
        public void XmlFiles_LoadsFromFileOrTextAndFindsNodes()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<Root><A>1</A><B><C /><C /></B></Root>");
                var file = new XmlFiles(path);
                Assert.Equal(path, file.XmlFileName);
                Assert.Equal("1", file.GetNodeValue("/Root/A"));
                Assert.Equal(2, file.GetNodeList("/Root/B").Count);
            }
            finally { File.Delete(path); }

            var text = new XmlFiles("<Root><A>2</A></Root>", 1);
            Assert.Equal("A", text.FindNode("/Root/A").Name);
            Assert.Null(new XmlFiles("<Root />", 0).DocumentElement);
        }

        // IsNumeric's pattern is the hidden string sv.hh(); its stand-in token matches text with "hh".
        [Theory]
        [InlineData(null, false)]
        [InlineData(new string[0], false)]
        [InlineData(new[] { "hh", "xhhx" }, true)]
        [InlineData(new[] { "hh", "h" }, false)]
        [InlineData(new[] { "hh", null }, false)]
        public void Validator_IsNumericArray(string[] entries, bool expected)
        {
            Assert.Equal(expected, Validator.IsNumericArray(entries));
        }

        [Fact]
        public void ProductEndpoints_GamePlayerPage_JoinsPrefixAndAccount()
        {
            Assert.Equal(ss.sv.bN() + "12345", ProductEndpoints.GamePlayerPage("12345"));
        }
    }
}
