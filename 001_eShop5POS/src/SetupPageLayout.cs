using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 系统设置窗体(FrmSetupEx、FrmSetupEx_bak)设计器代码共用的控件摆放
    /// </summary>
    internal static class SetupPageLayout
    {
        // 功能键：勾选框(功能名，是否在其他功能里显示)在左，按键按钮(Tag "功能码|功能名")在右
        internal static void LayFuncKey(ButtonEx btn, string btnName, CheckBox chk, string chkName, string tag, int x, int y, int tabIndex, PreviewKeyDownEventHandler keyDown)
        {
            LayCheck(chk, chkName, tag.Split('|')[1], x, y + 5, tabIndex);
            btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btn.ForeColor = System.Drawing.Color.Transparent;
            btn.Location = new System.Drawing.Point(x + 68, y);
            btn.Name = btnName;
            btn.Size = new System.Drawing.Size(48, 26);
            btn.TabIndex = tabIndex + 1;
            btn.Tag = tag;
            btn.UseMnemonic = false;
            btn.UseVisualStyleBackColor = true;
            btn.PreviewKeyDown += keyDown;
        }

        internal static void LayCheck(CheckBox chk, string name, string text, int x, int y, int tabIndex)
        {
            chk.AutoSize = true;
            chk.Location = new System.Drawing.Point(x, y);
            chk.Name = name;
            chk.TabIndex = tabIndex;
            chk.Text = text;
            chk.UseVisualStyleBackColor = true;
        }

        internal static void LayLabel(Label label, string name, string text, int x, int y)
        {
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, y);
            label.Name = name;
            label.Text = text;
        }

        internal static void LayBox(Control box, string name, int x, int y, int width, int tabIndex)
        {
            box.Location = new System.Drawing.Point(x, y);
            box.Name = name;
            box.Size = new System.Drawing.Size(width, 21);
            box.TabIndex = tabIndex;
        }

        internal static void LayButton(ButtonEx btn, string name, string text, int x, int y, int width, int tabIndex, System.EventHandler click)
        {
            btn.Location = new System.Drawing.Point(x, y);
            btn.Name = name;
            btn.Size = new System.Drawing.Size(width, 24);
            btn.TabIndex = tabIndex;
            btn.Text = text;
            btn.UseVisualStyleBackColor = true;
            btn.Click += click;
        }

        internal static void LayPage(TabPage page, string name, string text, int tabIndex)
        {
            page.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            page.Location = new System.Drawing.Point(4, 26);
            page.Name = name;
            page.Padding = new System.Windows.Forms.Padding(3);
            page.Size = new System.Drawing.Size(564, 472);
            page.TabIndex = tabIndex;
            page.Text = text;
        }

        internal static void LayGroup(GroupBox group, string name, string text, int y, int tabIndex, Control[] controls)
        {
            group.Controls.AddRange(controls);
            group.Location = new System.Drawing.Point(3, y);
            group.Name = name;
            group.Size = new System.Drawing.Size(558, 150);
            group.TabIndex = tabIndex;
            group.TabStop = false;
            group.Text = text;
        }
    }
}
