/*
 * Dialog that computes one of porosity, apparent density and true density from the other two,
 * using n = (TRD - ARD) / TRD × 100. The radio buttons pick the unknown, and SetResultTextBox
 * makes that box read-only. btnCalculate_Click reads the two other boxes through ReadInputValue,
 * checks their ranges, and writes the result into the read-only box. Nothing is returned to the
 * caller; CalculateResult only shows the dialog modally and disposes it afterwards.
 */
using System;
using System.Windows.Forms;

namespace IXVOTEC.MSRP.GGMS.GAPToolsBox.Calculate
{
    /// <summary>
    /// 孔隙率, 视密度, 真密度互算:
    /// 孔隙率 n = (TRD - ARD) / TRD × 100%, 由其中任意两项求第三项
    /// </summary>
    public partial class frmCalculateN : Form
    {
        /// <summary>
        /// 打开互算对话框
        /// </summary>
        /// <param name="pfrmOwner">所属窗体</param>
        public static void CalculateResult(Form pfrmOwner)
        {
            using (frmCalculateN pfrmCalculateN = new frmCalculateN())
            {
                pfrmCalculateN.ShowDialog(pfrmOwner);
            }
        }

        /// <summary>
        /// 构造函数, 默认求孔隙率
        /// </summary>
        public frmCalculateN()
        {
            InitializeComponent();
            // Checking the first radio raises CheckedChanged, but the explicit call below sets the
            // read-only state either way.
            rbPorosity.Checked = true;
            SetResultTextBox();
        }

        /// <summary>
        /// 待求项的文本框设为只读, 其余两项可输入
        /// </summary>
        private void SetResultTextBox()
        {
            // With one radio checked, exactly one box is read-only and the other two take input.
            txtPorosity.ReadOnly = rbPorosity.Checked;
            txtARD.ReadOnly = rbARD.Checked;
            txtTRD.ReadOnly = rbTRD.Checked;
        }

        /// <summary>
        /// 切换待求项
        /// </summary>
        private void rbCalculateItem_CheckedChanged(object sender, EventArgs e)
        {
            // Both the radio being unchecked and the one being checked raise this event; the
            // second call gives the same result, so the double call is harmless.
            SetResultTextBox();
        }

        /// <summary>
        /// 读取一个输入值, 不是数字时提示并返回 false
        /// </summary>
        /// <param name="pTextBox">输入框</param>
        /// <param name="strItemName">项目名称, 用于提示</param>
        /// <param name="dblValue">读出的值</param>
        private bool ReadInputValue(TextBox pTextBox, string strItemName, out double dblValue)
        {
            // Parses with the current culture's number format, and empty or blank text fails.
            // Focus moves to the bad box, and the caller stops at the first bad value.
            if (!double.TryParse(pTextBox.Text.Trim(), out dblValue))
            {
                MessageBox.Show(this, "请输入有效的" + strItemName + "!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                pTextBox.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 计算
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            double dblPorosity = 0;
            double dblARD = 0;
            double dblTRD = 0;

            if (rbPorosity.Checked)
            {
                //孔隙率 = (真密度 - 视密度) / 真密度 × 100%
                if (!ReadInputValue(txtARD, "视密度", out dblARD)) return;
                if (!ReadInputValue(txtTRD, "真密度", out dblTRD)) return;
                // A true density of zero would divide by zero below.
                if (dblARD <= 0 || dblTRD <= 0)
                {
                    MessageBox.Show(this, "视密度和真密度必须大于0!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Keeps porosity between 0 and 100, and equal densities give 0. Example: TRD 2.65
                // and ARD 1.325 give (2.65 - 1.325) / 2.65 × 100 = 50.
                if (dblARD > dblTRD)
                {
                    MessageBox.Show(this, "视密度不能大于真密度!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dblPorosity = (dblTRD - dblARD) / dblTRD * 100;
                // "0.####" keeps at most four decimals and drops trailing zeros, so 50 shows as
                // "50" and 12.345678 as "12.3457".
                txtPorosity.Text = dblPorosity.ToString("0.####");
            }
            else if (rbARD.Checked)
            {
                //视密度 = 真密度 × (1 - 孔隙率 / 100)
                if (!ReadInputValue(txtPorosity, "孔隙率", out dblPorosity)) return;
                if (!ReadInputValue(txtTRD, "真密度", out dblTRD)) return;
                if (dblTRD <= 0)
                {
                    MessageBox.Show(this, "真密度必须大于0!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A porosity of 100 % or more would make the apparent density zero or negative.
                if (dblPorosity < 0 || dblPorosity >= 100)
                {
                    MessageBox.Show(this, "孔隙率应在0至100(%)之间!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Example: n 50 and TRD 2.65 give 2.65 × 0.5 = 1.325.
                dblARD = dblTRD * (1 - dblPorosity / 100);
                txtARD.Text = dblARD.ToString("0.####");
            }
            else
            {
                //真密度 = 视密度 / (1 - 孔隙率 / 100)
                if (!ReadInputValue(txtPorosity, "孔隙率", out dblPorosity)) return;
                if (!ReadInputValue(txtARD, "视密度", out dblARD)) return;
                if (dblARD <= 0)
                {
                    MessageBox.Show(this, "视密度必须大于0!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A porosity of 100 would make the divisor below zero.
                if (dblPorosity < 0 || dblPorosity >= 100)
                {
                    MessageBox.Show(this, "孔隙率应在0至100(%)之间!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Example: n 50 and ARD 1.325 give 1.325 / 0.5 = 2.65.
                dblTRD = dblARD / (1 - dblPorosity / 100);
                txtTRD.Text = dblTRD.ToString("0.####");
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose also carries DialogResult.Cancel, which by itself closes the modal dialog;
            // this call closes it as well.
            this.Close();
        }
    }
}
