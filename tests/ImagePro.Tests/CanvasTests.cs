using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DocToolkit;
using ImagePro;
using ImagePro.Tests;
using Xunit;

public class CanvasTests
{
    /// <summary>A pane whose mouse events the test can send.</summary>
    class Pane : DrawArea
    {
        public void Down(int x, int y, MouseButtons b = MouseButtons.Left) => OnMouseDown(new MouseEventArgs(b, 1, x, y, 0));
        public void Move(int x, int y, MouseButtons b = MouseButtons.Left) => OnMouseMove(new MouseEventArgs(b, 0, x, y, 0));
        public void Up(int x, int y, MouseButtons b = MouseButtons.Left) => OnMouseUp(new MouseEventArgs(b, 1, x, y, 0));
        /// <summary>
        /// Down, a move halfway, a move to the end, and Up at the end point. Drag(100,100,200,180)
        /// sends its middle move at (150,140).
        /// </summary>
        public void Drag(int x1, int y1, int x2, int y2) { Down(x1, y1); Move((x1 + x2) / 2, (y1 + y2) / 2); Move(x2, y2); Up(x2, y2); }
        public GraphicsList List => TheLayers[TheLayers.ActiveLayerIndex].Graphics;
    }

    /// <summary>A 400x300 pane holding a striped 400x300 photo at (0,0), zoom 1.</summary>
    static Pane NewPane(int photoX = 0)
    {
        var pane = new Pane { Size = new Size(400, 300) };
        using (var bmp = new Bitmap(400, 300))
        {
            using (var g = Graphics.FromImage(bmp))
                for (int x = 0; x < 400; x += 4) g.FillRectangle(x % 8 == 0 ? Brushes.White : Brushes.Black, x, 0, 4, 300);
            new ToolImage().AddNewObject(pane, new DrawImage(photoX, 0, bmp, "c"), true);
        }
        pane.Originalpoint = new Point(photoX, 0);
        pane.Capture = false;
        // Clearing the history keeps the photo out of Undo, so three undos after three actions
        // leave it alone in the list.
        pane.ClearHistory();
        return pane;
    }

    [Fact]
    public void EachToolLeavesItsObject()
    {
        SystemSettings.SystemParameters.ImageProNOHINT = "Y";
        var cases = new (DrawArea.DrawToolType tool, string type, bool box)[]
        {
            (DrawArea.DrawToolType.Rectangle, "ImagePro.DrawRectangle", true),
            (DrawArea.DrawToolType.Ellipse, "ImagePro.DrawEllipse", true),
            (DrawArea.DrawToolType.A35grid, "ImagePro.DrawA35grid", true),
            (DrawArea.DrawToolType.Mosaic, "ImagePro.DrawMosaic", true),
            (DrawArea.DrawToolType.Blur, "ImagePro.DrawBlur", true),
            (DrawArea.DrawToolType.Magnifier, "ImagePro.DrawMagnifier", true),
            (DrawArea.DrawToolType.Line, "ImagePro.DrawLine", false),
            (DrawArea.DrawToolType.Link, "ImagePro.DrawLink", false),
            (DrawArea.DrawToolType.AngleLine, "ImagePro.DrawAngleLine", false),
        };
        foreach (var c in cases)
        {
            var pane = NewPane();
            pane.ActiveTool = c.tool;
            pane.Drag(100, 100, 200, 180);
            // New marks go in front: index 0 is the mark, and the photo added first is last.
            Assert.Equal(2, pane.List.Count);
            Assert.Equal(c.type, pane.List[0].ToString());
            Assert.Equal("ImagePro.DrawImage", pane.List[1].ToString());
            // Dragging (100,100) to (200,180) gives a 100x80 box. The line tools keep their start
            // point instead.
            if (c.box) Assert.Equal(new Rectangle(100, 100, 100, 80), pane.List[0].GetRectangle());
            else Assert.Equal(new Point(100, 100), pane.List[0].GetstartPoint());
        }

        // The patches hold the photo's pixels: the mosaic averages the stripes, the blur softens them.
        var blurPane = NewPane();
        blurPane.ActiveTool = DrawArea.DrawToolType.Blur;
        blurPane.Drag(100, 100, 200, 180);
        Bitmap blurred = ((DrawBlur)blurPane.List[0]).TheImage;
        Color px = blurred.GetPixel(50, 40);
        Assert.InRange(px.R, 1, 254);
        // After one drag the blur tool hands back to Pointer.
        Assert.Equal(DrawArea.DrawToolType.Pointer, blurPane.ActiveTool);

        // A link line turns the pane's link on with its length and angle.
        var linkPane = NewPane();
        linkPane.ActiveTool = DrawArea.DrawToolType.Link;
        linkPane.Drag(100, 100, 200, 100);
        Assert.True(linkPane.Link);
        // From (100,100) to (200,100): length 100, angle 0.
        Assert.Equal(100, linkPane.Link_length, 3);
        Assert.Equal(0, linkPane.Link_LineDegree, 3);

        // On a pane turned 30 degrees the mosaic is the dragged box, turned back square to the screen.
        var turnedPane = NewPane();
        turnedPane.Rotation = 30;
        // The pane's Rotation and the static current_rotation are set together. The static is put
        // back to 0 straight after the drag, so later tests start unturned.
        GlobalVar.current_rotation = -30;
        turnedPane.ActiveTool = DrawArea.DrawToolType.Mosaic;
        turnedPane.Drag(100, 100, 250, 220);
        GlobalVar.current_rotation = 0;
        Rectangle box = turnedPane.List[0].GetRectangle();
        // The size is the drag's, 150x120. The drag's centre (175,160), traced back through the
        // turn, is the box's centre.
        Assert.Equal(new Size(150, 120), box.Size);
        Assert.Equal(turnedPane.BackTrackMouse(new Point(175, 160)), new Point(box.X + 75, box.Y + 60));
        Assert.Equal(-30, turnedPane.List[0].Rotation);
    }

