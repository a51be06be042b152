/*
 * A grid column whose template is a DataGridViewMyTextBoxCell with string values, so entered text,
 * even text starting with 0x, is stored unparsed.
 */
using System.Windows.Forms;

namespace com.selraren
{
    public class DataGridViewMyTextBoxColumn : DataGridViewColumn
    {
        public DataGridViewMyTextBoxColumn()
            : base()
        {
            this.CellTemplate = new DataGridViewMyTextBoxCell(typeof(string));
        }
    }
}
