using System;
using System.Linq;
using System.Windows.Forms;

namespace PortUsageAnalyzer_CUC {
    public class CustomDataGridView : DataGridView {
        /// <summary>
        /// Lets callers re-run the fill after columns or data change without an actual size change.
        /// </summary>
        public void ForceResize() {
            OnResize(new EventArgs());
        }

        /// <summary>
        /// Keeps the last visible column stretched over whatever width the other visible columns
        /// leave free.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            if (Columns.Count == 0) {
                return;
            }
            DataGridViewColumn remainingSpaceColumn = null;
            foreach (DataGridViewColumn oCol in Columns) {
                if (oCol.Visible) {
                    remainingSpaceColumn = oCol;
                }
            }

            if (remainingSpaceColumn == null) {
                return;
            }

            // AllCells lets the column shrink to its content first, so the extra space is measured
            // from the content width and does not grow on each resize.
            remainingSpaceColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells; //set auto size mode so it can measure possible pixel length
            AutoResizeColumn(remainingSpaceColumn.Index); //force the width of the column

            //calculate width of remaining space
            var sumX = Columns.Cast<DataGridViewColumn>().Where(oCol => oCol.Visible).Select(oCol => oCol.Width).Sum();

            // With a 500 pixel grid and visible columns summing to 400, the last column gains 97
            // pixels, or fewer if the vertical scroll bar takes width.
            var remainingSpace = Size.Width - sumX - 3; // borderss 
            if (VerticalScrollBar.Visible) {
                // scroll bars
                remainingSpace -= VerticalScrollBar.Width;
            }

            // When the content is already wider than the grid the column keeps its AllCells width
            // and a horizontal scroll appears instead.
            if (remainingSpace > 0) {
                var newWidth = remainingSpaceColumn.Width + remainingSpace; //add extra width to last column

                remainingSpaceColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None; //change auto size mode so the last column fills up the space remaining after non auto size columns are accounted for
                remainingSpaceColumn.Width = newWidth;
            }
        }
    }
}
