/*
 * A grid column whose cells are DataGridViewMyComboBoxCell; Items returns the template cell's
 * list, and Clone copies those entries into each cell made from it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.selraren
{
    public class DataGridViewMyComboBoxColumn : DataGridViewColumn
    {
        public DataGridViewMyComboBoxColumn()
            : base()
        {
            this.CellTemplate = new DataGridViewMyComboBoxCell();
        }

        public List<object> Items
        {
            get
            {
                return ((DataGridViewMyComboBoxCell)this.CellTemplate).Items;
            }
        }
    }
}
