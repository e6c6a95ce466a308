/*
 * Turns Escape, F5 and Enter into KeyDown events and marks them handled, so the grid's built-in
 * handling, such as Enter moving down a row, never runs.
 */
using System.Windows.Forms;

namespace eShop5POS
{
    public sealed class MyDataGridView : DataGridView
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        { 
            switch (keyData)
            { 
                case Keys.Escape:
                case Keys.F5:
                case Keys.Return:
                   
                    this.OnKeyDown(new KeyEventArgs(keyData));
                    return true;
            }
         
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
