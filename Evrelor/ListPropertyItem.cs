/*
 * Holds a value chosen from a list of strings and stores it as an index into whichever list is in
 * use, or as free text when the list is not exclusive. Setting by string searches the list,
 * setting by int stores the index unchecked, and resetting tries DefaultValue before falling back
 * to index 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Evrelor
{
    public class ListPropertyItem : PropertyItem
    {
        /// <summary>
        /// Marks a free-text value held in valueString rather than a list position.
        /// </summary>
        private const int ValueNotInList = -1;

        public ListPropertyItem()
        {
            ExclusiveList = true;
        }

        private int valueIndex;
        private string valueString;

        private List<string> values = new List<string>();
        public IList<string> List
        {
            get { return values; }
        }

        public IList<string> ListSource { get; set; }

        /// <summary>
        /// An assigned ListSource takes precedence, and the internal List is used only while
        /// ListSource is null.
        /// </summary>
        public IList<string> ValueListInUse
        {
            get 
            {
                return ListSource ?? values;
            }
        }
        public override Type ItemType
        {
            get { return typeof(int); }
        }

        public bool ExclusiveList { get; set; }

        public string Value 
        {
            get 
            {
                if (valueIndex == ValueNotInList)
                    return valueString;
                var l = ValueListInUse;
                // An index past the end of the list, which ValueIndex can set, reads as null
                // instead of throwing.
                if (valueIndex >= l.Count)
                    return null;
                return l[valueIndex];
            }
            set 
            {
                TrySetValue(value, throwOnError: true);
            }
        }
        bool TrySetValue(string value, bool throwOnError)
        {
            var l = ValueListInUse;
            // Matching is ordinal and case-sensitive and the first equal entry wins, so duplicates
            // resolve to the lowest index.
            for (int i = 0; i < l.Count; i++)
            {
                if (String.Equals(l[i], value))
                {
                    valueIndex = i;
                    valueString = value;
                    return true;
                }
            }
            if (ExclusiveList)
            {
                if(throwOnError)
                    throw new ArgumentException("Specified string was not found in the list.");
                else
                    return false;
            }
            else
            {
                // For example, setting "Custom" on a non-exclusive list that lacks it gives index
                // -1, and Value then returns the stored string.
                valueIndex = ValueNotInList;
                valueString = value;
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the index for the value
        /// </summary>
        /// <remarks>
        /// Use this getter & setter if you want to make use of the fact that the value is an integer.
        /// </remarks>
        public int ValueIndex
        {
            get { return valueIndex; }
            set { valueIndex = value; }
        }

        public string DefaultValue { get; set; }

        protected override object getValue()
        {
            return Value;
        }
        protected override void setValue(object value)
        {
            // Boxed ints go to ValueIndex unchecked, while strings go through Value, which throws
            // for unknown text in an exclusive list.
            if (value is int)
            {
                ValueIndex = (int)value;
                return;
            }
            if (value is string)
            {
                Value = (string)value;
                return;
            }
            throw new ArgumentException("Specified value was not an int.");
        }

        public override void ResetValue()
        {
            bool success = TrySetValue(DefaultValue, throwOnError: false);
            if (!success)
            {
                // An exclusive list that lacks DefaultValue falls back to position 0.
                valueIndex = 0;
            }
        }
    }
}
