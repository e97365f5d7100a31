/*
 * Provides two comparison helpers. One is a wrapper that orders values by culture-sensitive string
 * comparison of their text; the other is a row comparer that orders DataGridView rows by their
 * current index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Components.CCustomItems
{
    public class CCSSortableItem : IComparable
    {
        private string _Value;
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        public CCSSortableItem(string s)
        {
            Value = s;
        }

        /// <summary>
        /// The object's text is taken once at construction, so later changes to the object do not
        /// change its sort key; a null object throws here.
        /// </summary>
        public CCSSortableItem(object o)
        {
            Value = o.ToString();
        }

        public int CompareTo(object obj)
        {
            // The cast requires obj to be another CCSSortableItem; a null Value sorts before any
            // text.
            return string.Compare(Value, ((CCSSortableItem)obj).Value);
        }

        public override string ToString()
        {
            return _Value;
        }
    }

    public class CSortSelection : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(object x, object y)
        {
            DataGridViewRow DataGridViewRow1 = x as DataGridViewRow;
            DataGridViewRow DataGridViewRow2 = y as DataGridViewRow;


            // Only a smaller index gives -1; equal indexes also give 1, since no branch returns 0.
            if (DataGridViewRow1.Index < DataGridViewRow2.Index)
            {
                return -1;
            }
            else
            {
                return 1;
            }
           
        }

    }
}
