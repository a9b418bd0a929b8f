/*
 * Turns the lines of a text file into JPEG images, each showing a phrase in black with its
 * transcription in dark red. Both buttons read the distinct lines of 0_text_to_image.txt from the
 * working directory, creating the file empty if it is absent. The first button renders each line
 * through DrawText_Benduoi, which looks up every word with TextToIPA. The second button only runs
 * the lookups, so words with no entry in 0_ipa.txt are gathered in 0_Missing.txt through
 * WritetoTxt. Without 0_ipa.txt every lookup yields an empty string and the check button stays
 * hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;


namespace Text_to_Images
{
    public partial class Form1 : Form
    {
        ipa myIPA = new ipa();
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Renders one image per distinct line, then closes the form. A line with '#' is read as
        /// text#name#font, so "hello#greeting#Arial" draws "Hello" in Arial at size 100 into
        /// greeting.jpg. A line without '#' serves as both text and file name, with each '?'
        /// dropped, so "Why?" is saved as Why.jpg.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            // Creating the empty file lets the read below succeed on a first run, and the loop
            // then has nothing to draw.
            if (!System.IO.File.Exists("0_text_to_image.txt")) 
            {
                // Create a file to write to. 

                using (StreamWriter streamWriter 
                    = File.CreateText("0_text_to_image.txt")) 
                {
                    streamWriter.Close();
                }
            }

            List<String> dataList_ = File.ReadAllLines("0_text_to_image.txt").Distinct().ToList();

            for (int i = 0; i < dataList_.Count ; i++)
            {
                if (dataList_[i].Contains("#"))
                {
                    try
                    {
                        // Part 0 is the text, part 1 the file name and part 2 the font family. A
                        // line with fewer than three parts throws here on the index.
                        DrawText_Benduoi(dataList_[i].Split('#')[0], new Font(dataList_[i].Split('#')[2], 100), Color.Black, 6000, dataList_[i].Split('#')[1].Replace("?","") + ".jpg");
                    }
                    catch
                    {
                        // Any exception from the attempt above, including one raised while
                        // drawing, leads to a second attempt in Times New Roman with the same text
                        // and name.
                        DrawText_Benduoi(dataList_[i].Split('#')[0], new Font("Times New Roman", 100), Color.Black, 6000, dataList_[i].Split('#')[1].Replace("?", "")+ ".jpg");
                    }
                }
                else
                    DrawText_Benduoi(dataList_[i], new Font("Times New Roman", 100), Color.Black, 6000, dataList_[i].Replace("?", "") + ".jpg");
            }
            // Closing the only form ends Application.Run, so the program exits after one pass.
            this.Close();
            
        }

        /// <summary>
        /// Measures first on a throwaway 1x1 bitmap, then draws into a square bitmap whose side is
        /// the measured width and saves it as a JPEG at path. maxWidth only limits the wrapped
        /// measurements.
        /// </summary>
        public void DrawText_Benduoi(String text, Font font, Color textColor, int maxWidth, string path)
        {
            // Empty or null text writes no file, which also keeps text[0] below from failing.
            if (string.IsNullOrEmpty(text))
                return;

            // Upper-cases only the first character, so "hello world" becomes "Hello world".
            text = text[0].ToString().ToUpper() + text.Remove(0, 1);
            Image img = new Bitmap(1, 1);
            Graphics drawing = Graphics.FromImage(img);
            // This wrapped measurement survives only for a phrase of three or more words that is
            // at least as wide as its transcription.
            SizeF textSize = drawing.MeasureString(text, font, maxWidth);

            string ipa_txt = "";
            if (text.Contains(" ") == false)
            {
                // A single word is measured on one line together with " - " and its transcription,
                // so the square fits both side by side.
                textSize = drawing.MeasureString(text + " - " + TextToIPA(text), font);
            }
            else
            {
                // The split is on single spaces, so "a  b" yields three parts and goes to the
                // three-word branch, where the empty part looks up as an empty string.
                if (text.Split(' ').Length < 3)
                {
                    List<String> myTextLit_ = text.Split(' ').ToList();
                    for (int i = 0; i < myTextLit_.Count; i++)
                    {
                        ipa_txt = ipa_txt + TextToIPA(myTextLit_[i]) + " ";
                    }
                    ipa_txt = " - " + ipa_txt.Trim();
                    textSize = drawing.MeasureString(text + " - "  + ipa_txt, font);
                }
                else
                {
                    List<String> myTextLit_ = text.Split(' ').ToList();
                    for (int i = 0; i < myTextLit_.Count; i++)
                    {
                        ipa_txt = ipa_txt + TextToIPA(myTextLit_[i]) + " ";
                    }
                    ipa_txt = ipa_txt.Trim();
                    // When the transcription is wider, it sets the square, measured wrapped at
                    // maxWidth. Otherwise the first measurement of the phrase stays in use.
                    if (drawing.MeasureString(text, font).Width < drawing.MeasureString(ipa_txt, font).Width)
                            textSize = drawing.MeasureString(ipa_txt, font, maxWidth);
                

                }

                
            }


            StringFormat myStrFormat = new StringFormat();
            // Word trimming cuts text that overflows its layout rectangle at a word boundary
            // rather than mid-word.
            myStrFormat.Trimming = StringTrimming.Word;

            
            img.Dispose();
            drawing.Dispose();


            // The bitmap is square, with its side equal to the measured width, which text longer than
            // maxWidth wraps to stay within. With width 2400 and height 150, the image is 2400x2400
            // and a line with top at 2400-150=2250 sits on the bottom edge.
            img = new Bitmap((int) textSize.Width, (int) textSize.Width);
            drawing = Graphics.FromImage(img);

            // Adjust for high quality
            drawing.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            drawing.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            drawing.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            drawing.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            drawing.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;

            // Fills the square so the area around the text is white in the saved JPEG.
            drawing.Clear(Color.White);

            Brush textBrush = new SolidBrush(textColor);
            Brush ipaBrush = new SolidBrush(Color.DarkRed);
            if (text.Contains(" ") == false)
            {
                // ipa_txt is still empty for a single word, so the transcription is looked up
                // again here.
                ipa_txt = " - " + TextToIPA(text);
                drawing.DrawString(text, font, textBrush,
                                                new RectangleF(0, (int) textSize.Width - (int) textSize.Height, textSize.Width, textSize.Height), myStrFormat);
                SizeF textSize_ = drawing.MeasureString(text, font);


                // The transcription starts 40 pixels left of the measured end of the word, on the
                // same line. A word 500 wide puts it at x=460.
                drawing.DrawString(ipa_txt, font, ipaBrush,
                                               new RectangleF((int)textSize_.Width - 40, (int) textSize.Width - (int) textSize.Height, textSize.Width, textSize.Height), myStrFormat);
            }
            else
            {
                // Without 0_ipa.txt every lookup returned an empty string. ipa_txt is then " - "
                // for one or two words and empty for more, and the phrase goes on the bottom line
                // whatever its length.
                if (System.IO.File.Exists("0_ipa.txt") == false)
                {
                    drawing.DrawString(text, font, textBrush,
                                                new RectangleF(0, (int)textSize.Width - (int)textSize.Height, textSize.Width, textSize.Height), myStrFormat);
                    SizeF textSize_ = drawing.MeasureString(text, font);


                    drawing.DrawString(ipa_txt, font, ipaBrush,
                                                   new RectangleF((int)textSize_.Width - 40, (int)textSize.Width - (int)textSize.Height, textSize.Width, textSize.Height), myStrFormat);
                }
                else
                {

                    if (text.Split(' ').Length < 3)
                    {
                        drawing.DrawString(text, font, textBrush,
                                                    new RectangleF(0, (int)textSize.Width - (int)textSize.Height, textSize.Width, textSize.Height), myStrFormat);
                        SizeF textSize_ = drawing.MeasureString(text, font);


                        drawing.DrawString(ipa_txt, font, ipaBrush,
                                                       new RectangleF((int)textSize_.Width - 40, (int)textSize.Width - (int)textSize.Height, textSize.Width, textSize.Height), myStrFormat);
                    }

                    // Three words: the phrase bottom is at 0.8 of the side, or just above the
                    // transcription on the bottom line if that is higher. With side 3000 and height
                    // 150, the tops are at y=2250 and y=2850.
                    if (text.Split(' ').Length == 3)
                    {
                        drawing.DrawString(text, font, textBrush,
                                                     new RectangleF(0, Math.Min((int)(0.8 * textSize.Width), (int)textSize.Width - (int)textSize.Height) - (int)textSize.Height, textSize.Width, textSize.Height), myStrFormat);
                        drawing.DrawString(ipa_txt, font, ipaBrush,
                                                       new RectangleF(0, (int)textSize.Width - (int)textSize.Height, textSize.Width, textSize.Height), myStrFormat);
                    }

                    // Four or more words: the same, with the phrase bottom at 0.85 of the side. With
                    // side 3000 and height 150, its top is at y=2400.
                    if (text.Split(' ').Length >= 4)
                    {
                        drawing.DrawString(text, font, textBrush,
                                                     new RectangleF(0, Math.Min((int)(0.85 * textSize.Width), (int)textSize.Width - (int)textSize.Height) - (int)textSize.Height, textSize.Width, textSize.Height), myStrFormat);
                        drawing.DrawString(ipa_txt, font, ipaBrush,
                                                       new RectangleF(0, (int)textSize.Width - (int)textSize.Height, textSize.Width, textSize.Height), myStrFormat);
                    }
                }



            }
                drawing.Save();
                textBrush.Dispose();
                ipaBrush.Dispose();
                drawing.Dispose();

            img.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            img.Dispose();

        }

        /// <summary>
        /// Looks up one word in 0_ipa.txt and appends one punctuation mark removed from it. A word
        /// that is not found is returned stripped of its punctuation and is recorded in
        /// 0_Missing.txt unless it contains a digit.
        /// </summary>
        public string TextToIPA(string text)
        {
            // This check comes before any punctuation handling, so without the file every word
            // maps to an empty string.
            if (System.IO.File.Exists("0_ipa.txt")==false)
                return "";

            if (string.IsNullOrEmpty(text))
                return "";


            // Each mark found is removed everywhere in the word, and sp keeps the last one checked
            // in the order ? . , ! — so "Hi,!" is looked up as "Hi" and gets "!" appended.
            string sp = "";
            if (text.Contains("?"))
            {
                sp = "?";
                text = text.Replace("?", "");
            }

            if (text.Contains("."))
            {
                sp = ".";
                text = text.Replace(".", "");
            }

            if (text.Contains(","))
            {
                sp = ",";
                text = text.Replace(",", "");
            }

            if (text.Contains("!"))
            {
                sp = "!";
                text = text.Replace("!", "");
            }

            

            // The whole file is read again on every call, and each line is taken as
            // word|transcription.
            List<String> ipa_ = File.ReadAllLines("0_ipa.txt").ToList();

            for (int i = 0; i < ipa_.Count; i++)
            {
                // Only the word is lower-cased, so keys must be stored in lower case to match, and
                // the first matching line wins. "Hello!" against a line "hello|x" returns "x!".
                if (text.ToLower() == ipa_[i].Split('|')[0])
                {
                    return (ipa_[i].Split('|')[1]) + sp;
                }

            }

            if (!text.Contains("0") && !text.Contains("1") && !text.Contains("2") && !text.Contains("3")  && !text.Contains("4") && !text.Contains("5") && !text.Contains("6") && !text.Contains("7") && !text.Contains("8") && !text.Contains("9"))
            WritetoTxt("0_Missing.txt", text);
            // The unmatched word, without its punctuation, is what the image shows in place of a
            // transcription.
            return text;
        }

        /// <summary>
        /// Appends conten as a line, creating the file when absent, and skips it when an identical
        /// line already exists, so each missing word is listed once. The comparison is exact and
        /// case-sensitive, so "Cat" and "cat" are both kept.
        /// </summary>
        public void WritetoTxt(string Filename, string conten)
        {
            if (System.IO.File.Exists(Filename))
            {
                List<String> dataList_ = File.ReadAllLines(Filename).Distinct().ToList();

                if (dataList_.Count(obj => obj == conten) == 0)
                {
                    using (System.IO.StreamWriter file =
                    new System.IO.StreamWriter(Filename, true))
                    {
                        file.WriteLine(conten);
                        file.Close();
                   }
                }
            }

            else
            {
                // Create a file to write to. 
                
                using (StreamWriter streamWriter 
                    = File.CreateText(Filename)) 
                {
                    streamWriter.WriteLine(conten);
                    streamWriter.Close();
                }               
            }
        }

        /// <summary>
        /// Turns each "##" into "###", splits on '#' and removes '_' from every part. "a##b"
        /// becomes "a###b" and splits into "a", "", "", "b".
        /// </summary>
        public List<string> text2chuoi(string text)
        {
            List<string> myresult = new List<string>();
            text = Rename(text, "##", text2Specialtext("#"));
            myresult =  text.Split('#').ToList();
            for (int i = 0; i < myresult.Count; i++) { myresult[i] = Rename(myresult[i], "#", ""); myresult[i] = Rename(myresult[i], "_", ""); }
            return myresult;       
        }

        /// <summary>
        /// Replaces every strOld with strNew. Empty input or a null strNew gives an empty string,
        /// and an empty strOld, or one equal to strNew, returns the input as it is.
        /// </summary>
        private string Rename(string strInput, string strOld, string strNew)
        {
            if (string.IsNullOrEmpty(strInput) || strNew == null)
                return "";

            if (string.IsNullOrEmpty(strOld) || strOld == strNew)
                return strInput;

            // Tao key
            if (strInput.Contains(strOld))
            {
                // The replacement goes through the placeholder "[#Key#]", and each recursive call
                // repeats its step on the text the previous Replace produced.
                strInput = strInput.Replace(strOld, "[#Key#]");
                strInput = this.Rename(strInput, strOld, "[#Key#]");
                strInput = strInput.Replace("[#Key#]", strNew);
                strInput = this.Rename(strInput, "[#Key#]", strNew);
            }
            return strInput;
        }

        /// <summary>
        /// Wraps text in '#' with '_' between its characters, so "ab" gives "#a_b#" and "#" gives
        /// "###".
        /// </summary>
        public string text2Specialtext(string text)
        {
            string res = "#";
            for (int i=0; i < text.Length; i++)
            {
                if (i != (text.Length -1))
                    res = res + text[i].ToString() + "_";
               else
                    res += text[i].ToString();
            }
            return res + "#";
        }


        /// <summary>
        /// Runs every word of every distinct line through TextToIPA without drawing, so words
        /// absent from the dictionary are appended to 0_Missing.txt. The returned transcriptions
        /// are not kept, and the form closes afterwards.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists("0_text_to_image.txt"))
            {
                // Create a file to write to. 
                using (StreamWriter streamWriter
                    = File.CreateText("0_text_to_image.txt"))
                {
                    streamWriter.Close();
                }
            }

            List<String> dataList_ = File.ReadAllLines("0_text_to_image.txt").Distinct().ToList();

            for (int i = 0; i < dataList_.Count; i++)
            {
                // Replaces each #xx-x-xx# tag with a space rather than removing it, so the words
                // on either side stay apart.
                if (dataList_[i].Contains("mp3 file")) dataList_[i] = dataList_[i].Replace("mp3 file", "");
                if (dataList_[i].Contains("#us-f-gb#")) dataList_[i] = dataList_[i].Replace("#us-f-gb#", " ");
                if (dataList_[i].Contains("#us-m-gb#")) dataList_[i] = dataList_[i].Replace("#us-m-gb#", " ");
                if (dataList_[i].Contains("#au-m-gb#")) dataList_[i] = dataList_[i].Replace("#au-m-gb#", " ");
                if (dataList_[i].Contains("#gb-m-au#")) dataList_[i] = dataList_[i].Replace("#gb-m-au#", " ");
                if (dataList_[i].Contains("#gb-f-us#")) dataList_[i] = dataList_[i].Replace("#gb-f-us#", " ");
                if (dataList_[i].Contains("#gb-m-us#")) dataList_[i] = dataList_[i].Replace("#gb-m-us#", " ");
                if (dataList_[i].Contains("#gb-f-au#")) dataList_[i] = dataList_[i].Replace("#gb-f-au#", " ");
                if (dataList_[i].Contains("#us-m-au#")) dataList_[i] = dataList_[i].Replace("#us-m-au#", " ");
                if (dataList_[i].Contains("#us-f-au#")) dataList_[i] = dataList_[i].Replace("#us-f-au#", " ");
                if (dataList_[i].Contains("#us-mf-gb#")) dataList_[i] = dataList_[i].Replace("#us-mf-gb#", " ");
                if (dataList_[i].Contains("#us-fm-gb#")) dataList_[i] = dataList_[i].Replace("#us-fm-gb#", " ");
                if (dataList_[i].Contains("#gb-mf-us#")) dataList_[i] = dataList_[i].Replace("#gb-mf-us#", " ");
                if (dataList_[i].Contains("#gb-fm-us#")) dataList_[i] = dataList_[i].Replace("#gb-fm-us#", " ");
                if (dataList_[i].Contains("#us-mf-us#")) dataList_[i] = dataList_[i].Replace("#us-mf-us#", " ");
                if (dataList_[i].Contains("#us-fm-us#")) dataList_[i] = dataList_[i].Replace("#us-fm-us#", " ");
                if (dataList_[i].Contains("#au-mf-au#")) dataList_[i] = dataList_[i].Replace("#au-mf-au#", " ");
                if (dataList_[i].Contains("#au-fm-au#")) dataList_[i] = dataList_[i].Replace("#au-fm-au#", " ");
                if (dataList_[i].Contains("#au-f-gb#")) dataList_[i] = dataList_[i].Replace("#au-f-gb#", " ");
                if (dataList_[i].Contains("#au-m-gb#")) dataList_[i] = dataList_[i].Replace("#au-m-gb#", " ");
                if (dataList_[i].Contains("#gb-f-au#")) dataList_[i] = dataList_[i].Replace("#gb-f-au#", " ");
                if (dataList_[i].Contains("#gb-m-au#")) dataList_[i] = dataList_[i].Replace("#gb-m-au#", " ");
                if (dataList_[i].Contains("#au-f-us#")) dataList_[i] = dataList_[i].Replace("#au-f-us#", " ");
                if (dataList_[i].Contains("#au-m-us#")) dataList_[i] = dataList_[i].Replace("#au-m-us#", " ");
                if (dataList_[i].Contains("#us-f-au#")) dataList_[i] = dataList_[i].Replace("#us-f-au#", " ");
                if (dataList_[i].Contains("#us-m-au#")) dataList_[i] = dataList_[i].Replace("#us-m-au#", " ");
                if (dataList_[i].Contains("#au-mf-gb#")) dataList_[i] = dataList_[i].Replace("#au-mf-gb#", " ");
                if (dataList_[i].Contains("#au-fm-gb#")) dataList_[i] = dataList_[i].Replace("#au-fm-gb#", " ");
                if (dataList_[i].Contains("#gb-mf-au#")) dataList_[i] = dataList_[i].Replace("#gb-mf-au#", " ");
                if (dataList_[i].Contains("#gb-fm-au#")) dataList_[i] = dataList_[i].Replace("#gb-fm-au#", " ");
                if (dataList_[i].Contains("#us-mf-au#")) dataList_[i] = dataList_[i].Replace("#us-mf-au#", " ");
                if (dataList_[i].Contains("#us-fm-au#")) dataList_[i] = dataList_[i].Replace("#us-fm-au#", " ");
                if (dataList_[i].Contains("#au-mf-us#")) dataList_[i] = dataList_[i].Replace("#au-mf-us#", " ");
                if (dataList_[i].Contains("#au-fm-us#")) dataList_[i] = dataList_[i].Replace("#au-fm-us#", " ");
                if (dataList_[i].Contains(" U-K ")) dataList_[i] = dataList_[i].Replace(" U-K ", " ");
                if (dataList_[i].Contains(" B-A ")) dataList_[i] = dataList_[i].Replace(" B-A ", " ");
                if (dataList_[i].Contains(" U-S ")) dataList_[i] = dataList_[i].Replace(" U-S ", " ");
                if (dataList_[i].Contains(" SF ")) dataList_[i] = dataList_[i].Replace(" SF ", " ");
                // Any '#' left after the tags becomes a space, and the punctuation that TextToIPA
                // would strip anyway is removed here.
                if (dataList_[i].Contains("#")) dataList_[i] = dataList_[i].Replace("#", " ");
                if (dataList_[i].Contains(".")) dataList_[i] = dataList_[i].Replace(".","");
                if (dataList_[i].Contains(",")) dataList_[i] = dataList_[i].Replace(",", "");
                if (dataList_[i].Contains("?")) dataList_[i] = dataList_[i].Replace("?", "");
                if (dataList_[i].Contains("!")) dataList_[i] = dataList_[i].Replace("!", "");
                dataList_[i] = dataList_[i].Trim();
                string ipa_txt = "";
                if (dataList_[i].Contains(" "))
                {
                    List<String> myTextLit_ = dataList_[i].Split(' ').ToList();
                    for (int j = 0; j < myTextLit_.Count; j++)
                    {
                        // Empty parts from repeated spaces return at once; every other word is
                        // looked up and, if it is absent, recorded.
                        ipa_txt = TextToIPA(myTextLit_[j]);
                    }
                }
                else ipa_txt = TextToIPA(dataList_[i]);
            }
            Close();
        }

        /// <summary>
        /// The check is offered only when 0_ipa.txt exists, because without it every lookup returns
        /// an empty string and records nothing.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (System.IO.File.Exists("0_ipa.txt") == false)
                button2.Visible = false;
        }
    }
}
