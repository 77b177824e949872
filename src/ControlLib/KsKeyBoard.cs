/*
 * On-screen numeric keypad made of fourteen buttons that never take focus, placed on a 4 by 4 grid
 * from the mKeys table. Every key goes through Key_Click, which tells keys apart by caption. The
 * confirm key calls DoOK on the containing BaseForm. Other keys edit InputControl or, when it is
 * null, the innermost active control of the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseLib;

namespace ControlLib
{
    /// <summary>
    /// 屏幕数字键盘：数字、小数点、退格、清除键输入到 InputControl（为空时输入到窗体当前的编辑框），
    /// 确定键执行所在窗体的 DoOK
    /// </summary>
    public class KsKeyBoard : UserControl
    {
        //键位：文字、列、行、占列、占行
        private static readonly object[,] mKeys =
        {
            { "7", 0, 0, 1, 1 }, { "8", 1, 0, 1, 1 }, { "9", 2, 0, 1, 1 }, { "退格", 3, 0, 1, 1 },
            { "4", 0, 1, 1, 1 }, { "5", 1, 1, 1, 1 }, { "6", 2, 1, 1, 1 }, { "清除", 3, 1, 1, 1 },
            { "1", 0, 2, 1, 1 }, { "2", 1, 2, 1, 1 }, { "3", 2, 2, 1, 1 }, { "确定", 3, 2, 1, 2 },
            { "0", 0, 3, 2, 1 }, { ".", 2, 3, 1, 1 }
        };

        private const int iMargin = 10;          //四周留边，显示背景图
        private const int iGap = 6;              //键间距

        /// <summary>
        /// 接收输入的控件
        /// </summary>
        public Control InputControl { get; set; }

        public KsKeyBoard()
        {
            for (int i = 0; i < mKeys.GetLength(0); i++)
            {
                KeyButton btn = new KeyButton();
                btn.Text = (string)mKeys[i, 0];
                btn.Font = new Font("宋体", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
                btn.BackColor = Color.FromArgb(250, 250, 250);
                btn.UseVisualStyleBackColor = false;
                // OnLayout reads the mKeys index back from Tag and casts every child's Tag to int,
                // so each child control needs an int Tag.
                btn.Tag = i;
                btn.Click += Key_Click;
                this.Controls.Add(btn);
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Cell size includes one gap, which each key then subtracts, so a key spanning two
            // cells also covers the gap between them. With width 300, fW = (300 - 20 + 6) / 4 =
            // 71.5. The key in column 3 sits at x = 10 + 214 = 224 and is 71 - 6 = 65 wide, and
            // the zero key is 143 - 6 = 137 wide.
            float fW = (this.ClientSize.Width - 2 * iMargin + iGap) / 4F;
            float fH = (this.ClientSize.Height - 2 * iMargin + iGap) / 4F;
            foreach (Control btn in this.Controls)
            {
                int i = (int)btn.Tag;
                int x = iMargin + (int)((int)mKeys[i, 1] * fW);
                int y = iMargin + (int)((int)mKeys[i, 2] * fH);
                btn.SetBounds(x, y, (int)((int)mKeys[i, 3] * fW) - iGap, (int)((int)mKeys[i, 4] * fH) - iGap);
            }
        }

        private void Key_Click(object sender, EventArgs e)
        {
            string sKey = ((Control)sender).Text;
            if (sKey == "确定")
            {
                BaseForm frm = this.FindForm() as BaseForm;
                if (frm != null) frm.DoOK();
                return;
            }
            Control target = InputControl;
            if (target == null)
            {
                Form form = this.FindForm();
                target = form == null ? null : form.ActiveControl;
                // Descends through nested containers, such as user controls, to the control that
                // really has focus.
                while (target is ContainerControl && ((ContainerControl)target).ActiveControl != null)
                    target = ((ContainerControl)target).ActiveControl;
            }
            if (target == null)
                return;
            TextBoxBase txt = target as TextBoxBase;
            if (txt == null)
            {
                if (sKey == "退格")
                    target.Text = target.Text.Length > 0 ? target.Text.Substring(0, target.Text.Length - 1) : "";
                else if (sKey == "清除")
                    target.Text = "";
                else
                    target.Text = target.Text + sKey;
                target.Focus();
                return;
            }
            string sText = txt.Text;
            // Selection values are clamped to the text length before Remove and Insert use them.
            int iPos = Math.Min(txt.SelectionStart, sText.Length);
            int iLen = Math.Min(txt.SelectionLength, sText.Length - iPos);
            if (sKey == "清除")
            {
                sText = "";
                iPos = 0;
            }
            else if (sKey == "退格")
            {
                // With no selection, backspace deletes the character before the caret: "123" with
                // the caret at 3 gives "12" and caret 2. At position 0 nothing is removed.
                if (iLen == 0 && iPos > 0)
                {
                    iPos--;
                    iLen = 1;
                }
                sText = sText.Remove(iPos, iLen);
            }
            else
            {
                // A typed key replaces the selection: "1234" with "23" selected and key 5 gives
                // "154", caret 2.
                sText = sText.Remove(iPos, iLen).Insert(iPos, sKey);
                iPos += sKey.Length;
            }
            txt.Text = sText;
            txt.Focus();
            txt.SelectionStart = iPos;
            txt.SelectionLength = 0;
        }

        /// <summary>
        /// 不取得焦点的按键，按下时输入框保持焦点
        /// </summary>
        private class KeyButton : Button
        {
            public KeyButton()
            {
                // Since the key is not selectable, clicking it leaves focus, and ActiveControl, on
                // the edit box.
                this.SetStyle(ControlStyles.Selectable, false);
            }
        }
    }
}
