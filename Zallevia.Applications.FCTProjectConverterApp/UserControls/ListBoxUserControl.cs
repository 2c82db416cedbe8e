using System.Drawing;
using System.Windows.Forms;

namespace Zallevia.Applications.FCTProjectConverterApp.UserControls
{
    /// <summary>
    /// A scrolling list that stacks its items one under the other.
    /// </summary>
    internal class ListBoxUserControl : UserControl
    {
        #region constructors

        /// <summary>
        /// Creates a new instance of <see cref="ListBoxUserControl"/>.
        /// </summary>
        public ListBoxUserControl()
        {
            AutoScroll = true;
            BorderColor = Color.White;
        }

        #endregion

        #region properties

        /// <summary>
        /// The colour of the line drawn inside the border.
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// An editor command bound to the list; the converter binds none.
        /// </summary>
        public object Command { get; set; }

        /// <summary>
        /// A variable linked to the list; the converter links none.
        /// </summary>
        public object LinkedVar { get; set; }

        #endregion

        #region public methods

        /// <summary>
        /// Removes and disposes all items.
        /// </summary>
        public void Clear()
        {
            while (Controls.Count > 0)
            {
                Control item = Controls[0];
                Controls.RemoveAt(0);
                item.Dispose();
            }
        }

        /// <summary>
        /// Adds the item under the items already in the list.
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(ListBoxItemControl item)
        {
            item.Dock = DockStyle.Top;
            Controls.Add(item);
            // Docked controls stack from the last one in the collection, so the new item goes first.
            Controls.SetChildIndex(item, 0);
        }

        #endregion

        #region protected methods

        /// <inheritdoc />
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        #endregion
    }
}
