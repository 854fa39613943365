/*
 * Moves string items between a source list box and a destination list box, each item paired with
 * an object supplied by the caller so the objects can be read back by side. The private lists
 * source and dest mirror the two boxes' Items and are matched to them by item text, so every move
 * updates both a list and a box. initializeControl must run first, because the constructor leaves
 * all three lists null. A single move by button or double-click raises a cancellable Before event
 * and then an On event; the public add and clear methods and the move-all buttons raise neither.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;


namespace xWidgets
{
    [ToolboxItem(true)]
    [DescriptionAttribute("Add/Remove items from Source to/from Destination")]
    public partial class AddRemoveItems : UserControl
    {
        /// <summary>
        /// Before handlers can set Cancel to stop a single-item move, and On handlers run after it.
        /// Both carry only the item text, not its paired object.
        /// </summary>
        public event EventHandler<myEventArgs> OnAddToDestination;
        public event EventHandler<myCancelEventArgs> BeforeAddToDestination;
        public event EventHandler<myEventArgs> OnRemoveFromDestination;
        public event EventHandler<myCancelEventArgs> BeforeRemoveFromDestination;

        /// <summary>
        /// These lists run parallel to lb_From and lb_To, and entries are found by text. With
        /// duplicate texts, Find and Items.Remove both act on the first match.
        /// </summary>
        List<Source> source;
        List<Destination> dest;
        /// <summary>
        /// Kept apart from both list boxes: only AddToCurrent fills this list, Clear empties it,
        /// and only GetCurrent reads it.
        /// </summary>
        List<Current> current;
        
        class Source
        {
            public string item;
            public object obj;

            public Source(string item_, object obj_)
            {
                item = item_;
                obj = obj_;
            }
        }
        class Destination
        {
            public string item;
            public object obj;

            public Destination(string item_, object obj_)
            {
                item = item_;
                obj = obj_;
            }
        }
        class Current
        {
            public string item;
            public object obj;

            public Current(string item_, object obj_)
            {
                item = item_;
                obj = obj_;
            }
        }
        public class myEventArgs : EventArgs
        {
            public string item;
        }
        public class myCancelEventArgs : CancelEventArgs
        {
            public string item;
        }

        public AddRemoveItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the headers and replaces all three lists. A non-empty title shows lbl_Title, but an
        /// empty one leaves any earlier title visible as it was.
        /// </summary>
        public void initializeControl(string sourceHeader_ , string destinationHeader_ , string title = "")
        {
            lbl_FromHeader.Text = sourceHeader_ ;
            lbl_ToHeader.Text = destinationHeader_ ;
            if (title != "")
            {
                lbl_Title.Text = title;
                lbl_Title.Visible = true;
            }
            lb_From.Items.Clear();
            source = new List<Source>();
            lb_To.Items.Clear();
            dest = new List<Destination>();
            current = new List<Current>();
        }

        public void Clear()
        {
            lb_From.Items.Clear();
            lb_To.Items.Clear();
            source.Clear();
            dest.Clear();
            current.Clear();

        }

        /// <summary>
        /// Only the destination is emptied; its items and objects are not returned to the source.
        /// </summary>
        public void ClearDestination()
        {
            lb_To.Items.Clear();
            dest.Clear();
        }
        /// <summary>
        /// Puts the item straight into the destination with the given object, whether or not it was
        /// in the source. It then drops the first source entry with the same text, if there is one.
        /// </summary>
        public void AddToDestination(string item, object obj_)
        {
            lb_To.Items.Add(item);
            dest.Add(new Destination(item, obj_));
            RemoveFromSource(item);
        }

        /// <summary>
        /// Objects come back in the order they entered dest, not in the sorted order that lb_To
        /// shows.
        /// </summary>
        public List<object> GetDestination()
        {
            List<object> objs = new List<object>();
            foreach (Destination d in dest)
            {
                objs.Add(d.obj);
            }
            return objs;
        }
        public List<object> GetSource()
        {
            List<object> objs = new List<object>();
            foreach (Source d in source)
            {
                objs.Add(d.obj);
            }
            return objs;
        }
        public void AddToSource(string item , object obj_)
        {
            lb_From.Items.Add(item);
            source.Add(new Source (item,obj_));
        }
        public void AddToCurrent(string item, object obj_)
        {
             current.Add(new Current(item, obj_));
        }
        public List<object> GetCurrent()
        {
            List<object> objs = new List<object>();
            foreach (Current d in current)
            {
                objs.Add(d.obj);
            }
            return objs;
        }
        /// <summary>
        /// Shows or hides the two move-all buttons; while they are hidden, the user can only move
        /// items one at a time.
        /// </summary>
        public void EnableAll(bool enableAll)
        {
            btn_AddAll.Visible = enableAll;
            btn_RemoveAll.Visible = enableAll;
        }
        private void btn_Add_Click(object sender, EventArgs e)
        {
            if (lb_From.Items.Count == 0)
                return;

            object item = lb_From.SelectedItem;
            if (item == null )
                return ;

            // The cast to string holds because items only ever enter the boxes as strings.
            myCancelEventArgs beforeArgs = new myCancelEventArgs { item = (string)item };
            if (BeforeAddToDestination != null)
            {
                BeforeAddToDestination(this, beforeArgs);
                if (beforeArgs.Cancel)
                    return;
            }
            // OnAddToDestination below still fires even when Add finds no matching source entry
            // and moves nothing.
            Add((string)item);
            myEventArgs afterArgs = new myEventArgs { item = (string)item };
            if (OnAddToDestination != null)
                OnAddToDestination(this, afterArgs);
            return;
        }
        private void Add(string item)
        {
            Source s = source.Find(x => x.item == item);
            if (s != null)
            {
                dest.Add(new Destination(s.item, s.obj));
                source.Remove(s);
                lb_To.Items.Add(item);
                lb_From.Items.Remove(item);
            }
        }
        private void btn_AddAll_Click(object sender, EventArgs e)
        {
            // The texts are copied first because Add removes from lb_From.Items, and changing a
            // collection while enumerating it throws.
            List<string> Items = lb_From.Items.Cast<string>().ToList();
            foreach (string item in Items)
            {
                Add(item);
            }
        }

        private void Btn_Remove_Click(object sender, EventArgs e)
        {
            if (lb_To.Items.Count == 0)
                return;

            object item = lb_To.SelectedItem  ;
            if (item == null )
                return;
            myCancelEventArgs beforeArgs = new myCancelEventArgs { item = (string)item };
            if (BeforeRemoveFromDestination != null)
            {
                BeforeRemoveFromDestination(this, beforeArgs);
                if (beforeArgs.Cancel)
                    return;
            }
            Remove((string)item);
            myEventArgs afterArgs = new myEventArgs { item = (string)item };
            if (OnRemoveFromDestination != null)
                OnRemoveFromDestination(this, afterArgs);
            return;
        }
        private void RemoveFromSource(string itm)
        {
            Source s = source.Find(x => x.item == itm);
            if (s != null )
            {
                source.Remove(s);
                lb_From.Items.Remove(itm);
            }
        }
        private void Remove(string item)
        {
            Destination d = dest.Find(x => x.item == item);
            if (d != null)
            {
                dest.Remove(d);
                // The item goes back with its original object. lb_From is sorted, so the text
                // reappears in order rather than at the end.
                source.Add(new Source (d.item, d.obj));
                lb_To.Items.Remove(item);
                lb_From.Items.Add(item);
                
            }
        }

        private void btn_RemoveAll_Click(object sender, EventArgs e)
        {
            List<string> Items = lb_To.Items.Cast<string>().ToList();
            foreach (string item in Items )
            {
                Remove(item);
            }
        }

        /// <summary>
        /// Routes through the button handler so the Before and On events fire just as they do for
        /// the button; that handler ignores its EventArgs.
        /// </summary>
        private void lb_From_DoubleClick(object sender, EventArgs e)
        {
            btn_Add_Click(sender, EventArgs.Empty);
        }

        private void lb_To_DoubleClick(object sender, EventArgs e)
        {
            Btn_Remove_Click(sender, EventArgs.Empty);
        }
    }
}
