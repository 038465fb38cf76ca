using System.Collections.Generic;

namespace ImagePro
{
    /// <summary>
    /// Undo history of a DrawArea: copies of the active layer's objects after each change.
    /// A change made outside the mouse (a toolbar operation) is taken in as its own step when
    /// the next mouse action begins; a new photo in the pane starts a new history.
    /// </summary>
    internal class UndoManager
    {
        private List<List<DrawObject>> states = new List<List<DrawObject>>();
        private List<string> keys = new List<string>();
        private int position = -1;

        public bool CanUndo
        {
            get { return position > 0; }
        }

        public bool CanRedo
        {
            get { return position >= 0 && position < states.Count - 1; }
        }

        private static string Key(GraphicsList list)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (DrawObject o in list.Items) sb.Append(o.StateKey()).Append(';');
            return sb.ToString();
        }

        private static object Photo(IEnumerable<DrawObject> list)
        {
            foreach (DrawObject o in list)
                if (o is DrawImage) return ((DrawImage)o).TheImage;
            return null;
        }

        public void Clear(GraphicsList list)
        {
            states.Clear();
            keys.Clear();
            states.Add(list.CloneAll());
            keys.Add(Key(list));
            position = 0;
        }

        /// <summary>
        /// Called before a user action: takes in what changed since the last step.
        /// </summary>
        public void BeforeChange(GraphicsList list)
        {
            string key = Key(list);
            if (position >= 0 && key == keys[position]) return;
            if (position < 0 || Photo(list.Items) != Photo(states[position]))
            {
                Clear(list);
                return;
            }
            Push(list, key);
        }

        /// <summary>
        /// Called after a user action; true when it changed the layer (a new step).
        /// </summary>
        public bool AfterChange(GraphicsList list)
        {
            string key = Key(list);
            if (position >= 0 && key == keys[position]) return false;
            Push(list, key);
            return true;
        }

        private void Push(GraphicsList list, string key)
        {
            int keep = position + 1;
            states.RemoveRange(keep, states.Count - keep);
            keys.RemoveRange(keep, keys.Count - keep);
            states.Add(list.CloneAll());
            keys.Add(key);
            position = states.Count - 1;
        }

        public bool Undo(GraphicsList list, DrawArea area)
        {
            BeforeChange(list);
            if (!CanUndo) return false;
            position--;
            Restore(list, area);
            return true;
        }

        public bool Redo(GraphicsList list, DrawArea area)
        {
            if (Key(list) != keys[position]) return false;
            if (!CanRedo) return false;
            position++;
            Restore(list, area);
            return true;
        }

        private void Restore(GraphicsList list, DrawArea area)
        {
            List<DrawObject> copy = states[position].ConvertAll(o => o.Clone());
            foreach (DrawObject o in copy) o.Drawarea = area;
            list.SetAll(copy);
        }
    }
}
