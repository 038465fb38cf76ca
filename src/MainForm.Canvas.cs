using System;
using System.Windows.Forms;

namespace ImagePro
{
    /// <summary>
    /// The commands that choose the drawing tool of the panes, the history commands and the
    /// simulated mouse clicks.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Sets the tool on every visible pane.
        /// </summary>
        private void SetToolOfPanes(DrawArea.DrawToolType tool)
        {
            for (int k = 0; k < Math.Abs(map_type); k++)
            {
                if (Drawarea_List[k] == null) continue;
                Drawarea_List[k].ActiveTool = tool;
                Drawarea_List[k].DrawFilled = false;
                Drawarea_List[k].Refresh();
            }
        }

        public void CommandNew()
        {
            docManager.NewDocument();
            for (int i = 0; i < 9; i++)
            {
                if (Drawarea_List[i] != null) Drawarea_List[i].ClearHistory();
            }
        }

        public void CommandUndo()
        {
            Drawarea_List[active_form_no - 1].Undo();
        }

        public void CommandRedo()
        {
            Drawarea_List[active_form_no - 1].Redo();
        }

        public void CommandAbout()
        {
            FlexibleMessageBox.Show(this, Application.ProductName + " " + Application.ProductVersion, Application.ProductName);
        }

        public void CommandRectangle()
        {
            Set_PanMode(false);
            SetToolOfPanes(DrawArea.DrawToolType.Rectangle);
        }

        public void CommandEllipse()
        {
            Set_PanMode(false);
            SetToolOfPanes(DrawArea.DrawToolType.Ellipse);
        }

        public void CommandMosaic()
        {
            Set_PanMode(false);
            SetToolOfPanes(DrawArea.DrawToolType.Mosaic);
        }

        public void CommandLink()
        {
            Set_PanMode(false);
            SetToolOfPanes(DrawArea.DrawToolType.Link);
        }

        /// <summary>
        /// Pan mode (移動): a left drag on the photo moves the view. Turning it on returns the panes
        /// to the pointer.
        /// </summary>
        public void Set_PanMode(bool on)
        {
            PanMode = on;
            tsbPanMode.Checked = on;
            tsbPanMode.Image = on ? global::ImagePro.Properties.Resources._R_Pan_Invert : global::ImagePro.Properties.Resources._R_Pan;
            if (on) SetToolOfPanes(DrawArea.DrawToolType.Pointer);
        }

        /// <summary>
        /// A left click where the mouse is: ends a capture left on by a tool and refreshes the pane.
        /// </summary>
        public static void DoMouseClick()
        {
            try
            {
                mouse_event(MOUSEEVENTF_LEFTDOWN | MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            }
            catch (Exception ex)
            {
                Console.WriteLine("DoMouseClick - " + ex.Message);
            }
        }

        public static void DoMouseClick_CurrentPosition()
        {
            try
            {
                uint x = (uint)Cursor.Position.X;
                uint y = (uint)Cursor.Position.Y;
                mouse_event(MOUSEEVENTF_LEFTDOWN | MOUSEEVENTF_LEFTUP, x, y, 0, 0);
            }
            catch (Exception ex)
            {
                Console.WriteLine("DoMouseClick_CurrentPosition - " + ex.Message);
            }
        }
    }
}
