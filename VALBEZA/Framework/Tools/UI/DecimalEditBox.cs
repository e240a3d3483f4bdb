/*
 * A Janus EditBox for entering signed decimal numbers. The Text setter reformats any parseable
 * value with Format. OnKeyDown moves focus on Enter, lets navigation and modifier keys through,
 * filters all other keys, and turns + and - into a single leading sign instead of inserting them
 * at the caret. Key handling edits a copy of the text and selection, then writes back through
 * base.Text so that Format is not applied mid-typing, and restores the selection.
 */
using System;
using System.Collections.Generic;
using Janus.Windows.GridEX.EditControls;
using System.Windows.Forms;

namespace VALBEZA.Framework.Tools.UI
{
    public class DecimalEditBox : EditBox
    {
        string format;

        /// <summary>
        /// Any .NET numeric format string. When it is null or whitespace, assigned text is stored
        /// exactly as given.
        /// </summary>
        public string Format { get => format; set => format = value; }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // With Format "N2", assigning "1234.5" stores "1,234.50" in en-US. Text that does
                // not parse as a decimal falls through and is stored verbatim.
                if (!String.IsNullOrWhiteSpace(Format))
                {
                    decimal decimalValue;
                    if (Decimal.TryParse(value, out decimalValue))
                    {
                        base.Text = decimalValue.ToString(Format);
                        return;
                    }
                }

                base.Text = value;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                // Posts a Tab keystroke to move focus to the next control, and still passes Enter
                // on to the base handler.
                SendKeys.SendWait("{tab}");
                base.OnKeyDown(e);

            }
            else if (e.KeyData == Keys.Right || e.KeyData == Keys.Left
                || e.KeyData == Keys.Up || e.KeyData == Keys.Down
                || e.Shift || e.Control)
            {
                base.OnKeyDown(e);

            }
            else
            {
                var txt = string.Empty;

                int st = 0;

                int len = 0;

                txt = Text;
                st = this.SelectionStart;
                len = this.SelectionLength;

                Keys key = e.KeyCode;

                bool isMinus = key == Keys.OemMinus || key == Keys.Subtract;
                bool isDot = key == Keys.Decimal || key == Keys.OemPeriod;
                bool isPlus = key == Keys.Add || key == Keys.Oemplus;



                // Allows only top-row or numpad digits, dot, minus, plus, Delete, Backspace, Left
                // and Right. Any other key is both handled and suppressed, so no character reaches
                // the box.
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



                // A second dot is swallowed: txtChanged is set but txt is left unchanged.
                if (txt.Contains(@".") && isDot)
                {
                    #region بودن نقطه 

                    txtChanged = true;

                    #endregion

                }
                else if (hasSign)
                {
                    #region  داشتن علامت قبلی

                    // An existing sign is replaced in place, so "-12" with + pressed becomes
                    // "+12". The length is unchanged, so the caret does not move.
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

                    // Prepending a sign shifts every character right by one, so st++ keeps the
                    // caret after the same digit: "12" with the caret at 2 becomes "-12" with the
                    // caret at 3.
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

                // Suppressing the key stops the sign or dot character from also being typed at the
                // caret.
                if (txtChanged)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }


                // The text is written back even for digit keys, where txt is unchanged; the digit
                // itself is typed afterwards by normal key processing. Using base.Text skips the
                // Format step in the overridden setter.
                base.Text = txt;

                this.SelectionStart = st;

                this.SelectionLength = len;
            }



        }
    }
}
