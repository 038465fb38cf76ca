/*
 * Adds a ListBox whose Sort orders items by the length of their text, shortest first, and a class
 * holding one shared static ListBox.
 */
using System.Windows.Forms;

namespace ImagePro
{
    public class SortByLengthListBox : ListBox
    {
        public SortByLengthListBox() { }
        /// <summary>
        /// Bubble sort; passes repeat until one makes no swap.
        /// </summary>
        protected override void Sort()
        {
            if (this.Items.Count > 1)
            {
                bool switched;
                do
                {
                    // bubble sort the list
                    int i = this.Items.Count - 1;
                    switched = false;
                    for (; i > 0; i--)
                    {
                        // Strict < keeps equal-length items in order; "abc","a","ab" becomes
                        // "a","abc","ab", then "a","ab","abc", then a pass with no swap ends it.
                        if (this.Items[i].ToString().Length < this.Items[i - 1].ToString().Length)
                        {
                            object temp = this.Items[i];
                            this.Items[i] = this.Items[i - 1];
                            this.Items[i - 1] = temp;
                            switched = true;
                        }
                    }
                } while (switched == true);
            }
        }
    }
    public class StaticClass : ListBox
    {
        /// <summary>
        /// Created once at type initialization and shared by every user of the class.
        /// </summary>
        public static System.Windows.Forms.ListBox SListBox = new System.Windows.Forms.ListBox();
    }
}
