/*
 * A DataGridView whose Enter, Right and Left keys move the current cell in reading order, wrapping
 * across row ends instead of stopping at the edge. ProcessCmdKey sends these keys to the two
 * public handlers, which fall back to the base grid's behaviour except at the first or last
 * column.
 */
using System.Windows.Forms;
using System.ComponentModel;  

namespace eShop5POS
{
    public class MyDataGrid : DataGridView
    {
        private System.ComponentModel.IContainer components;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            // keyData carries modifier flags, so Shift+Enter or Ctrl+Right do not match and go to
            // the base handling.
            switch (keyData)
            {
                // Enter is treated the same as Right, so it steps to the next cell rather than the
                // next row.
                case Keys.Return:
                case Keys.Right:
                    return this.ProcessRightKey(keyData);
                case Keys.Left:
                    return this.ProcessLeftKey(keyData);
                default:
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
             
        } 

        public bool ProcessRightKey(Keys keyData)
        {
            // With 3 columns and the current cell at row 1, column 2, this moves to row 2, column
            // 0. On the last row's last cell the key is swallowed and the current cell does not
            // move.
            if (CurrentCell != null && CurrentCell.ColumnIndex == ColumnCount - 1)
            {
                if (CurrentCell.RowIndex == RowCount - 1)
                {
                    return true ;
                }
                else
                {
                    CurrentCell = Rows[CurrentCell.RowIndex + 1].Cells[0]; 
                    return true ; 
                }
            }
            else
            { 
                return base.ProcessRightKey(keyData); 
            }
        }

        public bool ProcessLeftKey(Keys keyData)
        {
                // This mirrors the right-key case: column 0 of row 2 goes to the last column of
                // row 1, and the top-left cell swallows the key.
                if (CurrentCell != null && CurrentCell.ColumnIndex == 0 )
                {
                    if (CurrentCell.RowIndex ==0)
                    {
                        return true;
                    }
                    else
                    {
                        CurrentCell = Rows[CurrentCell.RowIndex-1].Cells[ColumnCount - 1];
                        return true;
                    }
                }
                else
                {
                    return base.ProcessLeftKey(keyData);
                }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
