using System;
using System.Data;
using System.Windows.Forms;

namespace VALBEZA.Framework.Tools.UI
{
    /// <summary>
    /// Calculator dialog of the price box: an expression such as "12*3+4" is typed and '=' (or
    /// Enter) puts its value in Result and closes. An expression that can't be computed keeps the
    /// dialog open; Escape closes it with an empty Result.
    /// </summary>
    public class TextBoxEval : Form
    {
        private readonly TextBox txtExpression = new TextBox();
        private readonly Button btnEqual = new Button();

        public string Result { get; private set; } = "";

        public TextBoxEval()
        {
            Text = "=";
            RightToLeft = RightToLeft.No;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(220, 30);

            txtExpression.SetBounds(5, 5, 170, 20);
            btnEqual.SetBounds(180, 4, 35, 22);
            btnEqual.Text = "=";
            btnEqual.Click += delegate { Evaluate(); };
            Controls.Add(txtExpression);
            Controls.Add(btnEqual);
            AcceptButton = btnEqual;
            KeyPreview = true;
            KeyDown += (sender, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        private void Evaluate()
        {
            try
            {
                object value = new DataTable().Compute(txtExpression.Text.Replace(",", ""), "");
                Result = Convert.ToDecimal(value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception)
            {
                txtExpression.SelectAll();
            }
        }
    }
}
