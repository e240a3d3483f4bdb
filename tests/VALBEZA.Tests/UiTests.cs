/*
 * Drives the framework's WinForms extensions through small subclasses that call the protected key
 * and leave handlers directly, then checks the resulting text or handled flags. The text box cases
 * cover digit filtering, Shamsi dates, price grouping, the calculator dialog, Enter handling and
 * sign keys. DecimalEditBox and the DataGridView format helpers are checked the same way, the grid
 * on a shown form.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VALBEZA.Framework.Tools.Shamsi;
using VALBEZA.Framework.Tools.UI;
using Xunit;

namespace VALBEZA.Tests
{
    // Raises the protected key and focus events of a TextBox as a user would.
    class UserTextBox : TextBox
    {
        /// <summary>
        /// The key goes to the handlers first and is inserted at the caret only if none marked it
        /// handled; that flag is returned.
        /// </summary>
        public bool Press(char ch) { var e = new KeyPressEventArgs(ch); OnKeyPress(e); if (!e.Handled) SelectedText = ch.ToString(); return e.Handled; }
        public void KeyDownOf(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
        public void LeaveBox() { OnLeave(EventArgs.Empty); }
    }

    class UserDecimalEditBox : DecimalEditBox
    {
        /// <summary>
        /// Returns the args, so a test can read SuppressKeyPress after the handlers ran.
        /// </summary>
        public KeyEventArgs KeyDownOf(Keys key) { var e = new KeyEventArgs(key); OnKeyDown(e); return e; }
    }

    public class UiTests
    {
        [Fact]
        public void OnlyDigitLetsDigitsAndOneDotThrough()
        {
            var box = new UserTextBox();
            box.ApplyOnlyDigit();
            Assert.False(box.Press('1'));
            Assert.False(box.Press('.'));
            // A second dot is handled and dropped, as are letters, so the text ends as 1.;
            // backspace stays allowed.
            Assert.True(box.Press('.'));
            Assert.True(box.Press('a'));
            Assert.Equal("1.", box.Text);
            Assert.False(box.Press('\b'));
        }

        [Fact]
        public void DateBoxFormatsOnLeaveAndF5GivesToday()
        {
            var box = new UserTextBox();
            box.ApplyDateFormat();
            box.Text = "13930101";
            // On leave, yyyyMMdd is rewritten as yyyy/MM/dd; F5 replaces the text with today's
            // Shamsi date.
            box.LeaveBox();
            Assert.Equal("1393/01/01", box.Text);
            box.KeyDownOf(Keys.F5);
            Assert.Equal(DateHelper.CurrentShamsiDate(), box.Text);
        }

        [Fact]
        public void PriceBoxGroupsDigitsAndFiltersKeys()
        {
            var box = new UserTextBox();
            box.ApplyPriceFormat();
            // Setting Text formats at once: digits are grouped, decimals are kept, and 12+ expands
            // to 1,200 as CurrencyFormat does.
            box.Text = "1234567.50";
            Assert.Equal("1,234,567.50", box.Text);
            box.Text = "12+";
            Assert.Equal("1,200", box.Text);
            Assert.True(box.Press('x'));
            box.Text = "1200.00";
            // On leave, 1200.00 loses its .00 and shows as 1,200.
            box.LeaveBox();
            Assert.Equal("1,200", box.Text);
        }

        [Fact]
        public void EqualsKeyOpensTheCalculatorAndTakesItsResult()
        {
            var box = new UserTextBox();
            box.ApplyPriceFormat();
            // Press('=') blocks while the calculator is open. This WinForms timer ticks on the UI
            // thread inside the dialog's message loop, so it can fill in and accept the dialog.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.OfType<TextBoxEval>().FirstOrDefault();
                // Ticks before the dialog appears do nothing; the timer stops once the dialog is
                // found, so the expression is entered only once.
                if (dialog == null) return;
                timer.Stop();
                // 1000*12+34 evaluates to 12034, which the box shows as 12,034.
                dialog.Controls.OfType<TextBox>().Single().Text = "1000*12+34";
                ((Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
            // The = key is reported handled, so it is not typed into the box.
            Assert.True(box.Press('='));
            Assert.Equal("12,034", box.Text);
        }

        [Fact]
        public void TabOnEnterAndOnlyDecimalHandleEnter()
        {
            var box = new UserTextBox();
            box.ApplyTabOnEnter();
            // Enter goes through ApplyTabOnEnter's handler without an exception; nothing else is
            // asserted.
            box.KeyDownOf(Keys.Return);
#pragma warning disable 612
            // ApplyOnlyDecimal is marked obsolete, hence warning 612 is silenced. Minus and plus
            // keys set the sign in front of the digits.
            var dec = new UserTextBox { Text = "12" };
            dec.ApplyOnlyDecimal();
            dec.KeyDownOf(Keys.OemMinus);
            Assert.Equal("-12", dec.Text);
            dec.KeyDownOf(Keys.Add);
            Assert.Equal("+12", dec.Text);
#pragma warning restore 612
        }

        [Fact]
        public void DecimalEditBoxFormatsAndFiltersKeys()
        {
            // With N2, assigned text is parsed and shown grouped with two decimals; text that does
            // not parse is left as it is.
            var box = new UserDecimalEditBox { Format = "N2" };
            box.Text = "1234.5";
            Assert.Equal("1,234.50", box.Text);
            box.Text = "abc";
            Assert.Equal("abc", box.Text);

            // With no format, letter keys are suppressed, and the sign keys replace the sign as
            // ApplyOnlyDecimal does.
            box.Format = "";
            box.Text = "12";
            Assert.True(box.KeyDownOf(Keys.A).SuppressKeyPress);
            box.KeyDownOf(Keys.Subtract);
            Assert.Equal("-12", box.Text);
            box.KeyDownOf(Keys.Add);
            Assert.Equal("+12", box.Text);
        }

        [Fact]
        public void GridFormatsNumberRowsDatesPricesAndCurrency()
        {
            var table = new DataTable();
            table.Columns.Add("Date");
            table.Columns.Add("Price", typeof(decimal));
            table.Columns.Add("Amount");
            table.Rows.Add("13930101", 1234567.8m, "2500");
            table.Rows.Add("1393/2/5", 1m, "");
            // The grid sits on a shown form, so that it binds the table and formats cells.
            var form = new Form();
            var grid = new DataGridView { DataSource = table };
            form.Controls.Add(grid);
            form.Show();
            try
            {
                // Numbers the row headers from 1 and alternates the even and odd colors, starting
                // with the even color on row 0.
                DataGridViewFormat.AutoNumberGrid(grid);
                grid.ApplyDateFormat("Date");
                grid.ApplyPriceFormat(new[] { "Price" });
                // The argument 2 matches the Amount column's index. Its numbers show in C0
                // currency form, and an empty cell stays empty.
                grid.ApplyCurrencyFormat(2);

                Assert.Equal("1", grid.Rows[0].HeaderCell.Value);
                Assert.Equal("2", grid.Rows[1].HeaderCell.Value);
                Assert.Equal(ColorHelper.EvenRowColor(), grid.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal(ColorHelper.OddRowColor(), grid.Rows[1].DefaultCellStyle.BackColor);
                Assert.Equal("1393/01/01", grid.Rows[0].Cells[0].FormattedValue);
                Assert.Equal("1393/02/05", grid.Rows[1].Cells[0].FormattedValue);
                // Price columns get the n0 format string.
                Assert.Equal("n0", grid.Columns[1].DefaultCellStyle.Format);
                Assert.Equal(2500d.ToString("C0"), grid.Rows[0].Cells[2].FormattedValue);
                Assert.Equal("", grid.Rows[1].Cells[2].FormattedValue);
                // An unknown column throws a plain Exception; Assert.Throws accepts only that
                // exact type.
                Assert.Throws<Exception>(() => grid.ApplyDateFormat("NoSuchColumn"));
            }
            finally
            {
                // Closing the form in finally disposes it and the grid even when an assertion
                // fails.
                form.Close();
            }
        }
    }
}
