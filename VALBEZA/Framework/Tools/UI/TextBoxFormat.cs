/*
 * Attaches event handlers to WinForms TextBoxes, other Controls and Janus edit boxes to give them
 * date entry, digit-only or signed-decimal entry, Enter-as-Tab navigation, and live thousands
 * grouping for prices. Each public method only subscribes lambdas or static handlers that capture
 * the control and stay attached, so calling it twice on the same control doubles the behaviour.
 * Focus moves by posting a Tab keystroke with SendKeys.SendWait, so it follows the form's tab
 * order. The static key handlers branch on the sender's type to work with both TextBoxBase and
 * Janus EditBase.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Janus.Windows.GridEX.EditControls;
using VALBEZA.Framework.Formating;
using VALBEZA.Framework.Tools.Shamsi;
using System.Linq;

namespace VALBEZA.Framework.Tools.UI
{
    public static class TextBoxFormat
    {
        public static void ApplyDateFormat(this TextBox txt)
        {
            txt.TextChanged += delegate
            {
                // Forces the caret to the end after every change, including changes made in code
                // such as the F5 fill below.
                txt.SelectionStart = txt.Text.Length;

            };
            txt.Leave += delegate
            {
                // Runs on every focus loss, empty text included, so how a partial or empty date is
                // shown depends on the DateFormat provider's "FD" handling.
                var val = String.Format(new DateFormat(), "{0:FD}", txt.Text);

                txt.Text = val;
            };

            txt.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    SendKeys.SendWait("{tab}");
                }
                // This is a separate if, not an else, so the checks are independent. F5 fills in
                // today's Shamsi date from DateHelper and then moves focus on.
                if (e.KeyCode == Keys.F5)
                {
                    txt.Text = DateHelper.CurrentShamsiDate();
                    SendKeys.SendWait("{tab}");
                }
            };
        }

        public static void ApplyOnlyDigit(this Control txt)
        {

            // Hooks KeyPress rather than KeyDown, so it filters characters after keyboard
            // translation; it works on any Control because it reads only Text.
            txt.KeyPress += new KeyPressEventHandler(onlyDigit);
        }
        [Obsolete]
        public static void ApplyOnlyDecimal(this Control ctrl, string format = "")
        {

            // Hooks KeyDown, where onlyDecimalDown does the filtering and sign handling. The Enter
            // handler below selects all the text, so the first keystroke replaces the old value.
            ctrl.KeyDown += new KeyEventHandler(onlyDecimalDown);

            Action<object, EventArgs> selectAll = (s, e) =>
            {
                var txt = s as TextBox;
                if (txt != null)
                {

                    txt.SelectAll();
                    return;
                }

                var txtPersian = s as EditBox;
                if (txtPersian != null)
                {
                    txtPersian.SelectAll();
                    return;
                }

            };

            // Passing the Invoke method group turns the Action into an EventHandler for Enter.
            ctrl.Enter += selectAll.Invoke;
        }
        public static void ApplyTabOnEnter(this Control txt)
        {
            txt.KeyDown += delegate (object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Return)
                {

                    // Marking Return as handled keeps the control from also acting on it before
                    // the Tab is posted.
                    e.Handled = true;
                    SendKeys.SendWait("{tab}");


                }
            };


        }

        public static void ApplyPriceFormat(this TextBox txt)
        {

            // Left-to-right text with right alignment makes digits grow leftward like a number.
            // The SendKeys branch further down reads RightToLeft, which this method has just set
            // to No.
            txt.RightToLeft = RightToLeft.No;

            txt.TextAlign = HorizontalAlignment.Right;
            txt.TextChanged += delegate (object e, EventArgs i)
            {
                if (txt.Text.Length == 0)
                    return;
                // Keeps at most one dot by cutting from the last dot to the end, so "12.3.4"
                // becomes "12.3". Each assignment to txt.Text in this handler raises TextChanged
                // again, so the handler re-enters before the outer run continues with the new
                // text.
                int cnt = txt.Text.Count(ch => ch == '.');

                if (cnt > 1)
                    txt.Text = txt.Text.Remove(txt.Text.LastIndexOf('.'));
                // sl is the length after the dot trim but before regrouping, so it only
                // approximates the caret position; the End key sent later moves the caret again.
                int sl = txt.Text.Length;

                int pindex = txt.Text.IndexOf('.');

                string integerPart = pindex < 0 ? txt.Text : txt.Text.Substring(0, pindex);
                // Commas are stripped so that CurrencyFormat regroups from raw digits: "1,2345"
                // becomes "12345" before formatting.
                integerPart = integerPart.Replace(",", "");


                // A sign typed anywhere, even after the dot, is appended to the integer part
                // before formatting; where it ends up in the output is decided by CurrencyFormat.
                if (txt.Text.Contains("+") && !integerPart.Contains("+"))
                    integerPart += "+";
                else if (txt.Text.Contains("-") && !integerPart.Contains("-"))
                    integerPart += "-";
                var strFormat = String.Format(new CurrencyFormat(), "{0:FC}", integerPart);
                if (pindex >= 0)

                    txt.Text = strFormat + txt.Text.Substring(pindex, txt.Text.Length - pindex).Replace("..", ".").Replace("+", "").Replace("-", "");
                else
                    txt.Text = strFormat;
                txt.SelectionStart = sl;


                // Sends End and then three arrow keys whose direction depends on RightToLeft.
                // These are real keystrokes, so they also reach any KeyDown handlers on the box.
                SendKeys.SendWait("{END}");
                switch (txt.RightToLeft)
                {

                    case RightToLeft.Yes:
                        SendKeys.SendWait("{LEFT}");
                        SendKeys.SendWait("{LEFT}");
                        SendKeys.SendWait("{LEFT}");
                        break;
                    case RightToLeft.No:

                        SendKeys.SendWait("{RIGHT}");

                        SendKeys.SendWait("{RIGHT}");
                        SendKeys.SendWait("{RIGHT}");
                        break;
                    default:
                        break;
                }

            };

            txt.Leave += delegate (object e, EventArgs i)
            {
                if (txt.Text.Length == 0)
                    return;
                // On leaving the box, a trailing dot is removed and then an all-zero fraction is
                // dropped. For "1.00", dotIndex is 1, positions 2 and 3 are both '0', so the text
                // becomes "1". For "1.50", IndexOf(".0") returns -1 and the text stays "1.50".
                if (txt.Text.EndsWith("."))
                    txt.Text = txt.Text.Substring(0, txt.Text.Length - 1);
                var dotIndex = txt.Text.IndexOf(".0");
                if (dotIndex < 0)
                    return;
                int nonZeroCount = 0;
                for (int x = dotIndex + 1; x < txt.Text.Length; x++)
                {
                    if (txt.Text[x] != '0')
                        nonZeroCount++;
                }
                if (nonZeroCount == 0)
                {
                    txt.Text = txt.Text.Substring(0, dotIndex);
                }

            };

            txt.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Return) { e.Handled = true; SendKeys.SendWait("{tab}"); } };

            txt.KeyPress += delegate (object sender, KeyPressEventArgs e)
            {
                if (e.KeyChar == '=')
                {

                    // '=' clears the box and opens a modal TextBoxEval dialog; its Result then
                    // becomes the text. Result is read before Dispose, and the '=' key itself is
                    // swallowed.
                    txt.Text = "";
                    TextBoxEval evl = new TextBoxEval();
                    evl.ShowDialog();
                    txt.Text = evl.Result;
                    evl.Dispose();
                    e.Handled = true;
                    return;
                }

                // Only digits, Backspace, '.', '-' and '+' get through; every other character is
                // marked handled and never inserted.
                if (!Char.IsDigit(e.KeyChar)
                    && e.KeyChar != (char)Keys.Back
                    && e.KeyChar != '.'
                    && e.KeyChar != '.'
                    && e.KeyChar != '-'
                    && e.KeyChar != '+')
                {
                    e.Handled = true;
                }
            };



        }

        private static void onlyDigit(object sender, KeyPressEventArgs e)
        {
            if (!(sender is Control)) return;
            Control txt = (Control)sender;

            

            // A second dot is blocked by checking the current Text. Apart from that, only digits,
            // '.' and Backspace are accepted.
            if (e.KeyChar == '.' && txt.Text.Contains("."))
            {
                e.Handled = true;
            }
            else if (!Char.IsDigit(e.KeyChar)
                && e.KeyChar != '.'
                && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
        [Obsolete]
        private static void onlyDecimal(object sender, KeyPressEventArgs e)
        {
            if (!(sender is Control)) return;
            Control txt = (Control)sender;

            decimal tmp;

            var val = txt.Text.Replace("-", "").Replace("+", "");
            // Parses the current text with its signs removed plus the new character, and rejects
            // the character if that would not parse. Typing 'a' after "12" fails, so 'a' is
            // dropped.
            if (!decimal.TryParse(val + e.KeyChar, out tmp)
                && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
            // A sign key is swallowed and the text is replaced with the parsed value. Because the
            // default decimal parse accepts a trailing sign and thousands separators, "1,234" with
            // '-' becomes "1,234-", which parses to -1234 and is shown as "-1,234" in en-US; a
            // following '+' gives "1,234".
            if (e.KeyChar == '-' || e.KeyChar == '+')
            {
                e.Handled = true;
                txt.Text = tmp.ToString("N0");
                SendKeys.SendWait("{END}");
            }

        }

        [Obsolete]
        private static void onlyDecimalDown(object sender, KeyEventArgs e)
        {
            // Both flags are reset first, so every key starts out allowed.
            e.Handled = false;
            e.SuppressKeyPress = false;
            if (e.KeyData == Keys.Return)
            {
                e.Handled = true;
                SendKeys.SendWait("{tab}");
                e.SuppressKeyPress = true;
            }
            else
            {
                var txt = string.Empty;

                int st = 0;

                int len = 0;

                // Reads the text and selection from either a TextBoxBase or a Janus EditBase. For
                // any other sender, txt stays empty and st and len stay 0.
                if (sender is TextBoxBase)
                {
                    var txtbase = sender as TextBoxBase;
                    txt = txtbase.Text;
                    st = txtbase.SelectionStart;
                    len = txtbase.SelectionLength;
                }
                else if (sender is EditBase)
                {
                    var txtEdit = sender as EditBase;
                    txt = txtEdit.Text;
                    st = txtEdit.SelectionStart;
                    len = txtEdit.SelectionLength;
                }

                Keys key = e.KeyCode;

                bool isMinus = key == Keys.OemMinus || key == Keys.Subtract;
                bool isDot = key == Keys.Decimal || key == Keys.OemPeriod;
                bool isPlus = key == Keys.Add || key == Keys.Oemplus;



                // The key filter and sign rules from here down match DecimalEditBox.OnKeyDown: a
                // second dot is swallowed, an existing sign is replaced, and a new sign is
                // prepended with the caret shifted by one.
                if (((key < Keys.D0 || key > Keys.D9) &&
                (key < Keys.NumPad0 || key > Keys.NumPad9)) &&
                (!isDot && !isMinus && !isPlus && key != Keys.Delete && key != Keys.Back && key != Keys.Left && key != Keys.Right)
                &&
                key != Keys.Return)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }

                bool txtChanged = false;

                ///
                /// چک می شود که متن فعلی حاوی مانیفست یا نه 
                /// 

                bool hasSign = txt.StartsWith("+") || txt.StartsWith("-");



                if (txt.Contains(@".") && isDot)
                {
                    #region بودن نقطه 

                    txtChanged = true;

                    #endregion

                }
                else if (hasSign)
                {
                    #region  داشتن علامت قبلی

                    if (isMinus)
                    {
                        txt = txt.Remove(0, 1);

                        txt = txt.Insert(0, "-");
                        txtChanged = true;

                    }
                    else if (isPlus)
                    {
                        txt = txt.Remove(0, 1);

                        txt = txt.Insert(0, "+");
                        txtChanged = true;

                    }

                    #endregion
                }
                else
                {
                    #region نداشتن علامت قبلی

                    if (isMinus)
                    {
                        txt = txt.Insert(0, "-");
                        st++;
                        txtChanged = true;
                    }
                    else if (isPlus)
                    {
                        txt = txt.Insert(0, "+");
                        st++;
                        txtChanged = true;

                    }

                    #endregion
                }

                if (txtChanged)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }


                var cntrl = sender as Control;
                var beforeTag = cntrl.Tag;
                // While the text is written back, Tag holds the marker "NoTextChangedEvent", which
                // a TextChanged handler can test to tell this write apart from user edits. The
                // previous Tag is restored afterwards.
                cntrl.Tag = "NoTextChangedEvent";

                if (sender is TextBoxBase)
                {
                    var txtbase = sender as TextBoxBase;
                    txtbase.Text = txt;
                    txtbase.SelectionStart = st;
                    txtbase.SelectionLength = len;
                }
                else if (sender is EditBase)
                {
                    var txtEdit = sender as EditBase;
                    txtEdit.Text = txt;
                    txtEdit.SelectionStart = st;
                    txtEdit.SelectionLength = len;
                }

                cntrl.Tag = beforeTag;
            }

        }
        private static void ResponseToKeyPress(TextBox txt, KeyPressEventArgs e)
        {
            // In an empty box, '+' or '-' becomes a leading sign. Once text exists, '+' appends
            // "00" and '-' appends "000", so "5" becomes "5000". The caret goes to the end and the
            // key is swallowed in every branch.
            if (e.KeyChar == '+' && txt.Text.Length == 0)
            {
                txt.Text = "+";

                txt.Select(txt.Text.Length, 0);
                e.Handled = true;
            }
            else if (e.KeyChar == '-' && txt.Text.Length == 0)
            {
                txt.Text = "-";

                txt.Select(txt.Text.Length, 0);
                e.Handled = true;
            }
            else if (e.KeyChar == '+' && txt.Text.Length != 0)
            {
                txt.Text += "00";

                txt.Select(txt.Text.Length, 0);
                e.Handled = true;
            }
            else if (e.KeyChar == '-' && txt.Text.Length != 0)
            {
                txt.Text += "000";

                txt.Select(txt.Text.Length, 0);
                e.Handled = true;
            }
        }

        private static void ResponseToKeyDown(bool TabOnEnter, object sender, KeyEventArgs e)
        {
            // Enter moves focus only when TabOnEnter is true; every other key goes to the digit
            // filter.
            if (TabOnEnter && e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                SendKeys.SendWait("{tab}");
            }
            else
                ResponseOnlyDigit(sender, e);
        }

        private static void ResponseOnlyDigit(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Page and arrow keys are always let through.
                case Keys.Prior:
                case Keys.Next:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    e.SuppressKeyPress = false;
                    break;
                case Keys.End:
                case Keys.Home:
                default:
                    var rejectedKey = false;
                    var isNumPadKey = false;

                    // With Ctrl, Alt or Shift held, the key is only marked Handled and not
                    // suppressed.
                    bool ctrlalt = (e.Control || e.Alt) || e.Shift;

                    if (ctrlalt)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        // The key counts as a numpad key only when no modifier is held, shown by
                        // KeyCode equalling both KeyData and KeyValue. Numpad digits, Decimal,
                        // Subtract and Add are all accepted.
                        if (e.KeyCode == e.KeyData
                            && ((int)e.KeyCode) == e.KeyValue)
                        {
                            if (
                                ((int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9)
                                ||
                                e.KeyCode == Keys.Decimal || e.KeyCode == Keys.Subtract
                                || e.KeyCode == Keys.Add
                                )
                            {
                                isNumPadKey = true;
                            }
                        }

                        if (!isNumPadKey)
                        {
                            char value = (char)(int)e.KeyCode;

                            // Other key codes are cast straight to char: Keys.A through Keys.Z
                            // become the letters 'A' through 'Z' and are rejected, Keys.D0 through
                            // Keys.D9 become '0' through '9' and pass, and Keys.Space becomes a
                            // space and is rejected.
                            rejectedKey = char.IsLetter(value) || char.IsSymbol(value) || char.IsWhiteSpace(value) || char.IsPunctuation(value);

                        }
                        if (!(ctrlalt) && rejectedKey)
                            e.SuppressKeyPress = true;



                        if (e.Control && e.KeyCode == Keys.V)
                        {


                            // Keeps only the digits from the clipboard text. If anything was
                            // removed, the normal paste is suppressed and the digits are spliced
                            // over the selection, so "1a2" pasted into "99" with the caret at 1
                            // gives "9129" with the caret at 3. The sender must be a TextBox here.
                            var data = Clipboard.GetText();

                            string finalValue = "";
                            for (int i = 0; i < data.Length; i++)
                            {
                                if (Char.IsDigit(data[i]))
                                    finalValue += data[i].ToString();
                            }

                            if (finalValue != data)
                            {
                                e.SuppressKeyPress = true;
                                var txt = (TextBox)sender;
                                int selIdx = txt.SelectionStart;
                                string oldtext = txt.Text;

                                oldtext = oldtext.Remove(txt.SelectionStart, txt.SelectionLength);

                                oldtext = oldtext.Insert(txt.SelectionStart, finalValue);

                                txt.Text = oldtext;
                                txt.SelectionStart = selIdx + finalValue.Length;

                            }
                            else
                                e.SuppressKeyPress = false;

                        }
                    }
                    break;
            }


        }
    }
}
