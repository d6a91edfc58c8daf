/*
 * Shows a dialog of characters grouped by category and inserts the chosen one into the TextBox
 * given to the constructor. The combo box picks a category, and its change handler splits that
 * category's string into single characters laid out row by row across a col_num-column flex grid.
 * The Insert button, a double-click on a cell and the Enter key all go through AddSymbol, which
 * copies the current cell's text over the text box's selection. Load shapes the grid before
 * selecting the first category, which is what fills it.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Utility.Forms
{
    public partial class frmSymbols : Form
    {
        /// <summary>
        /// Columns per grid row. Load sizes the grid with it and the change handler uses it to map
        /// characters to cells, so the two stay in step.
        /// </summary>
        private int col_num = 20;
        public frmSymbols(TextBox tb)
        {
            InitializeComponent();
            // tb is the field declared among the designer fields, and every insertion writes to
            // this text box.
            this.tb = tb;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            AddSymbol();
            // Focus goes back to the grid so the user can keep choosing with the keyboard.
            axMSFlexGrid1.Select();
        }

        private void frmSymbols_Load(object sender, EventArgs e)
        {
            axMSFlexGrid1.Rows = 1;
            axMSFlexGrid1.Cols = col_num;
            axMSFlexGrid1.FixedCols = 0;
            axMSFlexGrid1.FixedRows = 0;
            axMSFlexGrid1.FocusRect = MSFlexGridLib.FocusRectSettings.flexFocusHeavy;
            axMSFlexGrid1.HighLight = MSFlexGridLib.HighLightSettings.flexHighlightNever;

            for (int i = 0; i < col_num; i++)
            {
                axMSFlexGrid1.set_ColWidth(i, 360);
                axMSFlexGrid1.set_ColAlignment(i, 4);
            }
            // Setting SelectedIndex from -1 to 0 raises SelectedIndexChanged, which fills the
            // grid, so the column setup above must run first.
            comboBox1.SelectedIndex = 0;
            axMSFlexGrid1.Select();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string s = "";
            // Clearing removes the previous category's text, so cells past the end of a shorter
            // category are left empty.
            axMSFlexGrid1.Clear();
            switch (comboBox1.SelectedIndex)
            {
                case 0:
                    s = "～㈠㈡㈢㈣㈤㈥㈦㈧㈨㈩＿＋ⅠⅡⅢⅣⅤⅥⅦⅧⅨⅩ｛｝…□◇△○☆〖〗』“：”￥℃∏※±×÷《》？｀⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽－＝⒈⒉⒊⒋⒌⒍⒎⒏⒐⒑［］♂♀、■◆▲★【】『‘；’＄‰∑§αβγ，。／";
                    break;
                case 1:
                    s = "。，、；：？！…—·ˉˇ¨‘’“”々～‖∶＂＇｀｜〃〔〕〈〉《》「」『』．〖〗【】（）［］｛｝";
                    break;
                case 2:
                    s = "§№☆★○●◎◇◆□■△▲※→←↑↓〓＃＆＠＼＾＿￣︵︶︹︺︿﹀︽　︾﹁﹂﹃﹄︻︼︷︸︱︳　︴ˊˋ˙–―‥‵℅℉↖↗↘↙∕∟∣≒≦≧⊿═║╒╓╔╕╖╗╘╙╚╛╜╝╞╟╠╡╢╣╤╥╦╧╨╩╪╫╬╭╮╯╰╱╲╳▁▂▃▄▅▆▇█▉▊▋▌▍▎▏▓▔▕▼▽◢◣◤◥☉⊕〒〝〞";
                    break;
                case 3:
                    s = "└┕┖┗　┘┙┚┛━┅┉┤┥┦┧┨┩┪┫┃┇┋┴　┵　┶　┷　┸　┹　┺　┻╄　╅　╆　╇　╈　╉　╊　╋┌┍┎┏┐┑┒┓─┄┈├┝┞┟┠┡┢┣│┆┊┬┭┮┯┰┱┲┳┼┽┾┿╀╁╂╃";
                    break;
                case 4:
                    s = "ⅠⅡⅢⅣⅤⅥⅦⅧⅨⅩⅪⅫ⒈⒉⒊⒋⒌⒍⒎⒏⒐⒑㈠㈡㈢㈣㈤㈥㈦㈧㈨㈩⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽⒒⒓⒔⒕⒖⒗⒘⒙⒚⒛①②③④⑤⑥⑦⑧⑨⑩⑾⑿⒀⒁⒂⒃⒄⒅⒆⒇";
                    break;
                case 5:
                    s = "≈≡≠＝≤≥＜＞≮≯∷±＋－×÷／∫∮∝∞∧∨∑∏∪∩∈∵∴⊥∥∠⌒⊙≌∽√";
                    break;
                case 6:
                    s = "零壹贰叁肆伍陆柒捌玖拾佰仟°′″＄￡￥‰％℃¤￠○一二三四五六七八九十百千万亿兆吉太拍艾分厘毫微〡〢〣〤〥〦〧〨〩㊣㎎㎏㎜㎝㎞㎡㏄㏎㏑㏒㏕︰￢￤℡㈱ー゛゜ヽヾ〆ゝゞ﹉﹊﹋﹌";
                    break;
                case 7:
                    s = "āáǎàōóǒòêēéěèīíǐìūúǔùǖǘǚǜü\uE7C7ńň\uE7C8ɡ";
                    break;
                case 8:
                    s = "ㄅㄉㄓㄚㄞㄢㄦㄆㄊㄍㄐㄔㄗㄧㄛㄟㄣㄇㄋㄎㄑㄕㄘㄨㄜㄠㄤㄈㄏㄒㄖㄙㄩㄝㄡㄥ";
                    break;
                case 9:
                    s = "あいうえおがぎぐげござじずぜぞだぢづでどぱぴぷぺぽばびぶべぼらりるれろやゆよわぁぃぅぇぉかきくけこんさしすせそたちつってとゐなにぬねのはひふへほゑまみむめもゃゅょゎを";
                    break;
                case 10:
                    s = "アイウエオガギグゲゴザジズゼゾダヂヅデドパピプペポバビブベボラリルレロヤユヨワァィゥヴェォカヵキクケヶコサシスセソタチツッテトヰンナニヌネノハヒフヘホヱマミムメモャュョヮヲ";
                    break;
                case 11:
                    s = "ΑΒΓΔΕΖΗΘΙΚΛΜΝΞΟΠΡΣΤΥΦΧΨΩαβγδεζηθικλμνξοπρστυφχψω";
                    break;
                case 12:
                    s = "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯабвгдеёжзийклмнопрстуфхцчшщъыьэюя";
                    break;
                case 13:
                    s = "￠￡¤￥§¨ˉ°±′μ·àèéêìíòóùúüàáèéêìíòó÷ùúü";
                    break;
            }
            char [] arrChars= s.ToCharArray();
            int num = arrChars.Length;
            // Rows needed for all characters, rounded up: 45 characters over 20 columns give 2.25,
            // so 3 rows, with the last row holding 5.
            int row_num = Convert.ToInt32(Math.Ceiling(num / Convert.ToDouble(col_num)));
            axMSFlexGrid1.Rows = row_num;
            for (int i = 0; i < row_num; i++)
            {
                axMSFlexGrid1.set_RowHeight(i, 480);
            }
            for (int i = 0; i < row_num; i++)
            {
                for (int j = 0; j < col_num; j++)
                {
                    // Cell (i, j) shows character i * col_num + j; for example, row 1, column 3
                    // shows index 23. The break stops on the partial last row before reading past
                    // the array.
                    if (i * col_num + j >= num) break;

                    string temp = arrChars[i * col_num + j].ToString();
                    axMSFlexGrid1.set_TextMatrix(i, j, temp);
                }
            }
            axMSFlexGrid1.Select();
        }

        private void axMSFlexGrid1_DblClick(object sender, EventArgs e)
        {
            AddSymbol();
        }

        private void AddSymbol()
        {
            // Row and Col give the cell that currently has focus.
            string s = axMSFlexGrid1.get_TextMatrix(axMSFlexGrid1.Row, axMSFlexGrid1.Col);
            // Empty cells, and cells holding the ideographic space used as padding in some
            // categories, trim to nothing and insert nothing, since Trim removes that space too.
            if (!string.IsNullOrEmpty(s.Trim()))
            {
                // Replaces the text box's selection, or inserts at the caret when nothing is
                // selected.
                tb.SelectedText = s;
            }
        }

        private void axMSFlexGrid1_KeyPressEvent(object sender, AxMSFlexGridLib.DMSFlexGridEvents_KeyPressEvent e)
        {
            // 13 is the carriage return sent by the Enter key.
            if (e.keyAscii == 13)
            {
                AddSymbol();
            }
        }
    }
}
