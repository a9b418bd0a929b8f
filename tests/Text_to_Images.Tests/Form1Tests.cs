/*
 * Tests drive Form1 through its buttons and public methods, then check the files it leaves in the
 * working folder: 0_ipa.txt holds word|transcription lines, 0_text_to_image.txt the phrases,
 * 0_Missing.txt the unknown words, and the images are JPEG files. The constructor makes a fresh
 * temporary folder the current directory, and Dispose restores the old one and deletes the folder.
 * Helpers show a form, click a button by its control name and read back the log and the image
 * names.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xunit;

namespace Text_to_Images.Tests
{
    // The program reads and writes relative paths, so every test runs in its own temporary
    // working folder. The tests share one class, so they never change the folder at once.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Saved so Dispose can put back the process-wide working directory once the temporary one
        /// is removed.
        /// </summary>
        readonly string oldFolder = Environment.CurrentDirectory;
        /// <summary>
        /// A random name gives each test instance its own empty folder, so files from one test
        /// never reach another.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Form1Tests()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            // The old folder is restored first, so the deleted folder is not left as the current
            // directory.
            Environment.CurrentDirectory = oldFolder;
            Directory.Delete(folder, true);
        }

        static Form1 ShownForm()
        {
            Form1 form = new Form1();
            // Shown, because a WinForms child control reports Visible as false while its parent
            // form is hidden.
            form.Show();
            return form;
        }

        static void ClickButton(Form1 form, string name)
        {
            ((Button)form.Controls[name]).PerformClick();
        }

        static string[] Missing()
        {
            // An empty array when no log was written lets tests compare results without checking
            // for the file.
            return File.Exists("0_Missing.txt") ? File.ReadAllLines("0_Missing.txt") : new string[0];
        }

        static string[] Images()
        {
            // Ordinal order makes the expected list fixed: "cat 42x.jpg" comes before "cat.jpg"
            // because a space sorts below a dot.
            return Directory.GetFiles(".", "*.jpg").Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        // The phrase is drawn in black above its transcription in dark red, and the two must not
        // overlap.
        static void AssertPhraseAboveTranscription(string name)
        {
            using (Bitmap image = new Bitmap(name))
            {
                // Starting at -1 and Height, the assertion fails when no black pixel exists; with
                // no red pixels the bound becomes the last row.
                int lowestBlack = -1, highestRed = image.Height;
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                    {
                        Color pixel = image.GetPixel(x, y);
                        if (pixel.R < 30 && pixel.G < 30 && pixel.B < 30) lowestBlack = y;
                        else if (pixel.R > 100 && pixel.G < 50 && pixel.B < 50) highestRed = Math.Min(highestRed, y);
                    }
                // Passes only if the lowest black row lies above the first red row.
                Assert.InRange(lowestBlack, 0, highestRed - 1);
            }
        }

        [Fact]
        public void Start_ShowsIpaCheckOnlyBesideTheDictionary()
        {
            using (Form1 form = ShownForm())
                Assert.False(form.Controls["button2"].Visible);

            File.WriteAllText("0_ipa.txt", "cat|kæt\n");
            using (Form1 form = ShownForm())
                Assert.True(form.Controls["button2"].Visible);
        }

        [Fact]
        public void EnglishTextToImages_DrawsOneSquareJpegPerDistinctLine()
        {
            File.WriteAllLines("0_ipa.txt", new[] { "cat|kæt", "the|ðə", "sat|sæt", "is|ɪz", "it|ɪt", "a|ə", "if|ɪf" });
            // The two "cat?" lines give one cat.jpg, text after a hash names the file, and the
            // long line repeats its phrase thirty times.
            File.WriteAllLines("0_text_to_image.txt", new[] {
                "cat?", "Cat sat?#named?#DejaVu Sans", "dog#short", "the cat sat on", "cat 42x", "cat?",
                "is it a#three#DejaVu Sans", "if it is a#four#DejaVu Sans", string.Concat(Enumerable.Repeat("the cat sat ", 30)) + "#long#DejaVu Sans" });
            Form1 form = ShownForm();

            ClickButton(form, "button1");

            // Clicking button1 ends by closing the form, seen here as IsDisposed.
            Assert.True(form.IsDisposed);
            Assert.Equal(new[] { "cat 42x.jpg", "cat.jpg", "four.jpg", "long.jpg", "named.jpg", "short.jpg", "the cat sat on.jpg", "three.jpg" }, Images());
            foreach (string name in Images())
                using (Image image = Image.FromFile(name))
                {
                    Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                    Assert.Equal(image.Width, image.Height);
                    Assert.InRange(image.Width, 1, 6000);
                }
            AssertPhraseAboveTranscription("three.jpg");
            AssertPhraseAboveTranscription("four.jpg");
            // The log holds just the words the dictionary lacks, "Dog" and "on".
            Assert.Equal(new[] { "Dog", "on" }, Missing());
        }

        [Fact]
        public void EnglishTextToImages_WithoutPhraseListCreatesItEmpty()
        {
            Form1 form = ShownForm();

            ClickButton(form, "button1");

            Assert.True(form.IsDisposed);
            // With no phrase list, the click creates an empty one and draws nothing.
            Assert.Equal("", File.ReadAllText("0_text_to_image.txt"));
            Assert.Empty(Images());
        }

        [Fact]
        public void IpaCheck_LogsUnknownWordsOnceAfterStrippingTagsAndMarks()
        {
            File.WriteAllLines("0_ipa.txt", new[] { "cat|kæt", "dog|dɒɡ" });
            // The "#us-f-gb#" tag, the commas and other marks are stripped, "Cat" matches
            // case-insensitively, and "bird" is logged once.
            File.WriteAllLines("0_text_to_image.txt", new[] { "Cat#us-f-gb# U-K dog, bird!", "fish? bird." });
            Form1 form = ShownForm();

            ClickButton(form, "button2");

            Assert.True(form.IsDisposed);
            Assert.Equal(new[] { "bird", "fish" }, Missing());
            Assert.Empty(Images());
        }

        [Fact]
        public void TextToIPA_LowersTheKeyKeepsOneMarkAndReturnsUnknownWordsStripped()
        {
            Form1 form = new Form1();
            // Without a dictionary file the result is empty.
            Assert.Equal("", form.TextToIPA("cat"));

            File.WriteAllText("0_ipa.txt", "cat|kæt\n");
            Assert.Equal("kæt?", form.TextToIPA("Cat?"));
            // Of "?!" only the last mark is kept.
            Assert.Equal("kæt!", form.TextToIPA("cat?!"));
            // An unknown word comes back without its comma and is logged.
            Assert.Equal("Zebra", form.TextToIPA("Zebra,"));
            Assert.Equal(new[] { "Zebra" }, Missing());
        }

        [Fact]
        public void Text2chuoi_SplitsDoubleHashIntoEmptyItemsAndDropsUnderscores()
        {
            // The double hash yields two empty items, four items in all.
            Assert.Equal(new[] { "a1", "", "", "b" }, new Form1().text2chuoi("a_1##b"));
        }
    }
}
