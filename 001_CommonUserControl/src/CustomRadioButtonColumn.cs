/*
 * A DataGridView column whose cells are CustomRadioButtonCell. The constructor gives the base a
 * new cell as template and makes the column not sortable, the CellTemplate setter rejects any
 * other cell type, and Clone gives the copy its own cloned template.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace CommonUserControl
{
    [ToolboxItem(false)]
    [ToolboxBitmapAttribute(typeof(RadioButton))]
    public class CustomRadioButtonColumn : DataGridViewColumn
    {

        /// <summary>
        /// etting by the user (Sortable Visible through UI)
        /// </summary>
        [DefaultValue(DataGridViewColumnSortMode.Automatic)]
        public new DataGridViewColumnSortMode SortMode
        {
            get
            {
                return base.SortMode;
            }
            set
            {
                base.SortMode = value;
            }
        }



        public CustomRadioButtonColumn()
            : base(new CustomRadioButtonCell())
        {
            // Overrides the Automatic value named in SortMode's DefaultValue, so new columns start
            // NotSortable.
            this.SortMode = DataGridViewColumnSortMode.NotSortable;
        }



        /// <summary>
        /// Example result: "CustomRadioButtonColumn { Name=Choice, Index=2 }".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(64);
            sb.Append("CustomRadioButtonColumn { Name=");
            sb.Append(this.Name);
            sb.Append(", Index=");
            sb.Append(this.Index.ToString());
            sb.Append(" }");
            return sb.ToString();
        }

        public override object Clone()
        {
            // base.Clone creates an instance of the runtime type, so this cast holds. The template
            // is then replaced by a clone of this column's template, passing the type check in
            // CellTemplate.
            CustomRadioButtonColumn result = (CustomRadioButtonColumn) base.Clone();
            result.CellTemplate = (CustomRadioButtonCell) this.CellTemplate.Clone();
            return result;
        }


        /// <summary>
        /// Gets or sets the template used to create new cells.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
                set
                {
                    // Null passes through to the base; any non-null cell of another type throws
                    // InvalidCastException.
                    if (value != null &&
                        !(value is CustomRadioButtonCell))
                    {
                        throw new InvalidCastException("DataGridView: WrongCellTemplateType, must be CustomRadioButtonCell");
                    }
                    base.CellTemplate = value;
                }
            
        }

        private CustomRadioButtonCell CustomRadioButtonColumnCellTemplate
        {
            get
            {
                return (CustomRadioButtonCell)this.CellTemplate;
            }
        }


        private static System.Type columnType = typeof(CustomRadioButtonColumn);
    }

}
