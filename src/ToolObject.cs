/*
 * Base for drawing tools that place DrawObjects on the active layer of a DrawArea. Each
 * AddNewObject overload unselects the layer, marks the new object dirty, numbers it, appends it,
 * then captures the mouse and repaints. OnMouseUp ends that sequence by normalizing Graphics[0],
 * releasing the capture and repainting. Derived tools keep their cursor in the shared Cursor
 * property.
 */
namespace ImagePro;

using System;
using System.Windows.Forms;

internal abstract class ToolObject : Tool {
  private Cursor cursor;

  protected Cursor Cursor {
    get {
      return cursor;
    }
    set {
      cursor = value;
    }
  }

  public override void OnMouseUp(DrawArea drawArea, MouseEventArgs e) {
    int index = drawArea.TheLayers.ActiveLayerIndex;
    // An empty layer is skipped, so a mouse up with nothing added does not index into an empty
    // list.
    if (drawArea.TheLayers[index].Graphics.Count > 0) {
      drawArea.TheLayers[index].Graphics[0].Normalize();
    }
    drawArea.Capture = false;
    drawArea.Refresh();
  }

  //----------------------------------- Base Object

  public static int AddNewObject(DrawArea drawArea, DrawObject o) {
    // This overload keeps the object's own Locked value and action shape, and selects the object
    // only when it is unlocked.
    o.Drawarea = drawArea;

    int index = drawArea.TheLayers.ActiveLayerIndex;
    drawArea.TheLayers[index].Graphics.UnselectAll();

    if (o.Locked) {
      o.Selected = false;
    } else {
      o.Selected = true;
    }
    o.Dirty = true;

    int ID = 0;
    // The loop overwrites ID on each pass, so ID ends as the last layer's count plus one. Layer
    // counts 4, 7 and 2 give 3.
    for (int i = 0; i < drawArea.TheLayers.Count; i++) {
      ID = drawArea.TheLayers[i].Graphics.Count;
    }
    ID += 1;
    o.ID = ID;

    drawArea.TheLayers[index].Graphics.Add(o);

    // Capturing the mouse keeps move and up events coming to the draw area during the drag, until
    // OnMouseUp clears it.
    drawArea.Capture = true;
    drawArea.Refresh();
    return o.ID;
  }

  /// <summary>
  /// Sets the action shape and Locked from the arguments before choosing selection. An unlocked
  /// object becomes the only selected one on the layer.
  /// </summary>
  public int AddNewObject(DrawArea drawArea, DrawObject o, bool locked, int action_shape) {
    o.Drawarea = drawArea;
    int index = drawArea.TheLayers.ActiveLayerIndex;

    drawArea.TheLayers[index].Graphics.UnselectAll();

    o.Action_shape = action_shape;
    o.Locked = locked;
    if (locked)
      o.Selected = false;
    else
      o.Selected = true;
    o.Dirty = true;
    int ID = 0;
    for (int i = 0; i < drawArea.TheLayers.Count; i++) {
      ID = drawArea.TheLayers[i].Graphics.Count;
    }
    ID += 1;
    o.ID = ID;
    drawArea.TheLayers[index].Graphics.Add(o);

    drawArea.Capture = true;
    drawArea.Refresh();
    return o.ID;
  }

  /// <summary>
  /// This overload leaves Drawarea and Action_shape as they are, returns no ID, and logs its
  /// elapsed time.
  /// </summary>
  public void AddNewObject(DrawArea drawArea, DrawObject o, bool locked) {
    DateTime dt1 = DateTime.Now;

    int index = drawArea.TheLayers.ActiveLayerIndex;
    drawArea.TheLayers[index].Graphics.UnselectAll();

    o.Locked = locked;
    if (locked)
      o.Selected = false;
    else
      o.Selected = true;
    o.Dirty = true;
    int ID = 0;
    for (int i = 0; i < drawArea.TheLayers.Count; i++) {
      ID = drawArea.TheLayers[i].Graphics.Count;
    }
    ID += 1;
    o.ID = ID;
    drawArea.TheLayers[index].Graphics.Add(o);

    drawArea.Capture = true;
    drawArea.Refresh();
    Console.WriteLine("ToolObject.cs - AddNewObject need = " + DateTime.Now.Subtract(dt1).TotalSeconds.ToString());
  }

  /// <summary>
  /// Replaces the object at index on the active layer and returns whether Graphics.Replace
  /// succeeded.
  /// </summary>
  protected bool ReplaceObject(DrawArea drawArea, int index, DrawObject o) {
    int layerIndex = drawArea.TheLayers.ActiveLayerIndex;
    if (drawArea.TheLayers[layerIndex].Graphics.Replace(index, o)) {
      return true;
    }
    return false;
  }
}