    [Fact]
    public void PhotoShowsFittedAndCentred()
    {
        // As ToolImage places a photo: centred at its pixel size (Originalpoint), fitted by Zoom.
        var pane = new Pane { Size = new Size(400, 400) };
        using (var bmp = new Bitmap(1600, 1200))
        {
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Blue);
                g.FillRectangle(Brushes.Red, 0, 0, 200, 200);
            }
            // (400-1600)/2 = -600 and (400-1200)/2 = -400. At zoom 0.25 the 1600x1200 photo is
            // 400x300 on screen, with 50 pixels above and below.
            pane.Originalpoint = new Point((400 - 1600) / 2, (400 - 1200) / 2);
            pane.Zoom = 0.25f;
            new ToolImage().AddNewObject(pane, new DrawImage(pane.Originalpoint.X, pane.Originalpoint.Y, bmp, ""), true);
        }
        using (var shot = new Bitmap(400, 400))
        {
            pane.DrawToBitmap(shot, new Rectangle(0, 0, 400, 400));
            Assert.True(shot.GetPixel(10, 60).R > 200);    // the red corner, 50x50 on screen at (0,50)
            Assert.True(shot.GetPixel(200, 200).B > 200);  // the photo fills the middle
            Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(200, 20).ToArgb()); // above the photo: background
        }
        // Screen (0,50), the photo's top-left corner on screen, traces back to Originalpoint.
        Assert.Equal(new Point(-600, -400), pane.BackTrackMouse(new Point(0, 50)));
    }

    [Fact]
    public void PointerSelectsMovesResizes_UndoRedo()
    {
        var pane = NewPane();
        pane.ActiveTool = DrawArea.DrawToolType.Rectangle;
        pane.Drag(100, 100, 200, 180);
        pane.ActiveTool = DrawArea.DrawToolType.Pointer;

        // (10,10) lies on the photo, yet the pointer neither selects nor moves it.
        pane.Drag(10, 10, 20, 20);                     // empty ground: nothing selected, photo not picked
        Assert.Equal(0, pane.List.SelectionCount);

        pane.Drag(150, 140, 160, 160);                 // body: select and move by (10, 20)
        Assert.Same(pane.List[0], pane.List.GetSelected());
        Assert.Equal(new Rectangle(110, 120, 100, 80), pane.List[0].GetRectangle());

        // (210,200) is the box's bottom-right corner, 110+100 and 120+80. Dragging it by (50,30)
        // gives 150x110.
        pane.Drag(210, 200, 260, 230);                 // handle 5: resize
        Assert.Equal(new Rectangle(110, 120, 150, 110), pane.List[0].GetRectangle());
        Assert.Equal(new Rectangle(0, 0, 400, 300), pane.List[1].GetRectangle());

        pane.Undo();
        Assert.Equal(new Rectangle(110, 120, 100, 80), pane.List[0].GetRectangle());
        // Three undos take back the resize, the move and the drawn rectangle, leaving only the
        // photo. Three redos bring all of them back.
        pane.Undo();
        pane.Undo();
        Assert.Equal(1, pane.List.Count);
        Assert.False(pane.CanUndo);
        pane.Redo();
        pane.Redo();
        pane.Redo();
        Assert.Equal(new Rectangle(110, 120, 150, 110), pane.List[0].GetRectangle());
        Assert.False(pane.CanRedo);

        pane.List[0].Selected = true;                  // context-menu delete
        // The delete is itself undoable.
        pane.CutObject();
        Assert.Equal(1, pane.List.Count);
        Assert.True(pane.CanUndo);
    }

    [Fact]
    public void DocumentSavedAndOpenedAgain_ProMarksLoadOverPicture()
    {
        var pane = NewPane();
        pane.ActiveTool = DrawArea.DrawToolType.Ellipse;
        pane.Drag(50, 60, 150, 120);
        pane.ActiveTool = DrawArea.DrawToolType.Line;
        pane.Drag(10, 20, 30, 40);

        // LoadEvent reads target only when it runs, so target must be set before OpenDocument.
        Pane target = null;
        var doc = new DocManager(new DocManagerData { FileDialogFilter = "*.dtl|*.dtl", NewDocName = "Untitled.dtl" });
        doc.SaveEvent += (s, e) => e.Formatter.Serialize(e.SerializationStream, pane.TheLayers);
        doc.LoadEvent += (s, e) => target.TheLayers = (Layers)e.Formatter.Deserialize(e.SerializationStream);
        string dtl = Path.Combine(Path.GetTempPath(), "canvas_test.dtl");
        Assert.True(doc.Save(dtl));

        target = new Pane { Size = new Size(400, 300) };
        Assert.True(doc.OpenDocument(dtl));
        Assert.Equal(dtl, doc.FileName);
        // The saved order is kept: the line drawn last is first, then the 100x60 ellipse, then the
        // 400x300 photo.
        Assert.Equal(3, target.List.Count);
        Assert.Equal("ImagePro.DrawLine", target.List[0].ToString());
        Assert.Equal(new Rectangle(50, 60, 100, 60), target.List[1].GetRectangle());
        Assert.Equal(300, ((DrawImage)target.List[2]).TheImage.Height);

        // A .pro file's marks go over the pane's own picture, shifted with it.
        var other = NewPane(photoX: 20);
        // The file's photo is not added, so three objects stay. The ellipse moves 20 right with
        // the photo at x=20 (50 to 70).
        other.LoadDrawArea(dtl);
        Assert.Equal(3, other.List.Count);
        Assert.Equal(new Rectangle(70, 60, 100, 60), other.List[1].GetRectangle());
        Assert.Equal("ImagePro.DrawImage", other.List[2].ToString());
        File.Delete(dtl);
    }

    /// <summary>
    /// Finds only non-public instance methods. A name that is not found gives null, and the call
    /// then throws.
    /// </summary>
    static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

    [Fact]
    public void MosaicAndLinkButtons_ShowWhatThePanesDo()
    {
        TestDb.Create();
        SystemSettings.SystemParameters.ImageProNOHINT = "Y";
        var form = new MainForm();
        Ui.Run(() => { form.Show(); Application.DoEvents(); });
        Call(form, "split_window", 2);

        // 馬賽克: the first click arms the mosaic on the panes.
        Call(form, "tsbMosaic_Click", form, EventArgs.Empty);
        Assert.True(Ui.Field<ToolStripButton>(form, "tsbMosaic").Checked);
        Assert.Equal(DrawArea.DrawToolType.Mosaic, MainForm.Drawarea_List[0].ActiveTool);

        // 連動: a line drawn on pane 2 while pane 1 is active links pane 2, and the button shows it.
        MainForm.active_form_no = 1;
        Call(form, "tsbLink_Click", form, EventArgs.Empty);
        DrawArea pane = MainForm.Drawarea_List[1];
        Call(pane, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 50, 0));
        Call(pane, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 150, 50, 0));
        Call(pane, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 150, 50, 0));
        Assert.True(pane.Link);
        Assert.True(Ui.Field<ToolStripButton>(form, "tsbLink").Checked);
    }
}
