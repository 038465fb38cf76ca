using System;
using System.Collections.Generic;

namespace DrawingPens
{
    /// <summary>
    /// Pen styles of the drawing objects (see DrawObject.CreatePen).
    /// </summary>
    public enum PenType
    {
        Generic,
        MorePen,
        YellowPen,
        DashedArrowPen_Correction
    }
}

namespace ImagePro
{
    /// <summary>
    /// The layers of one DrawArea. Saved as a whole into .dtl / .pro documents.
    /// </summary>
    [Serializable]
    public class Layers
    {
        private List<Layer> layerList = new List<Layer>();
        private int activeLayerIndex;

        /// <summary>
        /// Starts with one layer, so index 0 exists on a new instance. That layer is not marked
        /// active here; ActiveLayerIndex is 0 only because an int field defaults to 0.
        /// </summary>
        public Layers()
        {
            CreateNewLayer("Layer0");
        }

        public int ActiveLayerIndex
        {
            get { return activeLayerIndex; }
        }

        public int Count
        {
            get { return layerList.Count; }
        }

        public Layer this[int index]
        {
            get { return layerList[index]; }
        }

        /// <summary>
        /// Appends at the end without checking names, so duplicate names are kept. The new layer is
        /// neither marked active nor made the current one.
        /// </summary>
        public void CreateNewLayer(string name)
        {
            Layer layer = new Layer();
            layer.LayerName = name;
            layerList.Add(layer);
        }

        public void InactivateAllLayers()
        {
            foreach (Layer l in layerList) l.IsActive = false;
        }

        public void SetActiveLayer(int index)
        {
            // An out-of-range index changes nothing, so the current active layer and every flag
            // stay as they were.
            if (index < 0 || index >= layerList.Count) return;
            InactivateAllLayers();
            layerList[index].IsActive = true;
            // A layer made active here is always made visible as well.
            layerList[index].IsVisible = true;
            activeLayerIndex = index;
        }

        /// <summary>
        /// Removes every layer and leaves an empty layer 0, active.
        /// </summary>
        public void Clear()
        {
            // Layer 0 must exist before SetActiveLayer runs. On an empty list its range check
            // would skip the call and leave nothing active.
            layerList.Clear();
            CreateNewLayer("Layer0");
            SetActiveLayer(0);
        }
    }

    [Serializable]
    public class Layer
    {
        private GraphicsList graphics = new GraphicsList();

        public string LayerName { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsActive { get; set; }

        public GraphicsList Graphics
        {
            get { return graphics; }
            // The setter replaces the whole list, so anything still holding the old GraphicsList
            // keeps the old objects.
            set { graphics = value; }
        }
    }

    /// <summary>
    /// The objects of one layer. The newest object is at index 0, the oldest (usually the photo,
    /// DrawImage) at the end; drawing goes from the end so the newest is on top.
    /// </summary>
    [Serializable]
    public class GraphicsList
    {
        private List<DrawObject> graphicsList = new List<DrawObject>();

        public int Count
        {
            get { return graphicsList.Count; }
        }

        public DrawObject this[int index]
        {
            get { return graphicsList[index]; }
        }

        public int SelectionCount
        {
            get
            {
                int n = 0;
                foreach (DrawObject o in graphicsList) if (o.Selected) n++;
                return n;
            }
        }

        public IEnumerable<DrawObject> Items
        {
            // This hands out the list itself. Adding or removing objects while a caller enumerates
            // it makes that enumeration throw.
            get { return graphicsList; }
        }

        public void Add(DrawObject o)
        {
            // Inserting at 0 keeps the newest object first, and GetLastAddedObject and
            // DeleteLastAddedObject rely on that.
            graphicsList.Insert(0, o);
        }

        /// <summary>
        /// An index outside the list returns false and changes nothing.
        /// </summary>
        public bool Replace(int index, DrawObject o)
        {
            if (index < 0 || index >= graphicsList.Count) return false;
            graphicsList[index] = o;
            return true;
        }

        public void SelectAll()
        {
            foreach (DrawObject o in graphicsList) o.Selected = true;
        }

        public void UnselectAll()
        {
            foreach (DrawObject o in graphicsList) o.Selected = false;
        }

        public bool DeleteSelection()
        {
            // True only when at least one selected object was removed.
            return graphicsList.RemoveAll(o => o.Selected) > 0;
        }

        public void DeleteAll()
        {
            graphicsList.Clear();
        }

        /// <summary>
        /// Removes every object; true when there was something to remove.
        /// </summary>
        public bool Clear()
        {
            bool had = graphicsList.Count > 0;
            graphicsList.Clear();
            return had;
        }

        public void DeleteLastAddedObject()
        {
            if (graphicsList.Count > 0) graphicsList.RemoveAt(0);
        }

        public DrawObject GetLastAddedObject()
        {
            return graphicsList.Count > 0 ? graphicsList[0] : null;
        }

        public DrawObject GetSelected()
        {
            int i = GetSelectedIndex();
            return i < 0 ? null : graphicsList[i];
        }

        public int GetSelectedIndex()
        {
            return graphicsList.FindIndex(o => o.Selected);
        }

        /// <summary>
        /// The index counts selected objects only, in list order with the newest first. For
        /// example, with objects 1 and 3 selected, index 1 gives object 3. Null is returned when
        /// fewer are selected.
        /// </summary>
        public DrawObject GetSelectedObject(int index)
        {
            int n = 0;
            foreach (DrawObject o in graphicsList)
            {
                if (!o.Selected) continue;
                if (n == index) return o;
                n++;
            }
            return null;
        }

        /// <summary>
        /// Index of the first object of the given type name ("ImagePro.DrawImage"), -1 if none.
        /// The object found is selected as well, unless it is locked (the photo).
        /// </summary>
        public int SelectObjectName(string name)
        {
            // Compares each object's ToString text, and the first match in list order (the newest
            // first) wins.
            int i = graphicsList.FindIndex(o => o.ToString() == name);
            if (i >= 0 && !graphicsList[i].Locked) graphicsList[i].Selected = true;
            return i;
        }

        public void DeleteIndex(int index)
        {
            if (index >= 0 && index < graphicsList.Count) graphicsList.RemoveAt(index);
        }

        public void DeletebyName(string name)
        {
            // Removes every match, locked objects included, while SelectObjectName leaves locked
            // ones unselected.
            graphicsList.RemoveAll(o => o.ToString() == name);
        }

        public void MoveAll(int dx, int dy)
        {
            foreach (DrawObject o in graphicsList) o.Move(dx, dy);
        }

        internal List<DrawObject> CloneAll()
        {
            return graphicsList.ConvertAll(o => o.Clone());
        }

        internal void SetAll(List<DrawObject> list)
        {
            // The given list is stored itself, so later changes the caller makes to it show up in
            // this layer.
            graphicsList = list;
        }
    }
}
